/*
 * Plays a timed cutscene: every frame, Update reads Time.fixedTime and checks a series of time
 * windows. Each window moves the two characters, starts animations and sounds, or switches which
 * of five cameras renders. Two shared flags make actions inside a window run only once; each
 * window sets one flag and clears the other, so the next window's guarded action can fire. From
 * 45.3 seconds on, GUI texts over a black texture take over, and the application quits after 55
 * seconds.
 */
using UnityEngine;

public class Timeline : MonoBehaviour {
	public GameObject odonke;
	public GameObject sarkany;
	public GameObject Camera;
	public GameObject Camera2;
	public GameObject Camera3;
	public GameObject Camera4;
	public GameObject Camera5;
	
	public GUIText Message1;
	public GUIText Message2;
	public GUITexture Black;
	public GUIText Message3;
	public GUIText Message4;
	public GUIText Message5;
	
	/// <summary>
	/// Filled in Start from every AudioSource on each object, and indexed up to 4 for sarkany and 1
	/// for odonke, so those objects need at least five and two sources.
	/// </summary>
	AudioSource[] sarkanyaudio;
	AudioSource[] odonkeaudio;
	
	/// <summary>
	/// Each window that uses a flag sets it, and the previous or next window clears it.
	/// </summary>
	bool playonce1;
	bool playonce2;

	// Use this for initialization
	void Start () {
		playonce1 = false;
		playonce2 = false;
		// Must run before Update indexes these arrays.
		sarkanyaudio = sarkany.GetComponents<AudioSource>();
		odonkeaudio = odonke.GetComponents<AudioSource>();
		
		Message1.guiText.enabled = false;
		Message2.guiText.enabled = false;
		Black.guiTexture.enabled = false;
		Message3.guiText.enabled = false;
		Message4.guiText.enabled = false;
		Message5.guiText.enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape quits at any point in the timeline.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		//1.kettő - odonke
		if (Time.fixedTime < 13) {	
		
			odonke.animation.Play("Walk");
			
			if(!playonce1){
				odonkeaudio[0].Play();
				playonce1 = true;
			}
			
			Vector3 position = odonke.transform.position;
			// Moves left 1/24 unit per second; at t = 12, x = 1.304114 - 0.5 = 0.804114.
			position.x = 1.304114f - Time.fixedTime/24;
			odonke.transform.position = position;
		
			Camera2.camera.enabled = false;
			Camera3.camera.enabled = false;
			Camera4.camera.enabled = false;
			Camera5.camera.enabled = false;
			
			Camera.camera.enabled = true;
		}
		
		if (Time.fixedTime > 13 && Time.fixedTime < 20) {	
		
			Vector3 position = sarkany.transform.position;
			// At t = 17, x = 14.37149 - 4 / 1.6 = 11.87149.
			position.x = 14.37149f - (Time.fixedTime-13)/1.6f;
			sarkany.transform.position = position;
		
			Vector3 position2 = Camera.transform.position;
			// Adds to the current height each frame, so the random shake builds up over the window
			// instead of returning to a fixed base.
			position2.y += Random.Range(-0.01f,0.01f);
		
			Camera.transform.position = position2;
			
			// Clears the flag so LookBack in the 20 to 22 second window plays once.
			playonce1 = false;
			
		if(!playonce2){
				sarkanyaudio[3].Play();
				playonce2 = true;
			}
		}
		
		if (Time.fixedTime > 20 && Time.fixedTime < 22 && !playonce1) {
			
			odonke.animation.Play("LookBack");
			playonce1 = true;
			playonce2 = false;
		}
	
		
		if (Time.fixedTime > 22 && Time.fixedTime < 24) {
			
			if(!playonce2){
				sarkany.animation.Play("rise_its_head");
				playonce2 = true;
				sarkanyaudio[0].Play();
			}
			Camera2.camera.enabled = true;
			Camera.camera.enabled = false;
		}
		
		if (Time.fixedTime > 24  && Time.fixedTime < 28) {
			
			// Has no flag guard, so Play is called on every frame of this window.
			sarkany.animation.Play("screem");
			playonce1 = false;
			playonce2 = false;
		}
		
		if (Time.fixedTime > 28 && Time.fixedTime < 29.3f) {
			if(!playonce1){
				odonke.animation.Play("Scared");
				odonkeaudio[1].Play();
				playonce1 = true;
			}
			Camera2.camera.enabled = false;
			Camera.camera.enabled = true;
		}
		
		if (Time.fixedTime > 29.3f && Time.fixedTime < 31.5) {
			if(!playonce2){
				sarkany.animation.Play("looking");
				sarkanyaudio[2].Play();
				playonce2 = true;
				playonce1 = false;
			}
			Camera.camera.enabled = false;
			Camera3.camera.enabled = true;
		}
		
		if (Time.fixedTime > 31.5f && Time.fixedTime < 33.5f && !playonce1) {
			
			odonke.animation.Play("CalmDown");
			playonce1 = true;
			playonce2 = false;
		}
		
		if (Time.fixedTime > 33.5f && Time.fixedTime < 37 && !playonce2) {
			
			odonke.animation.Play("TurnBack");
			playonce2 = true;
			playonce1 = false;
			odonkeaudio[0].Play();
		}
		
		if (Time.fixedTime > 37 && Time.fixedTime < 41) {
			
			if(!playonce1){
				odonkeaudio[0].Stop();
				odonke.animation.Play("GiveFlower");
				playonce1 = true;
				playonce2 = false;
			}
			Camera4.camera.enabled = true;
			Camera3.camera.enabled = false;
			
		}
		
		if (Time.fixedTime > 41 && Time.fixedTime < 44) {
			
			if(!playonce2){
				sarkany.animation.Play("wondering");
				playonce2 = true;
				playonce1 = false;
				sarkanyaudio[1].Play();
			}
			
			Camera2.camera.enabled = true;
			Camera4.camera.enabled = false;
		}
		
		if (Time.fixedTime > 44 && Time.fixedTime < 45.3f) {
			
			
			if(!playonce1){
				sarkany.animation.Play("attack");
				sarkanyaudio[4].Play();
				playonce1 = true;
				playonce2 = false;
			}
			
			// Cuts to Camera5 only in the last 0.3 seconds of the attack.
			if(Time.fixedTime > 45 && Time.fixedTime < 45.3f){
					Camera2.camera.enabled = false;
					Camera5.camera.enabled = true;
				}
		}
		
		//1. IDŐPONT
		if(Time.fixedTime > 45.3f && !Message1.guiText.enabled && Time.fixedTime < 51) {
			
			// The enabled check in the condition keeps this from repeating every frame.
			Black.guiTexture.enabled = true;
			Message1.guiText.enabled = true;
		}
		
		//2. IDŐPONT
		if(Time.fixedTime > 48 && !Message2.guiText.enabled && Time.fixedTime < 51) {
			
			Message2.guiText.enabled = true;
		}
		
		//3. IDŐPONT
		if(Time.fixedTime > 51 && !Message3.guiText.enabled ) {
			
			// Swaps messages 1 and 2 for messages 3 to 5; checking Message3 makes this run once.
			Message3.guiText.enabled = true;
			Message4.guiText.enabled = true;
			Message5.guiText.enabled = true;
			Message1.guiText.enabled = false;
			Message2.guiText.enabled = false;
		}
		
		//4. IDŐPONT
		if(Time.fixedTime > 55f ) {
			// Application.Quit has no effect in the editor, so the last frame stays on screen
			// there.
			Application.Quit();
		}
		
	}
}
