using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	[System.Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return SA_Singleton<T>.Instance;
		}
	}

	private static T _instance;
	private static bool applicationIsQuitting = false;
	public static T Instance {
		get {

			// Once any instance is destroyed or the app quits, this returns null and never
			// recreates one, so callers must check for null.
			if(applicationIsQuitting) {
				return null;
			}

			if (_instance == null) {
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)  {
					// With none in the scene, a new GameObject named after the type is created to
					// hold the component.
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			} 
			return _instance;
		}
	}


	/// <summary>
	/// Gets a value indicating whether this instanse has instance.
	/// </summary>
	/// <value><c>true</c> if this instance has instance; otherwise, <c>false</c>.</value>
	public static bool HasInstance {
		get {
			return !SA_Singleton<T>.IsDestroyed;
		}
	}


	/// <summary>
	/// Gets a value indicating whether this <see cref="SA_Singleton`1"/> is destroyed.
	/// </summary>
	/// <value><c>true</c> if is destroyed; otherwise, <c>false</c>.</value>
	public static bool IsDestroyed {
		get {
			if (_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}
	

	/// <summary>
	/// Destroying the instance also blocks later lookups, just as quitting does.
	/// </summary>
	protected virtual void OnDestroy() {
		_instance = null;
		applicationIsQuitting = true; 
	}

	protected virtual void OnApplicationQuit() {

		_instance = null;
		applicationIsQuitting = true;

	}

}
