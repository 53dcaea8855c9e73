/*
 * Tests the level scene through Program.Command, with OpenLevel, Named, Shown and Faces taken from
 * Play. Each test opens a level, changes PlayerPrefs, fields, time scale or player position, runs
 * frames and checks placement, shown contents, skybox, the parachute, animation clips and the
 * Bullet(Clone) objects in Engine.Objects. Health counts the damage that bullets send the player.
 */
using System.Linq;
using SWS;
using UnityEngine;
using Xunit;

/// <summary>
/// The level scene: placement, weather, the parachute, and the enemy shooter.
/// </summary>
public class LevelTests : Play {
	/// <summary>
	/// Stands for the player's health, which is not part of this code.
	/// </summary>
	class Health : MonoBehaviour {
		public float taken;

		/// <summary>
		/// Private, yet reached, since SendMessage finds non-public methods and passes the damage
		/// as their one argument.
		/// </summary>
		void SubtractHealth (float damage) {
			taken += damage;
		}
	}

	static GameObject[] Bullets () {
		// Only clones are found, as the prefab was taken out of Engine.Objects.
		return Engine.Objects.Where (o => o.name == "Bullet(Clone)").ToArray ();
	}

	static void AssertAimed (GameObject bullet, Vector3 offset) {
		Vector3 way = Named ("Player").transform.position + offset - Named ("BulletPoint").transform.position;
		// The expected velocity points from BulletPoint to the player's position plus offset,
		// scaled to 45 units per second, within 0.01.
		Assert.True (Vector3.Distance (bullet.rigidbody.velocity, way * (45 / way.magnitude)) < 0.01f);
	}

	[Fact]
	public void ThePlayerStandsAtTheLevelsSpawnPointWithItsContent () {
		OpenLevel (4);
		Transform player = Named ("Player").transform, spawn = Named ("Spawn4").transform;
		Assert.Equal (spawn.position, player.position);
		Assert.Equal (spawn.eulerAngles, player.eulerAngles);
		Assert.True (Shown ("Level4Content"));
		// A level outside 1 to 10 leaves the scene as it is.
		Named ("Level2Content").SetActive (true);
		PlayerPrefs.SetInt ("LevelNumber", 11);
		Named ("LevelManager").GetComponent<playerPositionHoldar> ().Next_Level = true;
		Program.Command ("frames 1");
		Assert.Equal (spawn.position, player.position);
		Assert.True (Shown ("Level2Content") && Shown ("Level4Content"));
		// The next level is placed once, with the contents below it hidden.
		PlayerPrefs.SetInt ("LevelNumber", 6);
		// Next_Level is not set again, so the out-of-range frame left the request that places the
		// player now.
		Program.Command ("frames 1");
		Assert.Equal (Named ("Spawn6").transform.position, player.position);
		Assert.True (Shown ("Level6Content"));
		Assert.False (Shown ("Level2Content") || Shown ("Level4Content"));
		// The player stays where it is moved, so the placement is not repeated.
		player.position = new Vector3 (0, 5, 0);
		Program.Command ("frames 1");
		Assert.Equal (new Vector3 (0, 5, 0), player.position);
	}

	[Fact]
	public void TheWeatherOpensOnTheFirstSkyboxAndSwitchesToTheSecond () {
		OpenLevel (1);
		changingWeather weather = Named ("Weather").GetComponent<changingWeather> ();
		Assert.Same (weather.Skybox1, RenderSettings.skybox);
		Program.Command ("send Weather ChnageEnv1");
		Assert.Same (weather.Skybox_2, RenderSettings.skybox);
	}

	[Fact]
	public void TheParachuteGlidesToItsEndHoldsWhilePausedThenDropsTheEnemy () {
		OpenLevel (1);
		Transform chute = Named ("Parachute").transform, enemy = Named ("ParachuteEnemy").transform;
		Vector3 start = Named ("ParachuteStart").transform.position, end = Named ("ParachuteEnd").transform.position;
		// After opening, the parachute has moved 5/60 of a unit from its start, checked to three
		// decimal places.
		Assert.Equal (5f / 60, Vector3.Distance (start, chute.position), 3);
		Assert.True (Faces (chute, end - start));
		Assert.Equal (0, Vector3.Distance (chute.position + new Vector3 (0, -2, 0), enemy.position), 3);
		Vector3 held = chute.position;
		Time.timeScale = 0.5f;
		Program.Command ("frames 30");
		// At timeScale 0.5 the parachute stays put for all 30 frames.
		Assert.Equal (held, chute.position);
		Time.timeScale = 1;
		Program.Command ("frames 300");
		Assert.False (chute.gameObject);
		Assert.True (enemy.gameObject);
		Assert.Same (Named ("Enemies").transform, enemy.parent);
		Assert.True (enemy.GetComponent<Rigidbody> ().velocity.y < 0);
	}

	[Fact]
	public void TheShooterFiresEachIntervalWhileTheHelicopterSaysShoot () {
		OpenLevel (1);
		GameObject shooter = Named ("Shooter");
		Animation animation = shooter.GetComponent<Animation> ();
		Transform player = Named ("Player").transform;
		// Out of reach, so that every bullet lives its five seconds.
		player.position = new Vector3 (-2000, 0, 0);
		// 180 frames is 3 s, and bullets live 5 s, so none expire and the count shows every shot.
		Program.Command ("frames 180");
		Assert.Equal (3, Bullets ().Length);
		Assert.True (animation.IsPlaying ("Fire_squat"));
		Assert.Equal (1.5f, animation ["Fire_squat"].speed);
		Assert.True (Faces (shooter.transform, player.position - shooter.transform.position));
		Program.Command ("send Helicopter StopShooting");
		// A full 1 s interval passes with no new bullet.
		Program.Command ("frames 60");
		Assert.Equal (3, Bullets ().Length);
		Assert.True (animation.IsPlaying ("Reload_squat"));
		// Fire() starts firing while the helicopter says neither.
		Named ("Helicopter").GetComponent<HeliMoveAI> ().StopShoot = false;
		Program.Command ("send Shooter Fire");
		Program.Command ("frames 1");
		Assert.Equal (4, Bullets ().Length);
		// deltaTime becomes 0, so game time stops and 120 frames fire nothing.
		Time.timeScale = 0;
		Program.Command ("frames 120");
		Assert.Equal (4, Bullets ().Length);
	}

	[Fact]
	public void BulletsCycleTheirAimThenHitThePlayerOrExpire () {
		OpenLevel (1);
		GameObject player = Named ("Player");
		Health health = player.AddComponent<Health> ();
		shooterAI shooter = Named ("Shooter").GetComponent<shooterAI> ();
		// The first shot, fired on opening, is shot 2 of the cycle.
		GameObject first = Bullets ().Single ();
		Projectile projectile = first.GetComponent<Projectile> ();
		Assert.Same (player, projectile.playerTarget);
		Assert.Equal (3, projectile.damage);
		Assert.Equal (5, projectile.destructionTime);
		Assert.Equal ("SubtractHealth", projectile.damageMethodName);
		Assert.False (first.rigidbody.useGravity);
		AssertAimed (first, new Vector3 (0, 1.1f, 0));
		shooter.BulletShoot ();
		AssertAimed (Bullets ().Last (), new Vector3 (0, 1.1f, 0));
		// Shot 3 at level 8 aims as the lower levels do.
		PlayerPrefs.SetInt ("LevelNumber", 8);
		shooter.BulletShoot ();
		GameObject missing = Bullets ().Last ();
		// This aim point is 2.1 to the side of the player, past the 0.7 touch distance, so this
		// bullet misses.
		AssertAimed (missing, new Vector3 (0, 1.1f, 2.1f));
		shooter.BulletShoot ();
		shooter.BulletShoot ();
		PlayerPrefs.SetInt ("LevelNumber", 9);
		shooter.BulletShoot ();
		AssertAimed (Bullets ().Last (), new Vector3 (0, 1.1f, 0));
		Program.Command ("frames 60");
		// Five of the six bullets hit, 3 damage each, and each hit destroys its bullet.
		Assert.Equal (5 * 3, health.taken);
		Assert.Equal (new[] { missing }, Bullets ());
		// 60 + 250 = 310 frames passes the 300 frames (5 s) that the missed bullet lives.
		Program.Command ("frames 250");
		Assert.DoesNotContain (missing, Bullets ());
	}

	[Fact]
	public void ADeadShooterPlaysDeathAndFiresNoMore () {
		OpenLevel (1);
		Named ("Player").transform.position = new Vector3 (-2000, 0, 0);
		Program.Command ("send Shooter Die");
		Program.Command ("frames 120");
		Assert.True (Named ("Shooter").GetComponent<Animation> ().IsPlaying ("Death"));
		// Only the shot fired on opening remains: the player is out of reach and 120 frames is
		// short of its 5 s.
		Assert.Single (Bullets ());
	}
}
