using UnityEngine;

public class SwitchToScene2 : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
    
	// Update is called once per frame
	void Update () {
	
	}
    
	/// <summary>
	/// Loads the level named "scene1" on its own call.
	/// </summary>
	private void Switch() {
		Application.LoadLevel("scene1");
	}
}
