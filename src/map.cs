/*
 * Mode map. Four invisible buttons set Global.GameType to 1–4 and load "preloader". Modes 2–4 pass
 * free when the current month equals the month stored in Global.lic2, lic3 or lic4, or one more
 * than it. Otherwise they charge 90, 490 or 990 money and store the current month. Update enables
 * the unlocked badge art for each mode in the chosen language.
 */
using UnityEngine;

public class map : MonoBehaviour {
public AudioSource wrong;
public AudioSource check;
private int curmonth;
void Start () {
if (Global.LANGUAGE == 2)
GameObject.Find("Menu_eng").guiTexture.enabled = true;
// A stored 0 would match January through lic+1; 100 can never equal a month from 1 to 12 or one
// more than it.
if (Global.lic2 == 0) Global.lic2 = 100;
if (Global.lic3 == 0) Global.lic3 = 100;
if (Global.lic4 == 0) Global.lic4 = 100;
// "MM" gives the current month as 1–12, read once per scene load.
curmonth = int.Parse(System.DateTime.Now.ToString("MM"));
}
void OnGUI()
{
GUI.color = new Color(1f,1f,1f,0f);
float x = Screen.width*40/1179;
float y = Screen.height*152/664;
float w = Screen.width*463/1179;
float h = Screen.height*198/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GameType = 1;
Application.LoadLevel("preloader");
}
x = Screen.width*591/1179;
y = Screen.height*152/664;
w = Screen.width*463/1179;
h = Screen.height*198/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
	// With lic2 = 5, months 5 and 6 pass. With lic2 = 12, only December passes, because curmonth
	// never reaches 13.
	if (curmonth == Global.lic2 || (curmonth == Global.lic2+1)) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 2;
	Application.LoadLevel("preloader");
	} else if ((Global.MONEY-90)>=0) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 2;
	Global.MONEY-=90;
	// After paying, MONEY is raised back to GOLD if GOLD is larger. For example, GOLD 500 and
	// MONEY 500 paying 90 leaves MONEY 410, which is then reset to 500.
	if (Global.GOLD > Global.MONEY)
	Global.MONEY = Global.GOLD;
	// Storing the month lets further clicks this month and next month skip payment.
	Global.lic2 = curmonth;
	Application.LoadLevel("preloader");
	} else {
	if (Global.SFX==0) { wrong.Play(); }
	}
}
x = Screen.width*40/1179;
y = Screen.height*385/664;
w = Screen.width*463/1179;
h = Screen.height*198/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
	if (curmonth == Global.lic3 || (curmonth == Global.lic3 + 1)) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 3;
	Application.LoadLevel("preloader");
	} else if ((Global.MONEY-490)>=0) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 3;
	Global.MONEY-=490;
	if (Global.GOLD > Global.MONEY)
	Global.MONEY = Global.GOLD;
	Global.lic3 = curmonth;
	Application.LoadLevel("preloader");
	} else {
	if (Global.SFX==0) { wrong.Play(); }
	}
}
x = Screen.width*591/1179;
y = Screen.height*385/664;
w = Screen.width*463/1179;
h = Screen.height*198/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
	if (curmonth == Global.lic4 || (curmonth == Global.lic4 + 1)) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 4;
	Application.LoadLevel("preloader");
	} else if ((Global.MONEY-990)>=0) {
	if (Global.SFX==0) { check.Play(); }
	Global.GameType = 4;
	Global.MONEY-=990;
	if (Global.GOLD > Global.MONEY)
	Global.MONEY = Global.GOLD;
	Global.lic4 = curmonth;
	Application.LoadLevel("preloader");
	} else {
	if (Global.SFX==0) { wrong.Play(); }
	}
}
x = Screen.width*975/1179;
y = Screen.height*582/664;
w = Screen.width*204/1179;
h = Screen.height*82/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("menu");
}
x = Screen.width*639/1179;
y = Screen.height*22/664;
w = Screen.width*93/1179;
h = Screen.height*94/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("menu");
}
x = Screen.width*1053/1179;
y = Screen.height*21/664;
w = Screen.width*93/1179;
h = Screen.height*93/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("help");

}
}
void Update()
{
if(Input.GetKeyDown(KeyCode.Escape)){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("menu");
}
// Each else binds to the inner language test; badges are enabled every frame while the license
// matches, and nothing here disables them.
if (curmonth == Global.lic4 || (curmonth == Global.lic4+1))
if (Global.LANGUAGE==2) 
GameObject.Find("a3e").guiTexture.enabled = true;
else
GameObject.Find("a3r").guiTexture.enabled = true;
if (curmonth == Global.lic3 || (curmonth == Global.lic3+1))
if (Global.LANGUAGE==2) 
GameObject.Find("a2e").guiTexture.enabled = true;
else
GameObject.Find("a2r").guiTexture.enabled = true;
if (curmonth == Global.lic2 || (curmonth == Global.lic2+1))
if (Global.LANGUAGE==2) 
GameObject.Find("a1e").guiTexture.enabled = true;
else
GameObject.Find("a1r").guiTexture.enabled = true;
GameObject.Find("money").guiText.text = Global.MONEY + "$";
GameObject.Find("money").guiText.fontSize = Screen.height/12;
}
}
