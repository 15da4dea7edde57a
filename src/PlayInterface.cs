/*
 * Scales GUITexture icons from an 800-pixel-wide layout to the current screen width and positions
 * them by their scaled size. It also sends a resume notice to every GameObject. AlignIco stores
 * the scaled size in w and h, which IcoHookPos then reads, so AlignIco must run first for the same
 * icon.
 */
using UnityEngine;

public class PlayInterface : MonoBehaviour
{


	
		private float x;
		private float y;
		private float w;
		private float h;
		private float x1;
		private float y1;

		public double scale;
		int defaultS = 800;
		
		void Start ()
		{
		
			// The double cast avoids integer truncation; a width of 1024 gives 1.28.
			scale = (double)Screen.width /  defaultS; 
		
	
			

			SoundIsPlaying();

	

		
		}

		void Update ()
		{
		}
	
		void OnGUI ()
		{
		}


	
		void AlignIco (string IcoName)
		{
				w = GameObject.Find (IcoName).guiTexture.pixelInset.width;
				h = GameObject.Find (IcoName).guiTexture.pixelInset.height;

				w = (float)(scale * w);
				h = (float)(scale * h);

			GameObject.Find(IcoName).guiTexture.pixelInset = new Rect (GameObject.Find (IcoName).guiTexture.pixelInset.x,
			                                                                         GameObject.Find (IcoName).guiTexture.pixelInset.y,
			                                                                 w,
			                                                                 h);  
				
		}
	
		void IcoHookPos (string IcoName)
		{
		
				
			// Viewport coordinates: x = 1 - 2w/width, y = 1 - h/height. For a 100 by 80 icon on a
			// 1600 by 900 screen this gives 0.875 and about 0.911.
			GameObject.Find (IcoName).guiTexture.transform.position = new Vector3 ((float)(1d - 2d * w / Screen.width),
			                                                                    (float)(1d - (double)h / Screen.height),
			                                                                    GameObject.Find (IcoName).guiTexture.transform.position.z);
			                                                                                 
		
		}


		bool SoundIsPlaying ()
		{


				return false;


		}
	
		void OnResume ()
		{
		Object[] mygameobjects = GameObject.FindObjectsOfType (typeof(GameObject));
		foreach (GameObject go in mygameobjects)
				{
						// DontRequireReceiver lets objects without an OnResumeGame method pass
						// without error.
						go.SendMessage ("OnResumeGame", SendMessageOptions.DontRequireReceiver);
	}
}
	

}
