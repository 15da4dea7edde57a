/*
 * Language picker: two invisible buttons set Global.LANGUAGE to 2 or 1, play a click and load the
 * menu; Escape quits.
 */
using UnityEngine;

public class language : MonoBehaviour {
public AudioSource check;
void Start () {
}
void Update () {
if(Input.GetKeyDown(KeyCode.Escape))
Application.Quit();
GameObject.Find("money").guiText.fontSize = Screen.height/12;
GameObject.Find("money").guiText.text = Global.MONEY + "$";
}

void OnGUI()
{
GUI.color = new Color(0f,0f,0f,0f);
float x = Screen.width*362/1179;
float y = Screen.height*218/664;
float w = Screen.width*420/1179;
float h = Screen.height*135/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
Global.LANGUAGE = 2;
// The click plays here without the Global.SFX check.
check.Play();
Application.LoadLevel("menu");
}
x = Screen.width*362/1179;
y = Screen.height*383/664;
w = Screen.width*420/1179;
h = Screen.height*125/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
Global.LANGUAGE = 1;
check.Play();
Application.LoadLevel("menu");

}
}
}
