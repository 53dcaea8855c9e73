using UnityEngine;

/// <summary>
/// The enemy's damage state. Enemydead tells the enemy's scripts that it is dead.
/// </summary>
public class CharacterDamage : MonoBehaviour {
	public bool Enemydead;

	/// <summary>
	/// Sent when the enemy is killed.
	/// </summary>
	public void Die () {
		Enemydead = true;
	}
}
