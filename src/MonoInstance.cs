using UnityEngine;

/// <summary>
/// The scene's one instance of a MonoBehaviour, reachable as MonoInstance&lt;T&gt;.instance once it is awake.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
    public static T instance;

    public void Awake()
    {
        instance = (T)this;
    }
}
