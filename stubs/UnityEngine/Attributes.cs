// Stand-in for the Unity engine: inspector attributes, events and the namespaces the scripts import. Not Unity itself.
using System;

namespace UnityEngine
{
    public abstract class PropertyAttribute : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class SpaceAttribute : PropertyAttribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    /// <summary>
    /// AddComponent adds the named types first where the object lacks them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) : this(new[] { requiredComponent })
        {
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(new[] { requiredComponent, requiredComponent2 })
        {
        }

        private RequireComponent(Type[] types)
        {
            this.types = types;
        }

        internal Type[] types { get; }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T0>
    {
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.Assertions
{
}
