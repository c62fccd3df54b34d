// Stand-in for the Android plugin's singleton base (not the plugin's code), written from its callers.
using UnityEngine;

/// <summary>
/// Instance and instance give the one T of the scene; when there is none, it is created on a kept
/// object of its own.
/// </summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance;

	public static T instance {
		get {
			return Instance;
		}
	}

	public static T Instance {
		get {
			if(_instance == null) {
				_instance = Object.FindObjectOfType<T>();
			}
			if(_instance == null) {
				GameObject holder = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(holder);
				_instance = holder.AddComponent<T>();
			}
			return _instance;
		}
	}
}
