/*
 * Generic lazy singleton for plain classes: both Instance and instance read one static field and
 * fill it with new T() on first access, with no locking.
 */
using UnityEngine;

/// <summary>
/// Unity singleton pattern generic base class
/// </summary>
public abstract class Singleton<T> where T : new() {
    private static T singleton;

    protected Singleton() {

    }

    public static T Instance {
        get {
            if (singleton == null) {
                singleton = new T();
            }
            return singleton;
        }
    }
    public static T instance {
        get {
            if (singleton == null)
            {
                singleton = new T();
            }
            return singleton;
        }
    }
}
