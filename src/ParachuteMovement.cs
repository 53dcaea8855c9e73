/*
 * Flies a parachute from startPosition toward endPosition at 5 units per second. Within 2 units it
 * hands the enemy to gravity and to this object's parent, then destroys itself.
 */
using UnityEngine;

public class ParachuteMovement : MonoBehaviour {
	public GameObject startPosition;
	public GameObject endPosition;
	public GameObject enemyAttached;

	// Use this for initialization
	void Start () {
		this.gameObject.transform.position=startPosition.transform.position;
		this.transform.LookAt(endPosition.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Any other time scale, such as 0 while paused, freezes it.
		if (Time.timeScale == 1) {
			float step = 5f * Time.deltaTime;
			if (Vector3.Distance (this.transform.position, endPosition.transform.position) > 2f) {
				this.transform.position = Vector3.MoveTowards (this.transform.position, endPosition.transform.position, step);
			} else {
				enemyAttached.GetComponent<Rigidbody>().useGravity = true;
				enemyAttached.transform.parent = this.transform.parent;
				Destroy (this.gameObject);
				
			}

		}
		

	
	}
}
