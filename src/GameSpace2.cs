using UnityEngine;

public class GameSpace2 : MonoBehaviour
{
		/// <summary>
		/// Bounds of the current spawn window on x; Update narrows x1..x2 to the strip being
		/// filled, and the window is reset to plus or minus x11 once a pass finishes.
		/// </summary>
		private float x1 = -700;
		private float x2 = 700;
		private float x0;
		private float z0;
		private float dx;
		private float dz;
		private float radius;
		/// <summary>
		/// Half-width of the full window; Start sets it from x2, so it is 700 and the full width
		/// 2*x11 is 1400.
		/// </summary>
		private float x11;
		private float z1;
		private float z2;
	
		private float koef_empt;
	
		private float inty;
		/// <summary>
		/// Ground height from the latest GetHeight raycast; StandObject reads it right after each
		/// call.
		/// </summary>
		private float TerrY;
		private int[] enemy_numline = {20,20,10,10,10,10,10,10};
		private int[] enemy_dxx = {20,20,20,20,20,20,20,20};
		private int[] obj_numline = {50,50,50,50,50,10,10,10};
		private int[] obj_dxx = {20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,20};
		private GameObject [] Monster;
	
		void Start ()
		{
		// The result is not used here; it only fills TerrY before the first spawn pass.
		GetHeight(transform.position.x,transform.position.z);
		x11 = x2;
		z1 = x1;
		z2 = x2;

		// At higher Global.Graphics settings, more named scene objects are tagged dec_par, which
		// makes them templates that InitiateObj and InitiateObj2 clone as decor.
		if(Global.Graphics == 2) {
			if(Application.loadedLevelName == "1blue") {
					GameObject.Find("C01b").tag = "dec_par";GameObject.Find("C01m").tag = "dec_par";GameObject.Find("C01s").tag = "dec_par";
					GameObject.Find("C03b").tag = "dec_par";GameObject.Find("C03m").tag = "dec_par";GameObject.Find("C03s").tag = "dec_par";
					GameObject.Find("Rip").tag = "dec_par";GameObject.Find("SW02").tag = "dec_par";GameObject.Find("W04").tag = "dec_par";
			} 
			if(Application.loadedLevelName == "1green") {
					GameObject.Find("R4").tag = "dec_par";
					GameObject.Find("SW01").tag = "dec_par";GameObject.Find("SW02").tag = "dec_par";GameObject.Find("SW03").tag = "dec_par";GameObject.Find("SW088").tag = "dec_par";			
			}
			if(Application.loadedLevelName == "1lgreen") {
					GameObject.Find("C04b").tag = "dec_par";GameObject.Find("C04m").tag = "dec_par";GameObject.Find("C04s").tag = "dec_par";
					GameObject.Find("C05m").tag = "dec_par";GameObject.Find("C05s").tag = "dec_par";GameObject.Find("F1").tag = "dec_par";
					GameObject.Find("SW031").tag = "dec_par";GameObject.Find("SW041").tag = "dec_par";GameObject.Find("SW042").tag = "dec_par";GameObject.Find("SW043").tag = "dec_par";GameObject.Find("SW044").tag = "dec_par";GameObject.Find("SW045").tag = "dec_par";
					GameObject.Find("SW10").tag = "dec_par";			}
			if(Application.loadedLevelName == "1dblue") {
					GameObject.Find("C07B1").tag = "dec_par";GameObject.Find("C07m").tag = "dec_par";GameObject.Find("C07s").tag = "dec_par";
					GameObject.Find("F01").tag = "dec_par";GameObject.Find("F02").tag = "dec_par";			}
		}
		if(Global.Graphics == 1) {
			if(Application.loadedLevelName == "1blue") {
					GameObject.Find("Rip").tag = "dec_par";GameObject.Find("SW02").tag = "dec_par";GameObject.Find("W04").tag = "dec_par";
			} 
			if(Application.loadedLevelName == "1green") {
					GameObject.Find("SW01").tag = "dec_par";GameObject.Find("SW02").tag = "dec_par";			}
			if(Application.loadedLevelName == "1lgreen") {
					GameObject.Find("C04b").tag = "dec_par";
					GameObject.Find("C05m").tag = "dec_par";
					GameObject.Find("SW10").tag = "dec_par";			}
			if(Application.loadedLevelName == "1dblue") {
					GameObject.Find("C07B1").tag = "dec_par";GameObject.Find("C07m").tag = "dec_par";GameObject.Find("C07s").tag = "dec_par";}
		}
		InitiateObj();
		}

	
		// Update is called once per frame
		void Update ()
		{
				float x = transform.position.x;
				float z = transform.position.z;

				// x0 and z0 are never assigned in this file, so dx and dz are the object's current
				// x and z.
				dx = x - x0; 
				dz = z - z0; 

				// With x2 at x11 (700), this fires once the object is more than 140 units from the
				// origin on either axis; the block then fills new ground and shifts everything
				// back.
				if (x > x2 / 5 || z > x2 / 5 || x < -x2 / 5 || z < -x2 / 5) {
						
						// The x window becomes a strip beyond the old edge on the side of travel,
						// so only new ground is filled and not the whole window.
						if (dx > 0) {
			x1 = x2 + x2 * koef_empt;
			x2 = x2 + dx + x2 * koef_empt;
						} else {
			x2 = x1 + x1 * koef_empt;
			x1 = x1 + dx + x1 * koef_empt;
						}
						z1 = z1 + dz; 
		// z1 and z2 are moved by dz only around this spawn call, so the x strip is filled over the
		// z range the object is heading into.
		if (Mathf.Abs(dz) > Mathf.Abs(dx) && dz<0) {InitiateObj2();} else {InitiateObj();};
						z2 = z2 + dz; 

			// Any clone whose name matches a live enemy_par template is spared. Others behind the
			// travel direction, outside a full 2*x11 width from the new edge, are destroyed.
			Monster = GameObject.FindGameObjectsWithTag("Enemy");
			for (int i=0;i<Monster.Length;i++) 
			{
				bool isPar = false;
				GameObject[] Monster2 = GameObject.FindGameObjectsWithTag("enemy_par");
				for (int j=0;j<Monster2.Length;j++) 
				{

					if (Monster[i].name == Monster2[j].name) 
					{
						isPar = true;
					}
				}
				// The continue skips the reverse-direction check for an object already destroyed.
				if (!isPar && dx > 0) if (Monster[i].transform.position.x < x2-2*x11 ) 
					{Destroy (Monster[i]);continue;}
				if (!isPar && dx < 0) if (Monster[i].transform.position.x > x1+2*x11 ) Destroy (Monster[i]);
			}

			Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i=0;i<Monster.Length;i++) 
			{
					bool isPar = false;
				GameObject[] Monster2 = GameObject.FindGameObjectsWithTag("dec_par");
				for (int j=0;j<Monster2.Length;j++) 
				{
					if (Monster[i].name == Monster2[j].name) 
					{
							isPar = true;
					}
				}
					if (!isPar && dx > 0) if (Monster[i].transform.position.x < x2-2*x11 ) 
						{Destroy (Monster[i]);continue;}
					if (!isPar && dx < 0) if (Monster[i].transform.position.x > x1+2*x11 ) Destroy (Monster[i]);
			}

			// This undoes the temporary dz shift before the z strip is chosen, in the same way as
			// for x above.
			z2 = z2 - dz; 
			z1 = z1 - dz; 
			if (dz > 0) {
				z1 = z2 + z2 * koef_empt;
				z2 = z2 + dz + z2 * koef_empt;
			} else {
				z2 = z1 + z1 * koef_empt;
				z1 = z1 + dz + z1 * koef_empt;
			}

			// The x window goes back to full width 2*x11 on the side of travel, e.g. x2 = 850
			// gives x1 = 850 - 1400 = -550, so the z strip is filled across the whole width.
			if (dx > 0) {
				x2 = x2 - x2*koef_empt;
				x1 = x2 - 2*x11;
			} else {
				x1 = x1 - x1*koef_empt;
				x2 = x1 + 2*x11;
			}

		// StandObject2 walks z in the outer loop and checks z2 - z1 against the cell size, which
		// suits the narrow z strip this pass fills.
		if (Mathf.Abs(dz) < Mathf.Abs(dx)) {InitiateObj2();} else {InitiateObj();};

			// This repeats the x culling along z, using the z strip edges set above.
			Monster = GameObject.FindGameObjectsWithTag("Enemy");
			for (int i=0;i<Monster.Length;i++) 
			{
					bool isPar = false;
				GameObject[] Monster2 = GameObject.FindGameObjectsWithTag("enemy_par");
				for (int j=0;j<Monster2.Length;j++) 
				{
					if (Monster[i].name == Monster2[j].name) 
					{
							isPar = true;
					}
				}
					if (!isPar && dz > 0) if (Monster[i].transform.position.z < z2-2*x11 ) 
						{Destroy (Monster[i]);continue;}
					if (!isPar && dz < 0) if (Monster[i].transform.position.z > z1+2*x11 ) Destroy (Monster[i]);
			}

			Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i=0;i<Monster.Length;i++) 
			{
					bool isPar = false;
				GameObject[] Monster2 = GameObject.FindGameObjectsWithTag("dec_par");
				for (int j=0;j<Monster2.Length;j++) 
				{
					if (Monster[i].name == Monster2[j].name) 
					{
							isPar = true;
					}
				}
					if (!isPar && dz > 0) if (Monster[i].transform.position.z < z2-2*x11 ) 
						{Destroy (Monster[i]);continue;}
					if (!isPar && dz < 0) if (Monster[i].transform.position.z > z1+2*x11 ) Destroy (Monster[i]);
			}


			if (dz > 0) {
				z1 = z2 - 2*x11;
			} else {
				z2 = z1 + 2*x11;
			}	

			// Every object with these tags is moved back by (dx, dz), so the area stays near the
			// origin and the window can be reset to the origin below.
			Normalize("Enemy",dx,dz);

			Normalize("diver",dx,dz);
			Normalize("arrow",dx,dz);
			Normalize("decor",dx,dz);
			Normalize("plane1",dx,dz);

			// The bounds go back to a square of plus or minus x11, so the threshold check and the
			// culling work from the origin again.
			x1 = -x11;x2 = x11;z1 = -x11;z2 = x11;
			dx = 0;
			dz = 0;
			x = transform.position.x;
			z = transform.position.z;

			// Every enemy template is stood down, then one is picked at random, so the next pass
			// clones only that enemy type.
			GameObject[] views = GameObject.FindGameObjectsWithTag("enemy_par");
				for (int i=0;i<views.Length;i++) 
				{
					views [i].tag = "enemy_rep";
				}
				views = GameObject.FindGameObjectsWithTag("enemy_rep");
				views [Random.Range(0,views.Length)].tag = "enemy_par"; 
		}

	// Decor renderers are turned off while the diver is above a level 2.2 units below
	// water_bottom, and turned back on below it.
	if( GameObject.Find("diver").transform.position.y > GameObject.Find("water_bottom").transform.position.y - 2.2f)  {
		Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i=0;i<Monster.Length;i++) 
			{
				Monster[i].renderer.enabled = false;
			}
	}
	else
	{
		Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i=0;i<Monster.Length;i++) 
			{
				Monster[i].renderer.enabled = true;
			}
	}

		}



	void StandObject (int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int k = 0;
		Quaternion r;
		r = new Quaternion();
		GameObject stone;
		float w;
		// This is the number of grid cells in the full window, e.g. (1400 / 20)^2 = 4900. A cell
		// is used when Random.Range(0, dxxx) < numline + 1, so about numline + 1 objects are
		// spread over the window.
		float dxxx = 2*x11/dxx*(2*x11/dxx);
		// After the first second, both the cap and the cell count drop, e.g. numline 50 becomes 5
		// and dxxx becomes -10 + 490 = 480, so a cell is used with chance 6/480.
		if(Time.time > 1) {
				numline = numline/10;
				dxxx = -10 + dxxx/10;
			}
			// The window must be wider than one cell, or no pass is made.
			if(x2-x1>dxx) {
				for (float i = x1; i < x2; i+=dxx)
				{
					for (float j = z1; j < z2; j+=dxx)
					{

						// k counts every clone made, including ones destroyed below, so numline
						// caps instantiations per call.
						if (k < numline && Random.Range(0,dxxx)<(numline+1) ) {

							// Each clone first appears high at 2000, and then the raycast below
							// moves it to ground height.
							inty = 2000;
							r.eulerAngles = new Vector3 (obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
							if (dz == 0){
							stone = Instantiate (obj,new Vector3 (i+Random.Range(0.1f*dxx,dxx*0.9f), inty, j+Random.Range(0.1f*dxx,dxx*0.9f)), r) as GameObject;}
							else {
							// The offset is 10%–90% of a cell, pointing along the direction of
							// travel; Mathf.Sign gives 1 for a zero dx.
							stone = Instantiate (obj,new Vector3 (i+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Sign(dx), inty, j+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dz)/dz), r) as GameObject;}

							w = Random.Range (minscale, maxscale);
							stone.transform.localScale = stone.transform.localScale * w;
		
							// If the ray misses, TerrY keeps the value from the previous call.
							GetHeight(stone.transform.position.x,stone.transform.position.z);
							// Enemies float between the ground and halfway up to water_bottom;
							// decor sits on the ground.
							if(obj.tag == "enemy_par") {
								inty =  Random.Range(TerrY, TerrY + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.5f);
							} else {
								inty =  TerrY;
							}

							
							stone.transform.position = new Vector3 (stone.transform.position.x, inty, stone.transform.position.z);

							// A TerrY of 10000, set when the ray hits something other than
							// ground2, puts the clone above this limit, so it is removed. Destroy
							// takes effect at the end of the frame, so the lines below still run
							// on it.
							if(stone.transform.position.y  >  GameObject.Find("water_bottom").transform.position.y - 10 || stone.transform.position.y  <  TerrY) Destroy(stone);

							// Clones get a name with integer coordinates, so they never share a
							// name with their template, and the template check in Update does not
							// spare them.
							stone.name = obj.name + (int) stone.transform.position.x + "" + (int) stone.transform.position.z;  																						
							// The tag change stops clones from being taken as templates by later
							// passes.
							if(stone.tag == "dec_par") stone.tag = "decor"; 
							if(stone.tag == "enemy_par") stone.tag = "Enemy";	
													
							k ++;
						}	
					}
				}
			}
			k = 0;
		}


	void GetHeight(float x, float z)
	{
		RaycastHit tehit;
	  Ray ray = new Ray (new Vector3(x,1000,z), Vector3.down);
		if (Physics.Raycast (ray,out tehit)){ 
	  		    					 // TerrY is set to the hit point only when the collider is
	  		    					 // named ground2; any other hit gives 10000.
	  		    					 if (tehit.collider != null && tehit.collider.name == "ground2")
										 TerrY  = tehit.point.y;
										else TerrY = 10000;
							    } 
	}

void StandObject2 (int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int k = 0;
		Quaternion r;
		r = new Quaternion();
		GameObject stone;
		float w;
		float dxxx = 2*x11/dxx*(2*x11/dxx);
		if(Time.time > 1) {
				numline = numline/10;
				dxxx = -10 + dxxx/10;
			}
		
			if(z2-z1>dxx) {
				for (float j = z1; j < z2; j+=dxx)
				{
					for (float i = x1; i < x2; i+=dxx)
					{

						if (k < numline && Random.Range(0,dxxx)<(numline+1) ) {

							inty = 2000;
							r.eulerAngles = new Vector3 (obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
							// Here dx == 0 picks the unsigned branch; a zero dz in the signed
							// branch counts as positive.
							if (dx == 0){
							stone = Instantiate (obj,new Vector3 (i+Random.Range(0.1f*dxx,dxx*0.9f),inty, j+Random.Range(0.1f*dxx,dxx*0.9f)), r) as GameObject;}
							else {
							stone = Instantiate (obj,new Vector3 (i+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Abs(dx)/dx, inty, j+Random.Range(0.1f*dxx,dxx*0.9f)*Mathf.Sign(dz)), r) as GameObject;}

							w = Random.Range (minscale, maxscale);
							stone.transform.localScale = stone.transform.localScale * w;
		
							GetHeight(stone.transform.position.x,stone.transform.position.z);
							if(obj.tag == "enemy_par") {
								inty =  Random.Range(TerrY, TerrY + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.5f);
							} else {
								inty =  TerrY;
							}
							stone.transform.position = new Vector3 (stone.transform.position.x, inty, stone.transform.position.z);

							
							if(stone.transform.position.y  >  GameObject.Find("water_bottom").transform.position.y - 10 || stone.transform.position.y  <  TerrY) Destroy(stone);
							// Unlike StandObject, the name uses full float coordinates.
							stone.name = obj.name + stone.transform.position.x + "" + stone.transform.position.z;										
							if(stone.tag == "dec_par") stone.tag = "decor"; 
							if(stone.tag == "enemy_par") stone.tag = "Enemy";						
							k ++;
						}	
					}
				}
			}
			k = 0;
		}



	/// <summary>
	/// The parameters hide the fields of the same name, so the shift uses the values passed in.
	/// </summary>
	void Normalize(string obj_name, float dx, float dz)
	{
		Monster = GameObject.FindGameObjectsWithTag(obj_name);
			for (int i=0;i<Monster.Length;i++) 
			{
				Monster[i].transform.position = Monster[i].transform.position - new Vector3(dx,0,dz);
			}
	}


	void InitiateObj()
	{
		GameObject[] views = GameObject.FindGameObjectsWithTag("enemy_par");
		// Defaults per template: 15 enemies and 20 decor, raised to 20/30 at Graphics 1 and 30/50
		// at Graphics 2.
		int enemy_numline_start =  15;
		int obj_numline_start = 20;

		if(Global.Graphics == 1) {
			enemy_numline_start = 20;
			obj_numline_start = 30;
		}
		if(Global.Graphics == 2) {
			enemy_numline_start = 30;
			obj_numline_start = 50;
		}
		for (int i=0;i<views.Length;i++) 
		{
			// Enemies are held back for the first 5 seconds unless Graphics is 2; each template
			// gets its own call, so the counts apply per template.
			if(Time.time > 5 || Global.Graphics == 2)StandObject(enemy_numline_start,views [i], 0.8f, 1.5f, 20.0f);

		}
			inty = 0;
			GameObject[] views2 = GameObject.FindGameObjectsWithTag("dec_par");
			for (int i=0;i<views2.Length;i++) 
			{
				StandObject(obj_numline_start,views2 [i], 1f, 2f, 20.0f);
			}
	}

	void InitiateObj2()
	{
		GameObject[] views = GameObject.FindGameObjectsWithTag("enemy_par");
		int enemy_numline_start =  15;
		int obj_numline_start = 20;

		if(Global.Graphics == 1) {
			enemy_numline_start = 20;
			obj_numline_start = 30;
		}
		if(Global.Graphics == 2) {
			enemy_numline_start = 30;
			obj_numline_start = 50;
		}
		for (int i=0;i<views.Length;i++) 
		{
			// This uses the same counts and timing rules as InitiateObj, with z walked in the
			// outer loop.
			if(Time.time > 5 || Global.Graphics == 2)StandObject2(enemy_numline_start,views [i], 0.8f, 1.5f, 20.0f);

		}
			inty = 0;
			GameObject[] views2 = GameObject.FindGameObjectsWithTag("dec_par");
			for (int i=0;i<views2.Length;i++) 
			{
				StandObject2(obj_numline_start,views2 [i], 1f, 2f, 20.0f);
			}
	}

}
