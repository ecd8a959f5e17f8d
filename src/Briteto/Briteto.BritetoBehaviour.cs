using UnityEngine;

namespace Briteto
{
    /// <summary>
    /// Base of the game's behaviours. Those that register with BritetoBehaviourManager get
    /// UpdateScript once a frame instead of Unity's Update.
    /// </summary>
    public class BritetoBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Set by BritetoBehaviourManager.AddUpdate; General until then.
        /// </summary>
        internal BritetoBehaviourManager.UpdateLayer updateLayer;
        internal int updateOrder;

        protected virtual void Awake()
        {
        }

        protected virtual void OnDestroy()
        {
            BritetoBehaviourManager.RemoveUpdate(this);
        }

        public virtual void UpdateScript()
        {
        }

        public bool IsPaused()
        {
            return BritetoBehaviourManager.IsLayerPaused(updateLayer);
        }
    }
}
