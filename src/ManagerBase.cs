/*
 * Generic singleton base for manager components. Instance returns the cached component; failing
 * that, it finds one in the scene; failing that, it creates a new GameObject holding one. Awake
 * removes a duplicate and runs Initialize only on a copy that stays.
 */
using UnityEngine;

// Base Manager

public class ManagerBase<T> : MonoBehaviour where T:ManagerBase<T> {
   private static T instance;
	public static T Instance {
        get {
            if(instance == null) {
                instance = FindObjectOfType<T>();
                if(instance == null) {
                    var obj = new GameObject();
                    // AddComponent runs Awake right away, so the new manager is initialized before
                    // Instance returns it.
                    instance = obj.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    void Awake() {
        if (FindObjectsOfType<T>().Length > 1) {
            DestroyImmediate(gameObject);
            // Clears the cache so the next Instance read searches the scene again.
            instance = null;
        } else {
            if(instance == null) {
                instance = this as T;
            }
            Initialize();
        }
    }

    public virtual void Initialize() {

    }

}
