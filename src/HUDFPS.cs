using UnityEngine;

public class HUDFPS : MonoBehaviour {
	
	public float updateInterval = 0.5f;
	
	private float accum; // FPS accumulated over the interval
	private int frames; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private int lev = 1;
	private int cnt;
	private bool AdsDisabled;

    void Start()
    {

		// Disables itself without a GUIText, so Update can fetch one unchecked.
		if (!GetComponent<GUIText>())
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}

        timeleft = updateInterval;
		
	} 
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Scaled by timeScale, so a paused game averages 0. With 0.02 s frames each adds 50,
		// averaging 50 FPS.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;

            Global.FPS = fps;

			string format = System.String.Format("{0:F2} FPS",fps);
			if (fps < 10) {
				GetComponent<GUIText>().material.color = Color.red;
			} else if (fps < 30) {
				GetComponent<GUIText>().material.color = Color.yellow;
			} else {
				GetComponent<GUIText>().material.color = Color.green;
			}
			timeleft = updateInterval;
			// About 30 intervals fit a 15 s window at the default 0.5 s.
			if (fps < 25) {
				cnt++;
			}
			// Every 15 s of the scene, more than 10 slow intervals turns ads off, and fewer than 5
			// turns them on for players with no GOLD. Then the count restarts.
			if (Time.timeSinceLevelLoad > 15*lev) {
				if (Global.Ads == 1 && cnt > 10) {
					Global.Ads = 0;
					AdvertisementHandler.DisableAds();
				}
				if (cnt < 5 && Global.Ads == 0 && Global.GOLD == 0)
				{
					AdvertisementHandler.EnableAds();
					Global.Ads = 1;
				}
				cnt = 0;
				lev++;
			}

			GetComponent<GUIText>().text = format + " : " +cnt;
			accum = 0.0F;
			frames = 0;
		}
	}



}
