// Stand-in for the Unity engine: lights, cameras, render textures, animators, colliders and the log.
// Nothing is rendered: these hold their state. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color { get; set; }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture { get; set; }

        public float aspect { get; set; }
    }

    public class RenderTexture : Object
    {
        private bool created;

        public RenderTexture(int width, int height, int depth)
        {
        }

        public bool IsCreated() => created;

        public bool Create() => created = true;

        public void Release() => created = false;
    }

    public static class RenderSettings
    {
        public static Color ambientSkyColor { get; set; }
    }

    public class Sprite : Object
    {
    }

    /// <summary>
    /// Parameters are held by hash; the current state of layer 0 changes only through Play, which
    /// does the controller's part.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        private int stateHash;

        /// <summary>
        /// Hashes with string.GetHashCode, unlike Unity's fixed hash, so values match only within
        /// one run.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();

        public void SetInteger(int id, int value) => parameters[id] = value;

        public void SetBool(int id, bool value) => parameters[id] = value;

        public void SetTrigger(int id) => parameters[id] = true;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void ResetTrigger(string name) => parameters[StringToHash(name)] = false;

        public int GetInteger(string name) => parameters.TryGetValue(StringToHash(name), out object value) ? (int)value : 0;

        public bool GetBool(string name) => parameters.TryGetValue(StringToHash(name), out object value) && (bool)value;

        /// <summary>
        /// The state changes at once here; in Unity, Play takes effect at the animator's next
        /// update.
        /// </summary>
        public void Play(string stateName) => stateHash = StringToHash(stateName);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(stateHash);
    }

    public struct AnimatorStateInfo
    {
        private readonly int nameHash;

        internal AnimatorStateInfo(int nameHash)
        {
            this.nameHash = nameHash;
        }

        public bool IsName(string name) => Animator.StringToHash(name) == nameHash;
    }

    public class Collider : Component
    {
    }

    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    /// <summary>
    /// Moves over a flat ground at y = 0.
    /// </summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Only the y = 0 ground stops motion here; Unity's controller collides with the scene's
        /// colliders.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 end = start + motion;
            isGrounded = end.y <= 0f;
            if (isGrounded)
            {
                end.y = 0f;
            }
            transform.position = end;
            velocity = Time.deltaTime > 0f ? (end - start) / Time.deltaTime : Vector3.zero;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    public static class Debug
    {
        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
