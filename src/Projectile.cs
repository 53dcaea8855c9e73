using UnityEngine;

/// <summary>
/// A bullet fired at playerTarget. It is gone destructionTime seconds after it starts; when it
/// touches playerTarget it sends it damageMethodName with damage and is gone.
/// </summary>
public class Projectile : MonoBehaviour {
	public GameObject playerTarget;
	public float damage;
	public float destructionTime;
	public string damageMethodName;

	// Use this for initialization
	void Start () {
		Destroy (gameObject, destructionTime);
	}

	// The player's health is not part of this code, so no receiver is required.
	void OnTriggerEnter (Collider other) {
		if (other.gameObject == playerTarget) {
			playerTarget.SendMessage (damageMethodName, damage, SendMessageOptions.DontRequireReceiver);
			Destroy (gameObject);
		}
	}
}
