/*
 * Root of the objects that live through every scene: the first one is kept across scene loads, a
 * second one destroys itself.
 */
using UnityEngine;

public class SingletonObject : MonoBehaviour
{
    private static SingletonObject Instance;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
