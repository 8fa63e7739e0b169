/*
 * Lazy singleton for MonoBehaviours. In play mode Awake stores the component as the instance, so a
 * copy placed in a scene registers itself. If no instance exists, Instance or instance finds or
 * creates a root object named SingletonMono, adds a child named [TypeName] and attaches T to it.
 * Subclasses put their setup in OnAwake and OnStart, because Awake and Start are private here.
 */
using UnityEngine;

/// <summary>
/// singleton mono behavior, no need to put it on gameobject
/// once it was called, it will be created under the gameobject where SingletonMono is attached 
/// singleton的MonoBehaviour，不需要放在GameObject上。第一次被调用的时候，创建在SingletonMono有SingletonMono标签的父级上
/// </summary>
/// <typeparam name="T"></typeparam>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour {
    private static T singleton;

    public static bool IsNull() {
        return singleton == null;
    }

    private void Awake() {
        if (Application.isPlaying) {
            // A later Awake overwrites the field, so the component that awoke most recently
            // becomes the instance.
            singleton = this as T;
            OnAwake();
        }
    }

    protected virtual void OnAwake() {

    }

    private void Start() {
        OnStart();
    }

    protected virtual void OnStart() {

    }

    public static T Instance {
        get {
            if (singleton == null) {
                GameObject set = GameObject.Find("SingletonMono");
                if (set == null) {
                    set = new GameObject("SingletonMono");
                    // DontDestroyOnLoad on the container keeps it, and every singleton child under
                    // it, alive across scene loads.
                    DontDestroyOnLoad(set);
                }
                GameObject go = new GameObject();
                go.name = "[" + typeof(T).Name + "]";
                go.SetActive(true);
                go.transform.SetParent(set.transform);
                // AddComponent runs the new component's Awake, which also stores it in singleton
                // before this assignment.
                singleton = go.AddComponent(typeof(T)) as T;

            }
            return singleton;
        }
    }
    public static T instance {
        get {
            if (singleton == null)
            {
                GameObject set = GameObject.Find("SingletonMono");
                if (set == null)
                {
                    set = new GameObject("SingletonMono");
                    DontDestroyOnLoad(set);
                }
                GameObject go = new GameObject();
                go.name = "[" + typeof(T).Name + "]";
                go.SetActive(true);
                go.transform.SetParent(set.transform);
                singleton = go.AddComponent(typeof(T)) as T;

            }
            return singleton;
        }
    }
}
