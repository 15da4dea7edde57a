/*
 * Main menu. Invisible buttons open the map, shop, options or help scenes, or quit. Start shows
 * English art when LANGUAGE is 2, plays music when SFX is 0, and enables ads once when no gold is
 * held.
 */
using UnityEngine;

public class menu : MonoBehaviour {
public AudioSource check;
public AudioSource music;
void Start () {
if (Global.LANGUAGE == 2)
GameObject.Find("Menu_eng").guiTexture.enabled = true;
if (Global.SFX==0) { music.Play(); }
// Setting Ads to 1 stops later menu visits from calling EnableAds again.
if (Global.Ads==0 && Global.GOLD==0) { AdvertisementHandler.EnableAds(); Global.Ads=1; }
}
void OnGUI()
{
GUI.color = new Color(1f,1f,1f,0f);
float x = Screen.width*40/1179;
float y = Screen.height*143/664;
float w = Screen.width*250/1179;
float h = Screen.height*115/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("map");
}
// The shop button reuses x, w and h from the map button, moving only down.
y = Screen.height*296/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("shop");
}
x = Screen.width*40/1179;
y = Screen.height*466/664;
w = Screen.width*114/1179;
h = Screen.height*114/664;
// Escape also quits, checked inside OnGUI.
if (GUI.Button(new Rect(x,y,w,h),"") || (Input.GetKeyDown(KeyCode.Escape))){
if (Global.SFX==0) { check.Play(); }
Application.Quit();
}
// Options shares the quit button's y, w and h.
x = Screen.width*178/1179;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("options");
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
void Update () {
GameObject.Find("money").guiText.text = Global.MONEY + "$";
GameObject.Find("money").guiText.fontSize = Screen.height/12;
}
}
