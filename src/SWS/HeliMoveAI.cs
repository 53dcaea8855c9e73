using UnityEngine;

namespace SWS {
	/// <summary>
	/// The helicopter an enemy shooter rides. Its Shoot and StopShoot flags tell the shooter on
	/// board to fire or to stop.
	/// </summary>
	public class HeliMoveAI : MonoBehaviour {
		public bool Shoot;
		public bool StopShoot;

		/// <summary>
		/// Sent where the helicopter's run ends the firing.
		/// </summary>
		public void StopShooting () {
			Shoot = false;
			StopShoot = true;
		}
	}
}
