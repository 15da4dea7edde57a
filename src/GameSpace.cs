/*
 * Streams enemies and scenery around the player on an endless plane and keeps the world near the
 * origin. Start fills the 400-unit square −200..200 on both axes. In each Update, once this object
 * has moved more than x2/5 from the origin on either axis, Update spawns clones into the strip
 * just uncovered along x and then along z, destroys clones left behind, and shifts all tracked
 * objects back by that offset. StandObject and StandObject2 read the x1/x2/z1/z2 bounds and the
 * dx/dz offset that Update sets before calling them. Templates are found by name, cloned, and
 * never destroyed.
 */
using UnityEngine;


public class GameSpace : MonoBehaviour {

	private string[] enemys = {"Enemy5","Okunp", "Shukap", "Sudakp" };
	/// <summary>
	/// Spawn cap per call for each template, indexed like enemys; 0 means that template is never
	/// cloned. enemy_dxx holds the grid cell size for each.
	/// </summary>
	private int[] enemy_numline = {0, 10 , 10 , 10};
	private int[] enemy_dxx = {20, 20, 20, 20};
	private string[] obj_tags = {"plant1","plant2","plant3","plant4","stone1","stone2","stone3","stone4"};
	private int[] obj_numline = {10,10,10,10,10,10,10,10};
	private int[] obj_dxx = {20,20,20,20,20,20,20,20};
	
	private float x0, z0; // координаты последней проверки
	private float dx, dz; // расстояние до последней проверки
	/// <summary>
	/// x1..x2 and z1..z2 bound the area StandObject fills; Update narrows them to a strip before
	/// spawning and resets them to ±x11 afterwards.
	/// </summary>
	private float x1 = -200f;
	private float x2 = 200f;
	private float radius;
	/// <summary>
	/// Half-width of the managed window; clones more than 2*x11 behind the leading edge are
	/// destroyed.
	/// </summary>
	private float x11 = 200f;
	private float z1;
	private float z2;
	private float koef_empt; // Коэфицент пустоты , на сколько будет отодвинут элемент, если он не попал в обзор
	/// <summary>
	/// Spawn height; StandObject sets it for each enemy, and it is zeroed before decor so scenery
	/// stands at y 0.
	/// </summary>
	private float inty;
	private GameObject[] Monster;
	
	
	void  Start ()
	{
		x11 = x2;
		z1 = x1;
		z2 = x2;
		
		InitiateObj();
	}
	
	
	void  Update ()
	{
		float x = transform.position.x;
		float z = transform.position.z;
		// x0 and z0 are never assigned in this class, so dx and dz are this object's offset from
		// the origin; Normalize later moves the world back by that offset.
		dx = x - x0;
		dz = z - z0;
		// Work happens only when the offset passes x2/5 on either axis, which is 40 units while x2
		// is 200.
		if (x > x2/5f || z > x2/5f || x < -x2/5f || z < -x2/5f ) 
		{
			// Turns x1..x2 into the strip just uncovered in the direction of travel; with
			// koef_empt at 0 and dx = 50 the strip is 200..250. When dx is exactly 0 the else
			// branch gives a zero-width strip, so nothing is spawned.
			if (dx > 0f) {x1 = x2 + x2 * koef_empt;  x2 += dx  +  x2 * koef_empt;}
			else {x2 = x1 + x1 * koef_empt;  x1 += dx + x1 * koef_empt;}
			// z1 is shifted by dz during this x spawn and z2 after it; both shifts are undone
			// after the cleanup loops.
			z1 += dz;
			
			// Movement mostly backward along z uses the z-major StandObject2 for this strip; all
			// other movement uses StandObject.
			if ( Mathf.Abs(dz) > Mathf.Abs(dx) && dz < 0) {InitiateObj2();}
			else {InitiateObj();}
			
			z2 += dz;
			
			Monster = GameObject.FindGameObjectsWithTag ("Enemy");
			int i, j;
			bool in_list;
			// Destroys non-template enemies left more than 2*x11 behind the new edge; with x2 =
			// 250 and x11 = 200 after a forward move, those with x below −150 go. Nothing is
			// deleted when dx is 0.
			for (i = 0; i < Monster.Length; i++)
            {
                
						in_list = false;
						for ( j=0; j < enemys.Length ; j++)
						{if (Monster[i].name == enemys[j])
							{in_list = true;}
						}
						
						if (in_list == false && dx > 0f)
				{
						if (Monster[i].transform.position.x < x2 - 2f*x11)
						{ Destroy ( Monster[i]);}
				}
				
						if (in_list == false &&  dx < 0f)
				{
						if (Monster[i].transform.position.x > x1 + 2f*x11)
						{ Destroy ( Monster[i]);}
				}
				
			}
			
			// Same x cleanup for scenery tagged decor, sparing the templates named in obj_tags.
			Monster = GameObject.FindGameObjectsWithTag ("decor");
			for (i = 0; i < Monster.Length; i++)
			{
				
				in_list = false;
				for ( j=0; j < obj_tags.Length ; j++)
				{if (Monster[i].name == obj_tags[j])
					{in_list = true;}
				}
				
				
				if (in_list == false && dx > 0f)
				{
					if (Monster[i].transform.position.x < x2 - 2f*x11)
					{ Destroy ( Monster[i]);}
				}
				
				if (in_list == false &&  dx < 0f)
				{
					if (Monster[i].transform.position.x > x1 + 2f*x11)
					{ Destroy ( Monster[i]);}
				}
				
			}

			z2 -= dz;
			z1 -= dz;
			
			if (dz > 0f) {z1 = z2 + z2 * koef_empt;  z2 += dz  +  z2 * koef_empt;}
			else {z2 = z1 + z1 * koef_empt;  z1 += dz + z1 * koef_empt;}

			// Restores the full 2*x11 width ending at the leading edge, so the following z strip
			// spans the whole window.
			if (dx > 0f)
			{
				x2 = x2 - x2 * koef_empt;
				x1 = x2 - 2f*x11;
			}
			else
			{
				x1 = x1 - x1 * koef_empt;
				x2 = x1 + 2f*x11;
			}
			
			// The choice is the reverse of the x pass: StandObject2 is used when movement is
			// mostly along x.
			if (Mathf.Abs(dz) < Mathf.Abs(dx)) {InitiateObj2();}
			else {InitiateObj();}
			
			Monster = GameObject.FindGameObjectsWithTag ("Enemy");
			for (i = 0; i < Monster.Length; i++)
            {
                
				in_list = false;
				for ( j=0; j < enemys.Length ; j++)
				{if (Monster[i].name == enemys[j])
					{in_list = true;}
				}
				
				
				if (in_list == false && dz > 0f)
				{
						if (Monster[i].transform.position.z < z2 - 2f*x11)
						{ Destroy ( Monster[i]);}
				}
				
				if (in_list == false &&  dz < 0f)
				{
						if (Monster[i].transform.position.z > z1 + 2f*x11)
						{ Destroy ( Monster[i]);}
				}
				
			}
			
			Monster = GameObject.FindGameObjectsWithTag ("decor");
			for (i = 0; i < Monster.Length; i++)
			{
				
				in_list = false;
				for ( j=0; j < obj_tags.Length ; j++)
				{if (Monster[i].name == obj_tags[j])
					{in_list = true;}
				}
				
				
				if (in_list == false && dz > 0f)
				{
					if (Monster[i].transform.position.z < z2 - 2f*x11)
					{ Destroy ( Monster[i]);}
				}
				
				if (in_list == false &&  dz < 0f)
				{
					if (Monster[i].transform.position.z > z1 + 2f*x11)
					{ Destroy ( Monster[i]);}
				}
				
			}		    	
			
			if (dz > 0f) {z1 = z2 - 2f*x11;}
			else {z2 = z1 + 2f*x11;}

			// Shifts every tracked object, including the strips just spawned, back by the offset
			// so that play returns toward the origin.
			Normalize("Enemy", dx, dz);
			Normalize("diver", dx, dz);
			Normalize("arrow", dx, dz);
			Normalize("decor", dx, dz);
			Normalize("plane1", dx, dz);
												

	
            x1 = -x11;
            x2 = x11;
            z1 = -x11;
            z2 = x11;
			dx = 0f;
			dz = 0f;
			
			x = transform.position.x;
			z = transform.position.z;
		}
	}
	
	/// <summary>
	/// Scatters clones of obj over the x1..x2 by z1..z2 grid, cell size dxx, x-major, at most
	/// numline per call. koef is the number of cells in a full window, (2*x11/dxx)^2 = 400 for x11
	/// 200 and dxx 20, and a cell spawns when Random.Range(0, koef) &lt; numline+1, about 11/400 at
	/// startup.
	/// </summary>
	void  StandObject(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int kol = 0;	
		Quaternion quatern= Quaternion.identity;
		GameObject Item;
		float sz;
		float koef;

		koef = 2f * x11 / dxx;
		koef = koef *  koef;
		
		// After the first second the cap drops tenfold and koef shrinks: numline 10 becomes 1 and
		// koef 400 becomes 30, roughly a 2/30 chance per cell.
		if (Time.time > 1f)
		{
			numline = numline / 10;
			koef = -10f + koef / 10f;
		}

		
		if (x2 - x1 > dxx)
		{
			for (float xx = x1; xx < x2; xx += dxx)
			{
				for (float zz = z1; zz < z2; zz += dxx)
				{
					if(kol < numline && Random.Range(0f, koef) < numline + 1)
					{
						
						if (obj.tag == "Enemy")
						{
							// Enemies get a random height between 8 and 30% of the water_bottom
							// height; other objects keep the inty left by the caller.
							inty = Random.Range(8f,  GameObject.Find("water_bottom").transform.position.y * 0.3f);	
						}
		
						// Keeps the template's x and z tilt and picks a random integer yaw from 0
						// to 359.
						quatern.eulerAngles = new Vector3(obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
		
						
						// When moving, the jitter sign follows the direction of travel; only dz is
						// checked here, so a zero dx counts as positive.
						if (dz==0) 
						{Item = Instantiate (obj, new Vector3(xx+ Random.Range(0.1f* dxx,dxx*0.9f), inty, zz+Random.Range(0.1f *dxx, dxx*0.9f)), quatern) as GameObject;}
						else
							{Item = Instantiate (obj, new Vector3(xx+ Random.Range(0.1f* dxx,dxx*0.9f)*Mathf.Sign(dx), inty, zz+Random.Range(0.1f *dxx, dxx*0.9f)*Mathf.Abs(dz)/dz), quatern) as GameObject;
						
						}
						sz = Random.Range(minscale, maxscale);
						
						// Adds sz to each scale axis, so a unit-scale enemy template ends between
						// 1.5 and 3.
						Item.transform.localScale += new Vector3(sz, sz, sz);
						
						// Naming clones after the template plus truncated position keeps them
						// distinct from the template names that the cleanup loops spare.
						Item.name = obj.name+(int)Item.transform.position.x + "" + (int)Item.transform.position.z;
						
						kol ++;
					}
					
					
				}
				
			}
		}
		
		kol = 0;

	}
	
	/// <summary>
	/// Same placement as StandObject but iterating z-major, gated on the z span, and naming clones
	/// with untruncated coordinates.
	/// </summary>
	void  StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int kol = 0;	
		Quaternion quatern= Quaternion.identity;
		GameObject Item;
		float sz;
		float koef;
		
		koef = 2f * x11 / dxx;
		koef = koef *  koef;
		
		if (Time.time > 1f)
		{
			numline = numline / 10;
			koef = -10f + koef / 10f;
		}

		
		if (z2 - z1 > dxx)
		{
			for (float zz = z1; zz < z2; zz += dxx)
			{
				for (float xx = x1; xx < x2; xx += dxx)
				{
					if(kol < numline && Random.Range(0f, koef) < numline + 1)
					{
						
						if (obj.tag == "Enemy")
						{
							inty = Random.Range(8f,  GameObject.Find("water_bottom").transform.position.y * 0.3f);	
						}
						
						quatern.eulerAngles = new Vector3(obj.transform.eulerAngles.x,Random.Range(0,360),obj.transform.eulerAngles.z);
						
						
						// With no x movement the jitter is positive; otherwise x jitter takes the
						// sign of dx and z jitter the sign of dz, where Mathf.Sign returns 1 for
						// 0.
						if (dx==0) 
						{Item = Instantiate (obj, new Vector3(xx+ Random.Range(0.1f* dxx,dxx*0.9f), inty, zz+Random.Range(0.1f *dxx, dxx*0.9f)), quatern) as GameObject;}
						else
						{Item = Instantiate (obj, new Vector3(xx+ Random.Range(0.1f* dxx,dxx*0.9f)*Mathf.Abs(dx)/dx, inty, zz+Random.Range(0.1f *dxx, dxx*0.9f)*Mathf.Sign(dz)), quatern) as GameObject;
							
						}
						sz = Random.Range(minscale, maxscale);
						
						Item.transform.localScale += new Vector3(sz, sz, sz);
						
						Item.name = obj.name+ Item.transform.position.x + "" + Item.transform.position.z;

						kol ++;
					}
					
					
				}
				
			}
		}
		
		kol = 0;
		
	}
	
	/// <summary>
	/// Moves every object with the given tag by (−dx, 0, −dz), reusing the Monster field as
	/// scratch.
	/// </summary>
	void Normalize(string obj_name, float dx, float dz)
	{
		Monster = GameObject.FindGameObjectsWithTag (obj_name);
		for (int i = 0; i < Monster.Length; i++)
			{
				Monster[i].transform.position -= new Vector3 (dx, 0, dz);
			}
	}
	
	/// <summary>
	/// Spawns enemy templates, then decor templates, in the current bounds; each template must
	/// exist in the scene under its listed name, since StandObject reads its tag and transform.
	/// </summary>
	void InitiateObj()
	{
		for (int i = 0; i < enemys.Length; i++)
		{
			StandObject(enemy_numline[i], GameObject.Find(enemys[i]), 0.5f, 2f, enemy_dxx[i]);
		}
		
		inty = 0f;
		
		for ( int i = 0; i < obj_tags.Length; i ++ )
		{
			StandObject(obj_numline[i], GameObject.Find(obj_tags[i]), 0.5f, 5f, obj_dxx[i]);
		}
	}
	
	void InitiateObj2 ()
	{    
		for (int i = 0; i < enemys.Length; i++)
		{
			StandObject2(enemy_numline[i], GameObject.Find(enemys[i]), 0.5f, 2f, enemy_dxx[i]);
		}
		
		inty = 0f;
		
		for ( int i = 0; i < obj_tags.Length; i ++ )
		{
			StandObject2(obj_numline[i], GameObject.Find(obj_tags[i]), 0.5f, 5f, obj_dxx[i]);
		}
	}
}
