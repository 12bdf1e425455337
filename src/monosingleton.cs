using UnityEngine;

/// <summary>
/// T must be the deriving class itself, so each concrete type gets its own static instance.
/// </summary>
public abstract class MonoSingleton<T> : MonoBehaviour
where T : MonoSingleton<T>
{
    private static T m_Instance;

    /// <summary>
    /// Singleton for this script
    /// </summary>
    public static T instance
    {
        get
        {
            if (m_Instance == null)
            {
                // A component already in the scene is reused before a new object is created.
                m_Instance = FindObjectOfType(typeof(T)) as T;
                //如果没有则创建
                if (m_Instance == null)
                {
                    //Create the game object then attach this class to the object
                    m_Instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    // Init runs only for an object created here. An instance found by lookup or
                    // set in Awake never gets Init from this class.
                    m_Instance.Init();
                }
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Explicity awake the singleton
    /// </summary>
    void Awake()
    {
        //If the instance is not set, then set it
        if (m_Instance == null)
            m_Instance = this as T;

    }

    public virtual void Init()
    {

    }

    /// <summary>
    /// Clean up 
    /// </summary>
    void OnApplicationQuit()
    {
        m_Instance = null;

    }

}
