namespace Briteto.ContentLibrary
{
    /// <summary>
    /// A behaviour of which one exists at a time; Instance is null while none does.
    /// </summary>
    public class Singleton<T> : BritetoBehaviour where T : Singleton<T>
    {
        public static T Instance { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            Instance = (T)this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
