using Briteto;
using UnityEngine;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty, unpaused scene.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        EngineLoop.UnloadScene();
        BritetoBehaviourManager.IsGamePaused = false;
    }

    /// <summary>
    /// Built inactive, so Awake runs once the test has set the serialized fields and activates it.
    /// </summary>
    protected static GameObject Inactive(string name, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        gameObject.transform.SetParent(parent?.transform);
        return gameObject;
    }

    protected static void Run(int frames, float deltaTime = 0.25f)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineLoop.RunFrame(deltaTime);
        }
    }
}
