using UnityEngine;
/// <summary>
/// Holds two skybox materials assigned in the inspector.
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
		
	}
	public void ChnageEnv1(){
		
	}
}
