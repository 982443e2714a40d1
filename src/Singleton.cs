using UnityEngine;

/// <summary>
/// The one object of the game that carries T. Instance finds it in the scene or makes it, and it is
/// kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					GameObject singletonObject = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(singletonObject);
					instance = singletonObject.AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
