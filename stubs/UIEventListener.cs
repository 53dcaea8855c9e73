// Stand-in for NGUI's UIEventListener, which no registry serves: the clicks of a UI object
// handed on to whoever listens.
using UnityEngine;

/// <summary>
/// Raises onClick with its object when the object receives the OnClick message.
/// </summary>
public class UIEventListener : MonoBehaviour {
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;

	void OnClick () {
		if (onClick != null) {
			onClick (gameObject);
		}
	}

	/// <summary>
	/// The listener on go, added when go has none.
	/// </summary>
	static public UIEventListener Get (GameObject go) {
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		if (listener == null) {
			listener = go.AddComponent<UIEventListener> ();
		}
		return listener;
	}
}
