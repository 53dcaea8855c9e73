using UnityEngine;
using Xunit;

/// <summary>
/// The level scene: placement, weather, the parachute and the parachute.
/// </summary>
public class LevelTests : Play {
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
		Program.Command ("frames 1");
		Assert.Equal (Named ("Spawn6").transform.position, player.position);
		Assert.True (Shown ("Level6Content"));
		Assert.False (Shown ("Level2Content") || Shown ("Level4Content"));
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
		Assert.Equal (5f / 60, Vector3.Distance (start, chute.position), 3);
		Assert.True (Faces (chute, end - start));
		Assert.Equal (0, Vector3.Distance (chute.position + new Vector3 (0, -2, 0), enemy.position), 3);
		Vector3 held = chute.position;
		Time.timeScale = 0.5f;
		Program.Command ("frames 30");
		Assert.Equal (held, chute.position);
		Time.timeScale = 1;
		Program.Command ("frames 300");
		Assert.False (chute.gameObject);
		Assert.True (enemy.gameObject);
		Assert.Same (Named ("Enemies").transform, enemy.parent);
		Assert.True (enemy.GetComponent<Rigidbody> ().velocity.y < 0);
	}
}
