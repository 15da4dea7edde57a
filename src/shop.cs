/*
 * Runs the shop screen. OnGUI draws invisible buttons sized as fractions of the screen. Four of
 * them load the menu, help or gold scenes. Six buy an item: each checks the owned flag in Global
 * and the price against Global.MONEY, then deducts the price and sets the flag. Update shows the
 * money total and enables an owned-item marker for each set flag in the current language, so a
 * purchase shows up on the following frame. Escape returns to the menu.
 */
using UnityEngine;

public class shop : MonoBehaviour {
	public AudioSource wrong;
	public AudioSource check;

    float x;
    float y;
    float w;
    float h;

    float x1;
    float y1;
	
	void OnGUI(){
		// Alpha 0 hides every button drawn below while their click areas still respond.
		GUI.color = new Color (1, 1, 1, 0);
		// Sizes use integer arithmetic before the float conversion: on a 1920-wide screen, 1920 *
		// 975 / 1179 is 1872000 / 1179, truncated to 1587.
		x = Screen.width * 975/1179;
		y = Screen.height * 582/664;
		x1=Screen.width * 204/1179;
		y1= Screen.height * 82/664;
		//메뉴
		if (GUI.Button(new Rect(x, y, x1, y1), string.Empty))
		{
			// Sounds play only while Global.SFX is 0.
			if (Global.SFX == 0) check.Play ();
			Application.LoadLevel ("menu");
		}
		//메뉴
		x = Screen.width * 307/1179;
		y = Screen.height * 22/664;
		x1=Screen.width * 93/1179;
		y1= Screen.height * 94/664;
		if (GUI.Button(new Rect(x, y, x1, y1), string.Empty))
		{
			if (Global.SFX == 0) check.Play ();
			Application.LoadLevel ("menu");
		}
		//도움말
		x = Screen.width * 1053/1179;
		y = Screen.height * 21/664;
		x1=Screen.width * 93/1179;
		y1= Screen.height * 93/664;
		if (GUI.Button(new Rect(x, y, x1, y1), string.Empty))
		{
			if (Global.SFX == 0) check.Play ();
			Application.LoadLevel ("help");
		}
		//a골드
		x = Screen.width * 411/1179;
		y = Screen.height * 23/664;
		x1=Screen.width * 325/1179;
		y1= Screen.height * 92/664;
		if (GUI.Button(new Rect(x, y, x1, y1), string.Empty))
		{
			if (Global.SFX == 0) check.Play ();
			Application.LoadLevel ("gold");
		}

        // Six purchase buttons follow, in two rows of three, all the same size. Each item can be
        // bought once. A buy that fails because the item is owned or money is short plays the
        // wrong sound instead.
        x = Screen.width * 39 / 1179;
        y = Screen.height * 127 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			if( Global.Suit != 1 && Global.MONEY-300>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 300;
				// After the deduction, MONEY is raised back to GOLD if it fell below it. For
				// example, with MONEY 500 and GOLD 400, buying for 300 leaves 200, which then
				// becomes 400.
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.Suit = 1;
                // Only the non-English owned marker is shown here, outside English. Update enables
                // the marker matching the current language on the next frame.
                if (Global.LANGUAGE != 2) GameObject.Find("bru1").guiTexture.enabled = true;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
        x = Screen.width * 412 / 1179;
        y = Screen.height * 127 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			if( Global.Mask != 1 && Global.MONEY-100>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 100;
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.Mask = 1;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
        x = Screen.width * 788 / 1179;
        y = Screen.height * 127 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			if( Global.Fins != 1 && Global.MONEY-100>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 100;
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.Fins = 1;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
        x = Screen.width * 39 / 1179;
        y = Screen.height * 335 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			// Equipment costs 2000, the highest of the six prices, the others being 300, 100, 100,
			// 200 and 500.
			if( Global.Equipment != 1 && Global.MONEY-2000>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 2000;
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.Equipment = 1;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
        x = Screen.width * 412 / 1179;
        y = Screen.height * 335 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			if( Global.PGun != 1 && Global.MONEY-200>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 200;
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.PGun = 1;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
        x = Screen.width * 788 / 1179;
        y = Screen.height * 335 / 664;
        w = Screen.width * 356 / 1179;
        h = Screen.height * 198 / 664;
        if (GUI.Button(new Rect(x, y, w, h), string.Empty))
        {
			if( Global.AGun != 1 && Global.MONEY-500>=0){
				if (Global.SFX == 0) check.Play ();
				Global.MONEY -= 500;
				if(Global.GOLD>Global.MONEY){
					Global.MONEY=Global.GOLD;
				}
				Global.AGun = 1;
			}else{
				if (Global.SFX == 0) wrong.Play ();
			}
        }
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The label and markers are looked up by name again on every frame. Markers are only ever
		// enabled here, never turned off.
		GameObject.Find ("money").guiText.text = Global.MONEY + "$";
		GameObject.Find ("money").guiText.fontSize = Screen.height / 12;
		// LANGUAGE 2 selects "shop_eng" and the "ben" marker set. Any other value uses the "bru"
		// set.
		if (Global.LANGUAGE == 2) {
						GameObject.Find ("shop_eng").guiTexture.enabled = true;
						if (Global.Suit == 1) {
								GameObject.Find ("ben1").guiTexture.enabled = true;
						}
						if (Global.Mask == 1) {
								GameObject.Find ("ben2").guiTexture.enabled = true;	
						}
						if (Global.Fins == 1) {
								GameObject.Find ("ben3").guiTexture.enabled = true;
						}
						if (Global.Equipment == 1) {
								GameObject.Find ("ben4").guiTexture.enabled = true;
						}
						if (Global.PGun == 1) {
								GameObject.Find ("ben5").guiTexture.enabled = true;
						}
						if (Global.AGun == 1) {
								GameObject.Find ("ben6").guiTexture.enabled = true;
						}
				} else {
						if (Global.Suit == 1) {
								GameObject.Find ("bru1").guiTexture.enabled = true;
						}
						if (Global.Mask == 1) {
								GameObject.Find ("bru2").guiTexture.enabled = true;	
						}
						if (Global.Fins == 1) {
								GameObject.Find ("bru3").guiTexture.enabled = true;
						}
						if (Global.Equipment == 1) {
								GameObject.Find ("bru4").guiTexture.enabled = true;
						}
						if (Global.PGun == 1) {
								GameObject.Find ("bru5").guiTexture.enabled = true;
						}
						if (Global.AGun == 1) {
								GameObject.Find ("bru16").guiTexture.enabled = true;
						}
				}

        // Escape works like the menu buttons: it plays the check sound, then loads "menu".
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			if (Global.SFX == 0) check.Play ();
			Application.LoadLevel("menu");
        }
	}
}
