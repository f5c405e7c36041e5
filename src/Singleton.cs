using UnityEngine;

/// <summary>
/// One shared instance of a manager: the live one, else one found in the scene, else a new
/// GameObject holding it. Once the application is quitting it hands out null.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	protected static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting) {
				return null;
			}
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();
				if (_instance == null) {
					_instance = new GameObject (typeof(T).Name).AddComponent<T> ();
				}
			}
			return _instance;
		}
	}
}
