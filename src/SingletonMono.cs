using UnityEngine;

/// <summary>
/// Base of the scene's managers: the one instance of T, set in Awake so that other scripts can
/// reach it from their Start on.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour {
	public static T instance;

	protected virtual void Awake() {
		instance = this as T;
	}
}
