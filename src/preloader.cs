/*
 * Loads a game scene in the background, choosing it by Global.GameType, and shows the load
 * progress as a scrollbar until loading finishes. Start launches the LoadLevel coroutine, which
 * assigns async and waits on it. OnGUI reads async on every GUI pass while isLoading holds.
 */
using UnityEngine;
using System.Collections;

public class preloader : MonoBehaviour {
    //게임 씬 로딩까지 속도가 느리니까 preload 만들기
	//로딩바
    public AsyncOperation async;
    public bool isLoading;
    string k;
    float y1;
	
	// Use this for initialization
	void Start () {
        isLoading = true;
        // StartCoroutine runs LoadLevel immediately up to its first yield, so async is already
        // assigned by the first OnGUI.
        StartCoroutine("LoadLevel");
        if (Global.LANGUAGE == 2)
        {
            GameObject.Find("preload_eng").guiTexture.enabled = true;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnGUI() {
        //로딩
        if (isLoading)
        {
            float x = Screen.width * 256 / 1179;
            float y = Screen.height * 528 / 664;
            float w = Screen.width * 635 / 1179;
            float h = Screen.height * 64 / 664;
            // The thumb size is progress times 100 on a 0 to 100 track, so the thumb widens as the
            // scene loads.
            GUI.HorizontalScrollbar(new Rect(x, y, w, h), 0, async.progress * 100, 0, 100);
        }
    }

    IEnumerator LoadLevel()
    {
        if(Global.GameType==1)
            async = Application.LoadLevelAsync("1green");
		if(Global.GameType==2)
            async = Application.LoadLevelAsync("1lgreen");
		if(Global.GameType==3)
            async = Application.LoadLevelAsync("1blue");
		if(Global.GameType==4)
            async = Application.LoadLevelAsync("1dblue");
        
        while (!async.isDone)
        {
            yield return null;
        }
        isLoading = false;
        yield return async;
    }
}
