using System.Collections.Generic;
using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// Calls UpdateScript once a frame on each registered behaviour, lower order first. The first
    /// AddUpdate creates it.
    /// </summary>
    public class BritetoBehaviourManager : MonoBehaviour
    {
        public enum UpdateLayer
        {
            General,
            /// <summary>
            /// Still updated while the game is paused.
            /// </summary>
            Ignore
        }

        private static BritetoBehaviourManager instance;
        private readonly List<BritetoBehaviour> behaviours = new List<BritetoBehaviour>();

        /// <summary>
        /// Set by the game while it is paused.
        /// </summary>
        public static bool IsGamePaused { get; set; }

        public static void AddUpdate(BritetoBehaviour behaviour, UpdateLayer layer)
        {
            AddUpdate(behaviour, layer, 0);
        }

        /// <summary>
        /// order places the behaviour in the update order; AddUpdate with a layer uses 0.
        /// </summary>
        public static void AddUpdate(BritetoBehaviour behaviour, int order)
        {
            AddUpdate(behaviour, UpdateLayer.General, order);
        }

        public static void RemoveUpdate(BritetoBehaviour behaviour)
        {
            if (instance)
            {
                instance.behaviours.Remove(behaviour);
            }
        }

        public static bool IsLayerPaused(UpdateLayer layer)
        {
            return IsGamePaused && layer != UpdateLayer.Ignore;
        }

        private static void AddUpdate(BritetoBehaviour behaviour, UpdateLayer layer, int order)
        {
            if (!instance)
            {
                instance = new GameObject("BritetoBehaviourManager").AddComponent<BritetoBehaviourManager>();
            }
            behaviour.updateLayer = layer;
            behaviour.updateOrder = order;
            instance.behaviours.Remove(behaviour);
            // After every behaviour of the same or a lower order, so equal orders keep the order
            // they registered in.
            instance.behaviours.Insert(instance.behaviours.FindLastIndex(b => b.updateOrder <= order) + 1, behaviour);
        }

        private void Update()
        {
            foreach (BritetoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy && !IsLayerPaused(behaviour.updateLayer))
                {
                    behaviour.UpdateScript();
                }
            }
        }
    }
}
