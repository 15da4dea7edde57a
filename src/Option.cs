/*
 * Runs the options screen. Each frame, Update copies the shared Global settings into GUITexture
 * overlays. OnGUI places invisible buttons over that art, and the buttons change the same Global
 * values, so a click shows in the overlays on the next Update. Buttons also load the menu, help
 * and gold scenes. The click sound plays only while Global.SFX is 0. Button rectangles are
 * fractions of a 1179 by 664 layout, scaled to the current screen.
 */
using UnityEngine;

public class Option : MonoBehaviour {

	/// <summary>
	/// Click sound, played only when Global.SFX is 0.
	/// </summary>
	public AudioSource check;

	/// <summary>
	/// Scratch rectangle reused by every OnGUI button: x and y are the top-left corner, x1 and y1
	/// the width and height, overwritten before each button.
	/// </summary>
	private float x;
	private float y;
	private float x1;
	private float y1;

	void  Start (){
		// The speed overlays in Update cover only values 1 to 3, so 0 is raised to 1 to make one
		// of them visible.
		if (Global.GunSpeed == 0) {
			Global.GunSpeed = 1;
		}
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){						
			Application.LoadLevel("menu");
		}
		// Objects are looked up by name every frame, so the scene must contain every named object
		// or the guiText/guiTexture access fails.
		GameObject.Find("money").guiText.text = Global.MONEY+"$";
		GameObject.Find("money").guiText.fontSize = Screen.height/12;


		// sound_off shows when SFX is 1. The SFX button in OnGUI switches it between 0 and 1.
		if (Global.SFX == 1) {					
			GameObject.Find("sound_off").guiTexture.enabled = true;						
		} else {									
			GameObject.Find("sound_off").guiTexture.enabled = false;						
		}


		if (Global.Vibration == 0) {					
			GameObject.Find("vibr_off").guiTexture.enabled = true;						
		} else {									
			GameObject.Find("vibr_off").guiTexture.enabled = false;						
		}

		if (Global.GOLD > 0) {					
			GameObject.Find("ads_off").guiTexture.enabled = true;						
		} else {									
			GameObject.Find("ads_off").guiTexture.enabled = false;						
		}


		if (Global.LANGUAGE == 2) {					
			GameObject.Find("lang_en").guiTexture.enabled = true;
			GameObject.Find("options_eng").guiTexture.enabled = true;
		} else {	
			GameObject.Find("lang_en").guiTexture.enabled = false;
			GameObject.Find("options_eng").guiTexture.enabled = false;
		}

		if (Global.blood == 1) {					
			GameObject.Find("blood_off").guiTexture.enabled = true;						
		} else {									
			GameObject.Find("blood_off").guiTexture.enabled = false;						
		}

		// Each group of six overlays shows at most one. The level picks low, medium or high, and
		// LANGUAGE == 2 picks the e variant. A Graphics value outside 0 to 2 hides all of them.
		if ((Global.Graphics == 0) && (Global.LANGUAGE == 2)) {
			GameObject.Find("l1e").guiTexture.enabled = true;
			} else {						
			GameObject.Find("l1e").guiTexture.enabled = false;						
		}
		if ((Global.Graphics == 1) && (Global.LANGUAGE == 2)) {
			GameObject.Find("m1e").guiTexture.enabled = true;
		} else {						
			GameObject.Find("m1e").guiTexture.enabled = false;						
		}
		if ((Global.Graphics == 2) && (Global.LANGUAGE == 2)) {
			GameObject.Find("h1e").guiTexture.enabled = true;
		} else {						
			GameObject.Find("h1e").guiTexture.enabled = false;						
		}

		if ((Global.Graphics == 0) && (Global.LANGUAGE != 2)) {
			GameObject.Find("l1").guiTexture.enabled = true;
		} else {						
			GameObject.Find("l1").guiTexture.enabled = false;						
		}
		if ((Global.Graphics == 1) && (Global.LANGUAGE != 2)) {
			GameObject.Find("m1").guiTexture.enabled = true;
		} else {						
			GameObject.Find("m1").guiTexture.enabled = false;						
		}
		if ((Global.Graphics == 2) && (Global.LANGUAGE != 2)) {
			GameObject.Find("h1").guiTexture.enabled = true;
		} else {						
			GameObject.Find("h1").guiTexture.enabled = false;						
		}

		// Same scheme for GunSpeed, whose levels are 1 to 3.
		if ((Global.GunSpeed == 1) && (Global.LANGUAGE == 2)) {
			GameObject.Find("l2e").guiTexture.enabled = true;
		} else {						
			GameObject.Find("l2e").guiTexture.enabled = false;						
		}
		if ((Global.GunSpeed == 2) && (Global.LANGUAGE == 2)) {
			GameObject.Find("m2e").guiTexture.enabled = true;
		} else {						
			GameObject.Find("m2e").guiTexture.enabled = false;						
		}
		if ((Global.GunSpeed == 3) && (Global.LANGUAGE == 2)) {
			GameObject.Find("h2e").guiTexture.enabled = true;
		} else {						
			GameObject.Find("h2e").guiTexture.enabled = false;						
		}

		if ((Global.GunSpeed == 1) && (Global.LANGUAGE != 2)) {
			GameObject.Find("l2").guiTexture.enabled = true;
		} else {						
			GameObject.Find("l2").guiTexture.enabled = false;						
		}
		if ((Global.GunSpeed == 2) && (Global.LANGUAGE != 2)) {
			GameObject.Find("m2").guiTexture.enabled = true;
		} else {						
			GameObject.Find("m2").guiTexture.enabled = false;						
		}
		if ((Global.GunSpeed == 3) && (Global.LANGUAGE != 2)) {
			GameObject.Find("h2").guiTexture.enabled = true;
		} else {						
			GameObject.Find("h2").guiTexture.enabled = false;						
		}
	
		


		if(Input.GetKeyDown(KeyCode.Escape)){						
			Application.LoadLevel("menu");
		}
	}



	void  OnGUI (){
		// Alpha 0 makes the buttons invisible, so only the GUITexture art underneath is seen while
		// clicks still register.
		GUI.color = new Color(1, 1, 1, 0);


		// Screen.width and the constants are ints, so this is integer division that truncates
		// before the result is stored as a float; at width 1920, 1920*41/1179 gives 66.
		x=Screen.width*41/1179;
		y=Screen.height*122/664;
		x1=Screen.width*180/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			// Any value other than 0 turns blood back to 0.
			if (Global.blood == 0) {					
				Global.blood = 1;									
			} else {
				Global.blood = 0;
			}
		}

		x=Screen.width*221/1179;
		y=Screen.height*122/664;
		x1=Screen.width*198/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			// Only 1 switches to 2; any other value, including 0, becomes 1.
			if (Global.LANGUAGE == 1) {					
				Global.LANGUAGE = 2;									
			} else {
				Global.LANGUAGE = 1;
			}
		}

		x=Screen.width*419/1179;
		y=Screen.height*122/664;
		x1=Screen.width*252/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			// Only 1 becomes 0; any other value becomes 1.
			if (Global.Vibration == 1) {					
				Global.Vibration = 0;									
			} else {
				Global.Vibration = 1;
			}
		}

		x=Screen.width*671/1179;
		y=Screen.height*122/664;
		x1=Screen.width*219/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			// SFX is flipped before the sound check, so the click plays only when sound is being
			// turned on.
			if (Global.SFX == 0) {					
				Global.SFX = 1;									
			} else {
				Global.SFX = 0;
			}	
			if (Global.SFX == 0) {
				check.Play();
			}	
		}

		x=Screen.width*890/1179;
		y=Screen.height*122/664;
		x1=Screen.width*256/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			// The button does nothing once GOLD is nonzero, which is the case where Update shows
			// the ads_off overlay.
			if (Global.GOLD == 0) {
				if (Global.SFX == 0) {
					check.Play();
				}
				Application.LoadLevel("gold");
			}	
		}


		// Graphics row: three buttons set 0, 1 or 2 directly rather than toggling.
		x=Screen.width*340/1179;
		y=Screen.height*279/664;
		x1=Screen.width*253/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.Graphics=0;
		}
		x=Screen.width*611/1179;
		y=Screen.height*279/664;
		x1=Screen.width*254/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.Graphics=1;
		}
		x=Screen.width*890/1179;
		y=Screen.height*279/664;
		x1=Screen.width*256/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.Graphics=2;
		}




		// GunSpeed row sets 1 to 3, the range Start guarantees and Update displays.
		x=Screen.width*337/1179;
		y=Screen.height*389/664;
		x1=Screen.width*253/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.GunSpeed=1;
		}
		x=Screen.width*611/1179;
		y=Screen.height*389/664;
		x1=Screen.width*254/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.GunSpeed=2;
		}
		x=Screen.width*890/1179;
		y=Screen.height*389/664;
		x1=Screen.width*256/1179;
		y1 = Screen.height*78/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Global.GunSpeed=3;
		}

		// Both this button and the one at the top lead back to the menu scene.
		x=Screen.width*975/1179;
		y=Screen.height*582/664;
		x1=Screen.width*204/1179;
		y1 = Screen.height*82/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Application.LoadLevel("menu");
		}
		x=Screen.width*635/1179;
		y=Screen.height*21/664;
		x1=Screen.width*93/1179;
		y1 = Screen.height*94/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Application.LoadLevel("menu");		
		}

		x=Screen.width*1053/1179;
		y=Screen.height*21/664;
		x1=Screen.width*93/1179;
		y1 = Screen.height*93/664;
		if (GUI.Button (new Rect (x, y, x1, y1), string.Empty)) {
			if (Global.SFX == 0) {
				check.Play();
			}
			Application.LoadLevel("help");		
		}

	}
}
