using UnityEngine;

namespace SWS {
	/// <summary>
	/// Enemy shooter that aims at PlayerTarget and fires one bullet per shootInterval while the
	/// linked helicopter signals shooting. It plays the reload animation when idle and the death
	/// animation once dead.
	/// </summary>
	public class shooterAI : MonoBehaviour {
		/// <summary>
		/// The Target Helicopter.
		/// </summary>
		public GameObject Heli;
		/// <summary>
		/// The Target Helicopter Script.
		/// </summary>
		HeliMoveAI _HeliScript;
		/// <summary>
		/// This is the 'Player' Game Object in which the enemy AI will fire on.
		/// </summary>
		public GameObject PlayerTarget;
		/// <summary>
		/// Attach the bullet prefab here.
		/// </summary>
		public GameObject BulletPrfabe;
		/// <summary>
		/// This is the bullet instantiation point. The point where the bullets will be created from.
		/// </summary>
		public GameObject BulletInstantePoint;
		/// <summary>
		/// This objects animation component.
		/// </summary>
		Animation _animation;
		/// <summary>
		/// if this is true the AI will shoot.
		/// </summary>
		public bool shoot = false;
		/// <summary>
		/// Time of shoot start.
		/// </summary>
		float timeofshootStart = 0;
		/// <summary>
		/// The shoot interval.
		/// </summary>
		public float shootInterval;
		/// <summary>
		/// The Enemy Heath Script.
		/// </summary>
		CharacterDamage _EnemyDamageScript;
		/// <summary>
		/// if this is true the AI will shoot (switch).
		/// </summary>
		public bool FireCall;
		/// <summary>
		/// Randomize the shooting AI.
		/// </summary>
		int rand = 3;

		// Use this for initialization
		void Start () {
			// Heli must carry a HeliMoveAI, and this object needs Animation and CharacterDamage
			// components; Update dereferences all three without checks.
			_HeliScript = Heli.GetComponent<HeliMoveAI>();
			_animation = gameObject.GetComponent<Animation>();
			_EnemyDamageScript = gameObject.GetComponent<CharacterDamage>();

		}
		
		// Update is called once per frame
		void Update () {
			if (!_EnemyDamageScript.Enemydead) {
				// FireCall changes only when the two helicopter flags disagree; when both are
				// equal it keeps its last value, so Fire() can switch firing on without the
				// helicopter.
				if (_HeliScript.Shoot && !_HeliScript.StopShoot) { //switch between the setting to shoot (using a switch)
					FireCall = true;
				} else if (!_HeliScript.Shoot && _HeliScript.StopShoot) {
					FireCall = false;
					_animation.Play ("Reload_squat");
				}
				if (!FireCall) {
					_animation.Play ("Reload_squat"); //default animation
					animation["Reload_squat"].speed = 1.5f;
				}
				// The timeScale check stops aiming and firing while the game is paused.
				if (FireCall && Time.timeScale > 0) {
					transform.LookAt (PlayerTarget.transform); //look at player unit
					if (!shoot) {
						shoot = true;
						// Real time is used, so the interval keeps running regardless of
						// timeScale, though firing itself still waits for an unpaused game.
						timeofshootStart = Time.realtimeSinceStartup; //run once
						animation.Play ("Fire_squat"); //play the shooting animation
						animation["Fire_squat"].speed = 1.5f;
						BulletShoot ();
					} else if (Time.realtimeSinceStartup - timeofshootStart > shootInterval) {
						shoot = false; //code timer.
					}
				}
			} else if(_EnemyDamageScript.Enemydead) {
				animation.Play("Death");
			}
		}

		/// <summary>
		/// Creates a bullet from the prefab and fires it at the player.
		/// </summary>
		public void BulletShoot() {
			//create bullet from prefab on point
			GameObject bullet = Instantiate(BulletPrfabe, BulletInstantePoint.transform.position, BulletInstantePoint.transform.rotation) as GameObject;
			//preset trigger colliders and rigibbodies
			if(!bullet.GetComponent<Projectile>()){bullet.AddComponent("Projectile");}
			// Added components cover prefabs that lack them, so the rest of the setup can assume a
			// Projectile and a Rigidbody exist.
			if(!bullet.rigidbody){bullet.AddComponent("Rigidbody");}
			// Prevents the new bullet from hitting the shooter it spawns inside.
			Physics.IgnoreCollision(collider, bullet.collider);
			//change bullet rigibbodies to no gravity and change variables
			bullet.rigidbody.useGravity = false;
			Projectile bulletScript = bullet.GetComponent<Projectile>();
			bulletScript.playerTarget = PlayerTarget; //enemy manager 'PlayerTarget'
			bulletScript.damage = 3; //bullet damage
			bulletScript.destructionTime = 5; //bullet life
			bulletScript.damageMethodName = "SubtractHealth";
			// rand cycles 2, 1, 3, 2, 1, 3... starting from its initial 3, so every third shot
			// takes the level-dependent path in case 3.
			rand--;
			if(rand == 0){rand = 3;} //set up randomizer
			switch (rand){
				//bullets directions [all are forward]
			case 1:
				// The 1.1 upward offset aims above the player's pivot rather than at their feet.
				bullet.transform.LookAt(PlayerTarget.transform.position + new Vector3(0,1.1f,0));
				bullet.rigidbody.velocity = bullet.transform.forward*45; 
				break;
			case 2:
				bullet.transform.LookAt(PlayerTarget.transform.position + new Vector3(0,1.1f,0));
				bullet.rigidbody.velocity = bullet.transform.forward*45; 
				break;
			case 3:
				
				if(PlayerPrefs.GetInt("LevelNumber") > 8){ //the player has to use the dodge action to avoid the 45 speed fire
					bullet.transform.LookAt(PlayerTarget.transform.position + new Vector3(0,1.1f,0));
					bullet.rigidbody.velocity = bullet.transform.forward*45;
				}
				if(PlayerPrefs.GetInt("LevelNumber") < 9){ //the player can use the slide action to avoid the 45 speed fire
					// The extra 2.1 on z shifts this aim point along the world z axis rather than
					// at the player's pivot.
					bullet.transform.LookAt(PlayerTarget.transform.position + new Vector3(0,1.1f,2.1f));
					bullet.rigidbody.velocity = bullet.transform.forward*45; 
				}
				break;
			default:
				break;
			}
		}
		/// <summary>
		/// Turns firing on directly, for callers other than the helicopter flags.
		/// </summary>
		public void Fire(){
			FireCall = true;
		}
	}
}
