/*
 * Sells gold packs through Google Play billing. Six invisible buttons each start a purchase of a
 * fixed product id. A successful purchase is consumed straight away, and only the consume callback
 * adds the matching amount to Global.GOLD and lifts Global.MONEY to at least that. Start
 * subscribes the two billing handlers and OnDestroy removes them. Update refreshes the money
 * label, and Escape returns to the menu.
 */
using UnityEngine;

public class gold : MonoBehaviour {
/// <summary>
/// Scratch rectangle for the button being laid out, overwritten for every button on every OnGUI
/// pass; the last two buttons use x1 and y1 as width and height.
/// </summary>
private float x;
private float y;
private float w;
private float h;
private float x1;
private float y1;

public AudioSource check;
void Start () {
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
// These static events keep a reference to this component until OnDestroy removes it.
GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
if (Global.LANGUAGE == 2)
GameObject.Find("gold_eng").guiTexture.enabled = true;
}
void OnDestroy()
{
GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
}
void purchaseSucceededEvent( GooglePurchase purchase )
{   
// Gold is not granted here; consuming first lets the same product be bought again, and the grant
// waits for the consume callback.
GoogleIAB.consumeProduct( purchase.productId ) ;
} 
void consumePurchaseSucceededEvent( GooglePurchase purchase )
{ 
// The amount comes from the consumed product id, not from Global.GOLD_PURCHAISING. For example,
// with GOLD 0 and MONEY 200, "gold300" gives GOLD 300, which exceeds 200, so MONEY becomes 300.
int amount = goldForProduct(purchase.productId);
if (amount <= 0)
return;
Global.GOLD+=amount;
if (Global.GOLD > Global.MONEY)
Global.MONEY = Global.GOLD;
}
private static int goldForProduct(string productId)
{
switch (productId) {
case "gold100": return 100;
case "gold300": return 300;
case "gold1000": return 1000;
case "gold2000": return 2000;
case "gold5000": return 5000;
case "gold100000": return 100000;
// Unknown ids map to 0, which the caller ignores.
default: return 0;
}
}
void OnGUI()
{
// Alpha 0 hides the buttons, so they act as hit areas over separately drawn art.
GUI.color = new Color(1f,1f,1f,0f);
// Positions scale from a 1179x664 layout in integer math before the float store, so the result
// truncates: a width of 800 gives 800*39/1179 = 26.
x = Screen.width*39/1179;
y = Screen.height*133/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
	
// Sounds play only when Global.SFX is 0.
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 100;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold100");
}
x = Screen.width*605/1179;
y = Screen.height*133/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 300;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold300");
}
x = Screen.width*39/1179;
y = Screen.height*253/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 1000;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold1000");
}
x = Screen.width*605/1179;
y = Screen.height*253/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 2000;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold2000");
}
x = Screen.width*39/1179;
y = Screen.height*373/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 5000;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold5000");
}
x = Screen.width*605/1179;
y = Screen.height*373/664;
w = Screen.width*543/1179;
h = Screen.height*112/664;
if (GUI.Button(new Rect(x,y,w,h),"")){
if (Global.SFX==0) { check.Play(); }
Global.GOLD_PURCHAISING = 100000;
GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
GoogleIAB.purchaseProduct("gold100000");
}
x = Screen.width*975/1179;
y = Screen.height*582/664;
x1 = Screen.width*204/1179;
y1 = Screen.height*82/664;
if (GUI.Button(new Rect(x,y,x1,y1),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("menu");
}
x = Screen.width*1053/1179;
y = Screen.height*21/664;
x1 = Screen.width*93/1179;
y1 = Screen.height*94/664;
if (GUI.Button(new Rect(x,y,x1,y1),"")){
if (Global.SFX==0) { check.Play(); }
Application.LoadLevel("menu");
}

}
void Update () {
// The label font is one twelfth of the screen height.
GameObject.Find("money").guiText.fontSize = Screen.height/12;
GameObject.Find("money").guiText.text = Global.MONEY + "$";
if(Input.GetKeyDown(KeyCode.Escape))
Application.LoadLevel("menu");
}
}
