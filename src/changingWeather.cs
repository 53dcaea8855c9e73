using UnityEngine;
/// <summary>
/// Holds two skybox materials assigned in the inspector. changeEnv sets the scene's skybox to
/// Skybox1, ChnageEnv1 to Skybox_2.
/// </summary>
public class changingWeather : MonoBehaviour {
	public Material Skybox1;
	public Material Skybox_2;
	
	// Use this for initialization
	void Start () {
		changeEnv ();
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void changeEnv(){
		RenderSettings.skybox = Skybox1;
	}
	public void ChnageEnv1(){
		RenderSettings.skybox = Skybox_2;
	}
}
