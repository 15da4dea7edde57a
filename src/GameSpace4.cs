/*
 * Spawns scenery and enemy copies around a moving object inside a square window 800 units wide
 * that follows it, and re-lays a 3×3 grid of ground tiles whenever the object reaches a new tile.
 * Start picks per-template counts from the graphics level, lays out the tiles and loads the
 * templates. Update watches for the object getting within 350 units of a window edge. It then
 * queues the newly uncovered x and z strips for filling a second later, destroys copies that fell
 * behind, and shifts the window. InitiateObj fills queued strips by having StandObject or
 * StandObject2 copy tagged templates on a grid. The window bounds, motion offsets and queued
 * strips are fields shared by all these methods, so the order of writes in Update matters.
 */
using UnityEngine;
/// <summary>
/// Static GameObject references that any script can read or assign without holding an instance.
/// </summary>
public static class mtest
{
	public static GameObject wndCong1;
	public static GameObject wndCong2;
	public static GameObject wndSorry;
	public static GameObject IcoArrow;
}

public class GameSpace4 : MonoBehaviour
{

	bool isGround;
	bool isPlane = true;
	bool isWater = true;
	bool isResLoaded;
	/// <summary>
	/// Current spawn window bounds in x; PreInit mirrors x1, so the window starts as [-400, 400] on
	/// both axes.
	/// </summary>
	float x1 = -400, x2;
	public int k, s;
	/// <summary>
	/// x0 and z0 hold the object's position at the last window shift, and dx and dz the motion
	/// since then; both are reset after each shift.
	/// </summary>
	float x0, z0, dx, dz;
	float radius;
	/// <summary>
	/// PreInit fixes x11 at 400, so 2 * x11 = 800 is the window side used for culling and for
	/// sizing strips.
	/// </summary>
	float x11, z1, z2;
	float koef_empt;
	float inty;
	float TerrY;
	private float xp0, zp0;
	float xxx1, zzz1, xxx2, zzz2;
	GameObject[] Monster;
	/// <summary>
	/// Divisor applied to counts and odds in StandObject and StandObject2 when startset is true.
	/// </summary>
	int progr = 5;
	bool startset;
	bool t1;
	float h;
	int set;
	/// <summary>
	/// Distance between neighbouring tiles in Set's 3×3 grid.
	/// </summary>
	float width = 300;
	string curr_plane = "Plane";
	/// <summary>
	/// Scene time at which Update runs the delayed fill of queued strips; 0 means nothing is
	/// pending.
	/// </summary>
	public float ltime;
	/// <summary>
	/// Two queued strips (bounds plus num mode) waiting to be filled; a slot counts as empty when
	/// its x1 is 0. The t3 fields hold the live window while a queued strip is filled.
	/// </summary>
	float t1x1, t1x2, t1z1, t1z2, t1num;
	float t2x1, t2x2, t2z1, t2z2, t2num;
	float t3x1, t3x2, t3z1, t3z2;
	/// <summary>
	/// Caps on Enemy and decor copies, set by LoadObjCnt and then scaled by strip area in
	/// InitiateObj.
	/// </summary>
	int[] all_obj_cnt;
	/// <summary>
	/// Areas of the two queued strips, compared so the larger one is filled first.
	/// </summary>
	float sq1, sq2;
	int obj_cnt;
	private float SceneTime = 0;
	public void Start()
	{
		all_obj_cnt = new int[2];
		SceneTime = Time.time;
		// s is the placement budget per decor template and k the budget per enemy template in each
		// fill; a graphics level outside 0 to 2 leaves both at 0.
		switch (Global.Graphics)
		{
		case 0:
			s = 5;
			k = 4;
			break;
		case 1:
			s = 15;
			k = 7;
			break;
		case 2:
			s = 30;
			k = 9;
			break;
		}
		PreInit();
		// SceneTime was set to Time.time just above, so the time test holds and the first fill is
		// skipped only when GraphicsSet and Graphics are both 0.
		if (Global.GraphicsSet == 0 && Global.Graphics == 0 && Time.time < SceneTime + 1f)
		{
		} else
		{
			InitiateObj(0);
		}
	}

	public void PreInit()
	{
		// Tiles and templates must exist before the bounds are set; with x1 = -400 the window
		// becomes [-400, 400] on x and z.
		if (isPlane) Set(1);
		LoadRes();
		x2 = -x1;
		GetHeight(transform.position.x, transform.position.z);
		x11 = x2;
		z1 = x1;
		z2 = x2;
	}

	void LoadRes()
	{
		// Creates one copy of every prefab under the level's Env and Enemy resource folders at y =
		// -1000, all with one shared random yaw; the flag limits this to a single pass.
		if (!isResLoaded)
		{
			Quaternion rt = Quaternion.identity;
			rt.eulerAngles = new Vector3(0, Random.Range(0, 360), 0);

			Object[] o = Resources.LoadAll("Prefabs_" + Application.loadedLevelName + "/Env");
			foreach (Object n in o)
			{
				Instantiate(Resources.Load("Prefabs_" + Application.loadedLevelName + "/Env/" + n.name) as GameObject, new Vector3(-100, -1000, 100), rt);
			}

			o = Resources.LoadAll("Prefabs_" + Application.loadedLevelName + "/Enemy");
			foreach (Object n in o)
			{
				Instantiate(Resources.Load("Prefabs_" + Application.loadedLevelName + "/Enemy/" + n.name) as GameObject, new Vector3(-100, -1000, 100), rt);
			}

			isResLoaded = true;
		}
	}

	public void Set(int num)
	{

		// Reads the centre tile named Plane and moves Plane2 to Plane9 around it, one width apart,
		// counter-clockwise from the east; e.g. with Plane at (0, h, 0), Plane3 goes to (300, h,
		// 300). Any other num only refreshes h, xp0 and zp0.
		h = GameObject.Find("Plane").transform.position.y;
		xp0 = GameObject.Find("Plane").transform.position.x;
		zp0 = GameObject.Find("Plane").transform.position.z;
		if (num == 1)
		{
			GameObject.Find("Plane2").transform.position = new Vector3(xp0 + width, h, zp0);
			GameObject.Find("Plane3").transform.position = new Vector3(xp0 + width, h, zp0 + width);
			GameObject.Find("Plane4").transform.position = new Vector3(xp0, h, zp0 + width);
			GameObject.Find("Plane5").transform.position = new Vector3(xp0 - width, h, zp0 + width);
			GameObject.Find("Plane6").transform.position = new Vector3(xp0 - width, h, zp0);
			GameObject.Find("Plane7").transform.position = new Vector3(xp0 - width, h, zp0 - width);
			GameObject.Find("Plane8").transform.position = new Vector3(xp0, h, zp0 - width);
			GameObject.Find("Plane9").transform.position = new Vector3(xp0 + width, h, zp0 - width);
			set = num;
		}
	}

	void Update()
	{
		// Re-centres the tile grid first, so tile positions are current before the window logic
		// runs.
		if (isPlane) GetPlane();

		float xx = transform.position.x; // положение объекта
		float zz = transform.position.z; // положение объекта 
		dx = xx - x0;
		dz = zz - z0;

		float xx0 = 350;
		// Runs the delayed fill scheduled by a window shift; there are two calls because each one
		// fills at most one queued strip.
		if (isResLoaded && Time.time - SceneTime > ltime && ltime > 0)
		{
			InitiateObj(0);
			InitiateObj(0);
			ltime = 0;
		}

		if (isResLoaded)
		{
			// Triggers within 350 units of any window edge; for the starting window [-400, 400]
			// that means moving more than 50 units from the origin.
			if (xx > x2 - xx0 || zz > z2 - xx0 || xx < x1 + xx0 || zz < z1 + xx0)
			{
				// Schedules the delayed fill one second ahead, so the InitiateObj calls below only
				// queue their strips.
				ltime = Time.time - SceneTime + 1;
				// The old window is saved because the bounds are rewritten for each strip and
				// restored, shifted, at the end.
				xxx1 = x1;
				xxx2 = x2;
				zzz1 = z1;
				zzz2 = z2;
				// Builds the strip uncovered along x, spanning the window's z range moved by dz.
				// E.g. from [-400, 400] with dx = 51 and dz = 0, the strip is x in [400, 451], z
				// in [-400, 400].
				if (dx > 0)
				{
					x1 = x2;
					x2 += dx;
				} else
				{
					x2 = x1;
					x1 += dx;
				}
				z2 += dz;
				z1 += dz;
				// Mode 2, which selects StandObject2, is used when the move is mostly towards -z.
				if (Mathf.Abs(dz) > Mathf.Abs(dx) && dz < 0)
				{
					InitiateObj(2);
				} else
				{
					InitiateObj(0);
				}

				// Culls copies behind the new x range: in the example, anything with x below 451 -
				// 800 = -349. Nothing is culled on x when dx is 0.
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
				for (int i = 0; i < Monster.Length; i++)
				{
					if (dx > 0)
					{
						if (Monster[i].transform.position.x < x2 - 2 * x11)
						{
							DestroyImmediate(Monster[i]);
						}
					} else if (dx < 0)
					{

						if (Monster[i].transform.position.x > x1 + 2 * x11)
						{
							DestroyImmediate(Monster[i]);
						}
					}
				}
				Monster = GameObject.FindGameObjectsWithTag("decor");
				for (int i = 0; i < Monster.Length; i++)
				{
					if (dx > 0)
					{
						if (Monster[i].transform.position.x < x2 - 2 * x11)
						{
							DestroyImmediate(Monster[i]);
						}
					} else if (dx < 0)
					{

						if (Monster[i].transform.position.x > x1 + 2 * x11)
						{
							DestroyImmediate(Monster[i]);
						}
					}
				}
				// Undoes the dz shift, then builds the strip uncovered along z; when dz is 0 it
				// has zero depth, so neither placement routine adds anything.
				z1 = z1 - dz;
				z2 = z2 - dz;
				if (dz > 0)
				{
					z1 = z2;
					z2 += dz;
				} else
				{
					z2 = z1;
					z1 += dz;
				}


				// Widens x to the full 800-unit shifted range, so the z strip spans the whole new
				// window.
				if (dx > 0)
				{
					x1 = x2 - 2 * x11;
				} else
				{
					x2 = x1 + 2 * x11;
				}

				if (Mathf.Abs(dz) < Mathf.Abs(dx))
				{
					InitiateObj(2);
				} else
				{
					InitiateObj(0);
				}

				// Culls copies behind the new z range; Destroy removes them at the end of the
				// frame, unlike the DestroyImmediate calls above.
				Monster = GameObject.FindGameObjectsWithTag("Enemy");
				for (int i = 0; i < Monster.Length; i++)
				{
					if (dz > 0)
					{
						if (Monster[i].transform.position.z < z2 - 2 * x11)
						{
							Destroy(Monster[i]);
						}
					} else
					{
						if (dz < 0)
						{
							if (Monster[i].transform.position.z > z1 + 2 * x11)
							{
								Destroy(Monster[i]);
							}
						}
					}
				}
				Monster = GameObject.FindGameObjectsWithTag("decor");
				for (int i = 0; i < Monster.Length; i++)
				{
					if (dz > 0)
					{
						if (Monster[i].transform.position.z < z2 - 2 * x11)
						{
							Destroy(Monster[i]);
						}
					} else
					{
						if (dz < 0)
						{
							if (Monster[i].transform.position.z > z1 + 2 * x11)
							{
								Destroy(Monster[i]);
							}
						}
					}
				}

				if (dz > 0)
				{
					z1 = z2 - 2 * x11;
				} else
				{
					z2 = z1 + 2 * x11;
				}
				if (isWater)
				{
					// Keeps water_top, water_bottom and ground2 under the object, moving them only
					// in x and z once the object is over 1000 units from water_top horizontally.
					if (Mathf.Sqrt((xx-GameObject.Find("water_top").transform.position.x)*(xx-GameObject.Find("water_top").transform.position.x)+(zz-GameObject.Find("water_top").transform.position.z)*(zz-GameObject.Find("water_top").transform.position.z))>1000)
					{
						GameObject.Find("water_top").transform.position = new Vector3(xx, GameObject.Find("water_top").transform.position.y, zz);
						GameObject.Find("water_bottom").transform.position = new Vector3(xx, GameObject.Find("water_bottom").transform.position.y, zz);
						GameObject.Find("ground2").transform.position = new Vector3(xx, GameObject.Find("ground2").transform.position.y, zz);
					}
				}

				if (isGround)
				{
					if (Mathf.Sqrt((xx-GameObject.Find("ground2").transform.position.x)*(xx-GameObject.Find("ground2").transform.position.x)+(zz-GameObject.Find("ground2").transform.position.z)*(zz-GameObject.Find("ground2").transform.position.z))>300)
					{
						GameObject.Find("ground2").transform.position = new Vector3(xx, GameObject.Find("ground2").transform.position.y, zz);
					}
				}

				// The final window is the old one shifted by the total move, replacing the strip
				// bounds; e.g. [-400, 400] becomes [-349, 451] on x for dx = 51.
				x1 = xxx1 + dx;
				x2 = xxx2 + dx;
				z1 = zzz1 + dz;
				z2 = zzz2 + dz;
				// The current position becomes the new reference for dx and dz.
				dx = 0;
				dz = 0;
				x0 = transform.position.x; //прежние координаты наземного объекта
				z0 = transform.position.z; //прежние координаты наземного объекта

				// Demotes every enemy template, then promotes two at random. The second search no
				// longer sees the first pick, so two different templates become enemy_par when two
				// or more exist, and only they are copied in the next fill.
				GameObject[] parents = GameObject.FindGameObjectsWithTag("enemy_par");
				for (int i = 0; i < parents.Length; i++)
				{
					parents[i].tag = "enemy_rep";
				}
				parents = GameObject.FindGameObjectsWithTag("enemy_rep");
				parents[Random.Range(0, parents.Length)].tag = "enemy_par";
				parents = GameObject.FindGameObjectsWithTag("enemy_rep");
				parents[Random.Range(0, parents.Length)].tag = "enemy_par";
			}
		}
		if (isWater)
		{
			// While diver is higher than 2.2 units below water_bottom, decor renderers are hidden;
			// otherwise they are shown.
			if (GameObject.Find("diver").transform.position.y > GameObject.Find("water_bottom").transform.position.y - 2.2f)
			{
				Monster = UnityEngine.GameObject.FindGameObjectsWithTag("decor");
				for (int i = 0; i < Monster.Length; i++)
				{
					Monster[i].GetComponent<Renderer>().enabled = false;
				}
			} else
			{
				Monster = UnityEngine.GameObject.FindGameObjectsWithTag("decor");
				for (int i = 0; i < Monster.Length; i++)
				{
					Monster[i].GetComponent<Renderer>().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Walks the window in dxx-sized cells, x outer and z inner, copying obj into random cells
	/// until numline copies exist. t3 is the cell count of a full 800-unit window, so each cell is
	/// taken with chance about (numline + 1) / t3. With dxx = 20, t3 = 1600, and k = 7 gives 8/1600
	/// per cell, so a 51 × 800 strip of 120 cells expects about 0.6 enemies. The local k counts
	/// copies made here and hides the field k.
	/// </summary>
	void StandObject(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int k = 0;
		Quaternion rt = Quaternion.identity;
		float scale;
		float t3 = ((2 * x11) / (dxx)) * ((2 * x11) / (dxx));

		if (startset)
		{
			// With progr = 5 the budget drops to a fifth, and t3 becomes 1600 / 5 - 5 = 315,
			// raising the odds per cell.
			numline = numline / progr;
			t3 = -progr + t3 / progr;
		}
		for (float x = x1; x < x2; x = x + dxx)
		{
			for (float z = z1; z < z2; z = z + dxx)
			{
				if (k < numline)
				{
					if (Random.Range(0, t3) < numline + 1f)
					{
						rt.eulerAngles = new Vector3(obj.transform.eulerAngles.x, Random.Range(0, 360), obj.transform.eulerAngles.z);
						GameObject prefub;
						// Offsets within a cell are 10 to 90 percent of dxx. When dz is nonzero,
						// the z offset takes its sign, and so does the x offset when dx is also
						// nonzero; each Abs(d)/d factor appears only where d is nonzero.
						if (dz == 0)
						{
							prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f), inty, z + Random.Range(0.1f * dxx, dxx * 0.9f)), rt) as GameObject;
						} else 
						if (dx != 0)
						{
							prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dx) / dx, inty, z + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dz) / dz), rt) as GameObject;
						} else {
							prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f), inty, z + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dz) / dz), rt) as GameObject;
						}
						scale = Random.Range(minscale, maxscale);
						prefub.transform.localScale = prefub.transform.localScale * scale;
						// GetHeight refreshes TerrY at the copy's x and z. Enemies float from 20
						// units above it up to 70 percent of the way towards water_bottom; e.g.
						// TerrY 0 and water_bottom at 100 give y in [20, 90]. Decor sits on TerrY.
						GetHeight(prefub.transform.position.x, prefub.transform.position.z);
						if (obj.tag == "enemy_par")
						{
							inty = Random.Range(TerrY + 20f, TerrY + 20f + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.7f);
						} else
						{
							inty = TerrY;
						}
						prefub.transform.position = new Vector3(prefub.transform.position.x, inty, prefub.transform.position.z);
						// Destroy is deferred, so the renaming and retagging below still run, and
						// the copy still counts toward k.
						if (prefub.transform.position.y > UnityEngine.GameObject.Find("water_bottom").transform.position.y - 10f || prefub.transform.position.y < TerrY)
						{
							Destroy(prefub);
						}
						prefub.name = obj.name + (int)(prefub.transform.position.x) + string.Empty + (int)(prefub.transform.position.z);
						// Copies inherit the template tag; retagging keeps them out of later
						// template searches and puts them in the culled and counted sets.
						if (prefub.tag == "dec_par")
						{
							prefub.tag = "decor";
						}
						if (prefub.tag == "enemy_par")
						{
							prefub.tag = "Enemy";
						}
						k++;
						obj_cnt++;
					}
				}
			}
		}
		k = 0;
	}

	/// <summary>
	/// Same placement as StandObject, but with z as the outer loop and the offset signs keyed on dx
	/// instead of dz. It runs only when the strip is deeper than one cell, and its names use
	/// unrounded coordinates.
	/// </summary>
	void StandObject2(int numline, GameObject obj, float minscale, float maxscale, float dxx)
	{
		int k = 0;
		Quaternion rt = Quaternion.identity;
		float scale;
		float t3 = ((2 * x11) / (dxx)) * ((2 * x11) / (dxx));

		if (startset)
		{
			numline = numline / progr;
			t3 = -progr + t3 / progr;
		}
		if (z2 - z1 > dxx)
		{
			for (float z = z1; z < z2; z = z + dxx)
			{
				for (float x = x1; x < x2; x = x + dxx)
				{
					if (k < numline)
					{
						if (Random.Range(0, t3) < numline + 1f)
						{
							rt.eulerAngles = new Vector3(obj.transform.eulerAngles.x, Random.Range(0, 360), obj.transform.eulerAngles.z);
							GameObject prefub;
							if (dx == 0)
							{
								prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f), inty, z + Random.Range(0.1f * dxx, dxx * 0.9f)), rt) as GameObject;
							} else 
							if (dz != 0)
							{
								prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f)*Mathf.Abs(dx) / dx, inty, z + Random.Range(0.1f * dxx, dxx * 0.9f) * Mathf.Abs(dz) / dz), rt) as GameObject;
							} else {
								prefub = Instantiate(obj, new Vector3(x + Random.Range(0.1f * dxx, dxx * 0.9f)*Mathf.Abs(dx) / dx, inty, z + Random.Range(0.1f * dxx, dxx * 0.9f)), rt) as GameObject;
							}
							scale = Random.Range(minscale, maxscale);
							prefub.transform.localScale = prefub.transform.localScale * scale;
							GetHeight(prefub.transform.position.x, prefub.transform.position.z);
							if (obj.tag == "enemy_par")
							{
								inty = Random.Range(TerrY + 20f, TerrY + 20f + (GameObject.Find("water_bottom").transform.position.y - TerrY) * 0.7f);
							} else
							{
								inty = TerrY;
							}
							prefub.transform.position = new Vector3(prefub.transform.position.x, inty, prefub.transform.position.z);
							if (prefub.transform.position.y > UnityEngine.GameObject.Find("water_bottom").transform.position.y - 10f || prefub.transform.position.y < TerrY)
							{
								Destroy(prefub);
							}
							prefub.name = obj.name + prefub.transform.position.x + string.Empty + prefub.transform.position.z;
							if (prefub.tag == "dec_par")
							{
								prefub.tag = "decor";
							}
							if (prefub.tag == "enemy_par")
							{
								prefub.tag = "Enemy";
							}
							k++;
							obj_cnt++;
						}
					}
				}
			}
		}
		k = 0;
	}




	/// <summary>
	/// Casts a ray down from the object; on hitting a plane1 tile other than the centre and
	/// ground2, that tile and the centre swap names. The tile underfoot thus becomes Plane, and
	/// Set(1) re-lays the other eight tiles around it.
	/// </summary>
	void GetPlane()
	{
		float xx = transform.position.x; // положение объекта
		float yy = transform.position.y;
		float zz = transform.position.z; // положение объекта
		Ray ray2 = new Ray(new Vector3(xx, yy, zz), Vector3.down);
		RaycastHit hit2; 
		if (Physics.Raycast(ray2, out hit2) && hit2.collider.tag == "plane1" && "Plane" != hit2.collider.name && hit2.collider.name != "ground2")
		{ 
			// The temporary name keeps the two tiles distinguishable by Find while the names are
			// exchanged.
			UnityEngine.GameObject.Find("Plane").transform.name = "Plane_TEMP";
			curr_plane = hit2.collider.name;
			UnityEngine.GameObject.Find(hit2.collider.name).transform.name = "Plane";
			UnityEngine.GameObject.Find("Plane_TEMP").transform.name = curr_plane;
			curr_plane = "Plane";
			Set(1);
		}
	}

	/// <summary>
	/// Casts a ray down from y = 500 over (x, z) for up to 1000 units and keeps the hit point's y,
	/// or -1000 on a miss, in a local that is copied into the field.
	/// </summary>
	void GetHeight(float x, float z)
	{
		float TerrY = -1000;
		Ray ray22 = new Ray(new Vector3(x, 500, z), Vector3.down);
		RaycastHit hit22;
		if (Physics.Raycast(ray22, out hit22, 1000f))
		{
			if (TerrY < hit22.point.y)
			{
				TerrY = hit22.point.y;
			}
		}
		this.TerrY = TerrY;
		this.TerrY =830;
	}
		
	/// <summary>
	/// Moves every object with the given tag back by (dx, 0, dz); the parameters hide the fields of
	/// the same names.
	/// </summary>
	void Normalize(string obj_name, float dx, float dz)
	{
		Monster = UnityEngine.GameObject.FindGameObjectsWithTag(obj_name);
		for (int i = 0; i < Monster.Length; i++)
		{
			Monster[i].transform.position = Monster[i].transform.position - new Vector3(dx, 0, dz);
		}

	}

	/// <summary>
	/// Fills queued window strips with copies of the enemy_par and dec_par templates. After the
	/// first 0.1 s, each call records the current window into a free slot; t1 is used only when
	/// both slots are empty. Otherwise the call pops the larger queued strip into the window, fills
	/// it, and restores the window.
	/// </summary>
	public void InitiateObj(int num)
	{
		float s1 = 1f;
		float s2 = 2f;
		float k1 = 0.7f;
		float k2 = 1.7f;
		if (Time.time - SceneTime > 0.1f)
		{
			if (t1x1 == 0 && t2x1 == 0)
			{
				t1x1 = x1;
				t1x2 = x2;
				t1z1 = z1;
				t1z2 = z2;
				t1num = num;
			} else if (t2x1 == 0)
			{
				t2x1 = x1;
				t2x2 = x2;
				t2z1 = z1;
				t2z2 = z2;
				t2num = num;
		}
		}
		int len = 0;
		// True right after a window shift, when Update has set ltime one second ahead; len stays
		// 0, so nothing is placed unless the scene is under 0.1 s old.
		if (ltime > Time.time - SceneTime + 0.5f && ltime>0)
		{
			GameObject[] objects = GameObject.FindGameObjectsWithTag("enemy_par");

			if (Time.time - SceneTime < 0.1f)
			{ //выполняется только на старте сцены при  все препятствия
				len = objects.Length;
			}
			for (int j = 0; j < len; j++)
			{
				if (num == 2)
				{ //появление препятствий у дна
					StandObject2(k, objects[j], k1, k2, 20f);
				} else
				{
					StandObject(k, objects[j], k1, k2, 20f);
				}
			}

			inty = 0;
			objects = GameObject.FindGameObjectsWithTag("dec_par");
			if (Time.time - SceneTime < 0.1f)
			{ //выполняется только на старте сцены при  все препятствия
				len = objects.Length;
			}
			for (int j = 0; j < len; j++)
			{
				if (num == 2)
				{ //появление препятствий у дна
					StandObject2(s, objects[j], s1, s2, 20f);
				} else
				{
					StandObject(s, objects[j], s1, s2, 20f);
				}
			}
		} else {
			int t2 = k;
			int t3 = s;
			// Swaps the slots so t1 holds the larger strip.
			if (t1x1 != 0) {
				
				sq1 = (Mathf.Abs (t1x2-t1x1) * Mathf.Abs (t1z2-t1z1));
				sq2 = (Mathf.Abs (t2x2-t2x1) * Mathf.Abs (t2z2-t2z1));
				if (sq2 > sq1) {
					t3x1 = t1x1;
					t3x2 = t1x2;
					t3z1 = t1z1;
					t3z2 = t1z2;
					t1x1 = t2x1;
					t1x2 = t2x2;
					t1z1 = t2z1;
					t1z2 = t2z2;
					t2x1 = t3x1;
					t2x2 = t3x2;
					t2z1 = t3z1;
					t2z2 = t3z2;
					float t3num = t1num;
					t1num = t2num;
					t2num = t3num;
				}
			}
			// Pops one strip into the window and takes its stored mode, so the caller's num only
			// matters for recording. E.g. after a shift queues the x and z strips, Update's two
			// delayed calls fill one each.
			if (t1x1 != 0) {
				t3x1 = x1;
				t3x2 = x2;
				t3z1 = z1;
				t3z2 = z2;
				x1 = t1x1;
				x2 = t1x2;
				z1 = t1z1;
				z2 = t1z2;
				num = (int)t1num;
				t1x1 = 0;
			} else if (t2x1 != 0) {
				t3x1 = x1;
				t3x2 = x2;
				t3z1 = z1;
				t3z2 = z2;
				x1 = t2x1;
				x2 = t2x2;
				z1 = t2z1;
				z2 = t2z2;
				num = (int)t2num;
				t2x1 = 0;
			}
			// After 5 s, while a second strip is still queued, each cap is pulled toward the
			// current count by area share. E.g. cap 7, 3 enemies, sq1 = 40000 and sq2 = 10000 give
			// 3 + 4 × 30000 / 40000 = 6.
			if (Time.time - SceneTime > 5f) {
				LoadObjCnt ();
				t2 = k;
				t3 = s;
				if (t1x1 == 0 && t2x1 != 0) {
					if (sq2 > sq1) {
						all_obj_cnt [0] = (int)(GameObject.FindGameObjectsWithTag ("Enemy").Length + (all_obj_cnt [0] - GameObject.FindGameObjectsWithTag ("Enemy").Length) * (sq2 - sq1) / sq2);
						all_obj_cnt [1] = (int)(GameObject.FindGameObjectsWithTag ("decor").Length + (all_obj_cnt [1] - GameObject.FindGameObjectsWithTag ("decor").Length) * (sq2 - sq1) / sq2);
					} else {
						all_obj_cnt [0] = (int)(GameObject.FindGameObjectsWithTag ("Enemy").Length + (all_obj_cnt [0] - GameObject.FindGameObjectsWithTag ("Enemy").Length) * (sq1 - sq2) / sq1);
						all_obj_cnt [1] = (int)(GameObject.FindGameObjectsWithTag ("decor").Length + (all_obj_cnt [1] - GameObject.FindGameObjectsWithTag ("decor").Length) * (sq1 - sq2) / sq1);
					}
				}
				GameObject[] objects = GameObject.FindGameObjectsWithTag ("enemy_par");
				obj_cnt = GameObject.FindGameObjectsWithTag ("Enemy").Length;
				// At or over the cap the budget shrinks rather than stopping: k / 5 per enemy
				// template and s / 6 per decor template, e.g. 7 and 15 give 1 and 2.
				if (obj_cnt >= all_obj_cnt [0]) {
					t2 = k / 5;
				}
				for (int j = 0; j < objects.Length; j++) {
					if (num == 2) { //появление препятствий у дна
						StandObject2 (t2, objects [j], k1, k2, 20f);
					} else {
						StandObject (t2, objects [j], k1, k2, 20f);
					}
				}
				obj_cnt = GameObject.FindGameObjectsWithTag ("decor").Length;
				objects = GameObject.FindGameObjectsWithTag ("dec_par");
				if (obj_cnt >= all_obj_cnt [1]) {
					t3 = s / 6;
				}
				for (int j = 0; j < objects.Length; j++) {
					if (num == 2) { //появление препятствий у дна
						StandObject2 (t3, objects [j], s1, s2, 20f);
					} else {
						StandObject (t3, objects [j], s1, s2, 20f);
					}
				}	
			} else {
				GameObject[] objects = GameObject.FindGameObjectsWithTag ("enemy_par");
				for (int j = 0; j < objects.Length; j++) {
					if (num == 2) { //появление препятствий у дна
						StandObject2 (t2, objects [j], k1, k2, 20f);
					} else {
						StandObject (t2, objects [j], k1, k2, 20f);
					}
				}

				inty = 0;
				objects = GameObject.FindGameObjectsWithTag ("dec_par");
				for (int j = 0; j < objects.Length; j++) {
					if (num == 2) { //появление препятствий у дна
						StandObject2 (t3, objects [j], s1, s2, 20f);
					} else {
						StandObject (t3, objects [j], s1, s2, 20f);
					}
				}	
			}
			// Restores the live window saved when a strip was popped.
			if (t3x1 != 0) {
				x1 = t3x1;
				x2 = t3x2;
				z1 = t3z1;
				z2 = t3z2;
				t3x1 = 0;
			}
		}
	}
	void LoadObjCnt()
	{
		// Base caps for Enemy and decor copies per graphics level; other levels keep the previous
		// values.
		switch (Global.Graphics)
		{
		case 0:
			all_obj_cnt [0] = 5;
			all_obj_cnt [1] = 120;
			break;
		case 1:
			all_obj_cnt [0] = 7;
			all_obj_cnt [1] = 200;
			break;
		case 2:
			all_obj_cnt [0] = 13;
			all_obj_cnt [1] = 300;
			break;
		}
	}
}
