/*
 * Drives a diver through a scene in fixed steps, with shared game state kept in static Global
 * fields. Start must run first: it resets Global flags, caches scene objects, sets WaterLevel and
 * works out speed, harpoon range and air time from the equipment flags. Each FixedUpdate tracks
 * remaining air through UpTimeWater, emits bubbles, calls WhichButton for keyboard and touch input
 * and TimeCheck for the drowning warnings, and switches between surface and underwater rendering
 * as the diver crosses the water level. A shot sets shootingTimer above zero, and WhichButton then
 * calls SHOOTING every step until the arrow stops, after which AlignArrow puts it back on the gun.
 * Trigger callbacks pay for a speared enemy and set Global.isTerCol, which changes how movement
 * and surfacing behave.
 */
using UnityEngine;



public class Player : MonoBehaviour {
	
	
public AudioSource snd_underw1;
public AudioSource snd_underw2;
public AudioSource snd_shoot;
public Animator an;

	private GameObject ARROW;
	private GameObject diver;
	private GameObject Cylinder;
	private GameObject camera;
	private GameObject har;
	private Vector3 ARROW_DEFAULT_POSITION;
	private Vector3 LastPosition;
	
	/// <summary>
	/// Works as a flag: zero means ready to fire, and a shot sets it to shootLenght. SHOOTING adds
	/// to it and sets it back to 0 when the arrow stops, so any nonzero value means a shot is in
	/// flight.
	/// </summary>
	private float shootingTimer;
	private float turnx;
	private float turnz;
	
	private float LastTime;
	
	private int shootingStep;
	
	private string LastStep;
	
	private float speed = 0.7f;
	private float jumpSpeed = 8.0F;
    private float gravity = 20.0F;
	/// <summary>
	/// Greatest horizontal distance between diver and arrow before SHOOTING recalls the arrow.
	/// Start raises it to 200 with PGun and to 300 with AGun; AGun is checked second, so it wins
	/// when both are set.
	/// </summary>
	private float shootLenght = 150.0f;
	
	public static Vector3 ArrowPos;
	
	public static bool IS_SHUT = false;
	
	private bool GoBack;
	
	private float TerrY;
	/// <summary>
	/// Holds the harpoon's sideways offset in steps of 0.1. The Y and H keys keep it near
	/// -0.7..0.7, which bounds how far har can be shifted.
	/// </summary>
	private float tan = 0.6f;
	
	
	private float[] cord = new float[4];
	private float[] fire = new float[4];
	
	/// <summary>
	/// Counts the 10-second bubble intervals of the current dive; it is reset to 1 on every step
	/// above water.
	/// </summary>
	private int n;
	
	/// <summary>
	/// Absolute time at which air runs out. Each step above water moves it to Time.time +
	/// TimeWater; underwater it stays fixed, so UpTimeWater - Time.time is the air left.
	/// </summary>
	private float UpTimeWater;
	
	//text для дебага
	private GameObject text;
	private GameObject text2;
	
	private float vawe;
	
	double radius;
	
	/// <summary>
	/// x and delta hold the blink phase used by TimeCheck for the drowning warning images.
	/// </summary>
	private float x;
	private float delta;
	
	private CharacterController controller;
	
	private Vector3 forw = Vector3.zero;
	
	
	/// <summary>
	/// Button rectangles are scaled from a 1179x664 layout using integer math, so the values are
	/// truncated before they become floats. For example, with a width of 1000, ButX = 364000/1179 =
	/// 308.
	/// </summary>
	void OnGUI()
	{
		
		// Zero alpha makes the buttons invisible, so they work only as tap areas.
		GUI.color = new Color(1,1,1,0.0f);
		
		float ButX = Screen.width*364/1179;
		float ButY = Screen.height*110/664;
		float ButW = Screen.width*433/1179;
		float ButH = Screen.height*362/664;		
		// Only after drowning does a large central area lead back to the menu.
		if (Global.isDead) 
		{
       		if( GUI.Button( new Rect(ButX,ButY,ButW,ButH), "" ) )
       		{
				Application.LoadLevel("menu");
			}
		}
		
		// This top button is active in every state and returns to the menu.
		ButX = Screen.width * 280/1179;
		ButY = Screen.height * 14/664;
		ButW = Screen.width * 98/1179;
		ButH = Screen.height * 96/664;
		if( GUI.Button(new Rect(ButX, ButY, ButW, ButH), "") )
		{
			Application.LoadLevel("menu");
		}
		
		GUI.color = new Color(100,10,11,0.5f);
		// The air bar shows only underwater, with air left and the diver alive. Its thumb size is
		// the air left as a percent of TimeWater: 30 s left of 60 gives 50.
		if ((this.transform.position.y < Global.WaterLevel)&(UpTimeWater - Time.time > 0)&(!Global.isDead))
		{
			GUI.HorizontalScrollbar (new Rect(Screen.width * 0.4f, Screen.height * 0.03f, Screen.width * 0.3f, Screen.height * 0.1f), 0.0f, (UpTimeWater - Time.time)*100/Global.TimeWater, 0.0f, 100);
		}
	}
	
	/// <summary>
	/// UpTimeWater is taken from the base 60 s before equipment raises TimeWater. The raised budget
	/// applies the first time FixedUpdate sees the diver above water.
	/// </summary>
	void Start() 
	{
		
				
		Global.isDead = false;
		Global.isTerCol = false;
		
		GoogleAnalytics analytics = GoogleAnalytics.instance;		
		if (analytics)
		{
			analytics.LogScreen(Application.loadedLevelName);
		}
		
		
		Global.TimeWater = 60;
		UpTimeWater = Time.time + Global.TimeWater;
		
		Global.WaterLevel = GameObject.Find("water_bottom").transform.position.y - 2.28f;
		
		Global.KilledEnemy = "";
		Global.isEnemyCol = false;
	
		ARROW = GameObject.Find("arrow");
		diver = GameObject.Find("diver");
		camera = GameObject.Find("Main Camera");
		har = GameObject.Find("har");
	
		ARROW_DEFAULT_POSITION = ARROW.transform.position;
	
        controller = GetComponent<CharacterController>();
	
		Cylinder = GameObject.Find("harpoon1");
	
		// Air time: Mask alone gives 120, Suit gives 120 or 180 with Mask, and Equipment overrides
		// both with 1000. Speed goes from 0.7 up to 1.5 with Suit and Fins.
		if (Global.Mask == 1) { Global.TimeWater = 120; }
		
		if (Global.Suit == 1) 
		{ 
			speed = speed + 0.4f;
			Global.TimeWater = 120;
			if (Global.Mask == 1) { Global.TimeWater = 180; }
		}
		if (Global.Fins == 1) { speed = speed + 0.4f; }
		
		
		if (Global.PGun == 1) { shootLenght = 200.0f; }
		if (Global.AGun == 1) { shootLenght = 300.0f; }
		
		if (Global.Equipment == 1) { Global.TimeWater = 1000; }
		
		// A GunSpeed of zero is treated as unset and becomes 1.
		if (Global.GunSpeed == 0) { Global.GunSpeed = 1; }
		
	}
	
	void FixedUpdate() 
	{
		
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("menu");
		}
		
		if (transform.position.y > Global.WaterLevel)
		{
			UpTimeWater = Time.time + Global.TimeWater;
			n = 1;
			
			// Sounds play only when SFX is 0. Random.Range with ints excludes 500, so each clip
			// has a 1 in 500 chance per step.
			if (!snd_underw1.isPlaying && !snd_underw2.isPlaying && Global.SFX == 0)
			{
				int rand = Random.Range(0,500);
				if (rand == 499) { snd_underw1.Play(); }
				if (rand == 498) { snd_underw2.Play(); }
			}
		} else {
			
			// Going under water cuts both clips off at once.
			snd_underw1.Stop();
			snd_underw2.Stop();
			
		}
		// This only logs; the real drowning is handled by TimeCheck.
		if (Global.TimeWater < Time.time - UpTimeWater) { print("you're dead"); }
		// Fires in a 0.1 s window every 10 s of a dive; n starts at 1 on the surface and advances
		// in each window, so the first burst comes 10 s after submerging, the next at 20 s, and
		// so on.
		if ((UpTimeWater - Global.TimeWater +  10 * n< Time.time)&&(UpTimeWater - Global.TimeWater +  10 * n + 0.1f > Time.time))
		{	
			// Bubbles are emitted only when more than 5 units below the water level; n advances
			// either way, so shallow dives skip the burst for that interval only.
			if (diver.transform.position.y < Global.WaterLevel - 5) 
			{
				// Bubbles are skipped at the lowest graphics setting.
				if(Global.Graphics > 0) { GameObject.Find("Sphere").particleSystem.Emit(3); }
			}
			n++;
		}
		
		
		var Ground = GameObject.Find("ground");
				
		// Once ground drifts more than 7000 from the origin on x or z, both ground and ground2
		// return to x = z = 0 and keep their heights.
		if ((Ground.transform.position.x < -7000.0f)||(Ground.transform.position.x > 7000.0f)||(Ground.transform.position.z < -7000.0f)||(Ground.transform.position.z > 7000.0f))
		{
			Ground.transform.position = new Vector3
			(0.0f,
			Ground.transform.position.y,
			0.0f);
			
			GameObject.Find("ground2").transform.position = new Vector3
			(0.0f,
			GameObject.Find("ground2").transform.position.y,
			0.0f);
		}
		
				
		// After death, input and the air check stop, so the diver freezes while the money text
		// still updates.
		if (!Global.isDead)
		{
		WhichButton();
		
		TimeCheck();
		}
		
		var Text = GameObject.Find("money");
		// The font scales with screen height: a height of 720 gives size 48.
		Text.guiText.fontSize = Screen.height/15;
		
		Text.guiText.text = Global.MONEY + " $";
		
		
		if (Global.isTerCol) 
		{
			// When the diver is on terrain and more than 1 above the surface, it is set 1.82 above
			// the ground2 point below it. GetHeight leaves TerrY unchanged on a miss, so the last
			// height is reused.
			if (diver.transform.position.y > Global.WaterLevel+1.0f) {
				GetHeight(diver.transform.position.x, diver.transform.position.z);
				diver.transform.position = new Vector3(diver.transform.position.x, TerrY+1.82f, diver.transform.position.z);
				AlignArrow();
				}
		}
		
		// Fog, light and skybox off and on 
		
		if ((GameObject.Find("diver").transform.position.y < Global.WaterLevel + 0.5f)&&GameObject.Find("water_top").renderer.enabled)
		{
			
			// The renderer flags act as state, so each swap runs once per crossing. Going down
			// triggers within 0.5 above the level and going up triggers at the level itself, which
			// gives hysteresis.
			GameObject.Find("water_top").renderer.enabled = false;
			GameObject.Find("water_bottom").renderer.enabled = true;
			
			RenderSettings.fog = true;
			// The underwater skybox is a Material resource named after the level; the as-cast
			// yields null if none is found.
			Material mat = Resources.Load(Application.loadedLevelName, typeof(Material)) as Material;
			RenderSettings.skybox = mat;
			
			an = GameObject.Find("ground2").GetComponent<Animator>();
			an.StopPlayback();
			
			// Away from terrain, the diver is pushed 2 down on entering the water and 1.82 up on
			// leaving it.
			if (!Global.isTerCol) { transform.position -= new Vector3(0, 2, 0); }
		}
		if ((GameObject.Find("diver").transform.position.y > Global.WaterLevel)&&(GameObject.Find("water_bottom").renderer.enabled))
		{
			
			GameObject.Find("water_top").renderer.enabled = true;
			GameObject.Find("water_bottom").renderer.enabled = false;
			
			an = GameObject.Find("ground2").GetComponent<Animator>();
			an.StartPlayback();
			
			RenderSettings.fog = false;
						
			Material mat2 = Resources.Load("Sunny2 Skybox", typeof(Material)) as Material;
			RenderSettings.skybox = mat2;
			
			if (!Global.isTerCol) { transform.position += new Vector3(0, 1.82f, 0); }
		}
		
		 
	}
	
	/// <summary>
	/// Casts straight down from the diver. The hit only counts when the first collider hit is
	/// ground2, so anything in between leaves TerrY as it was.
	/// </summary>
	void GetHeight(float x, float z) {
		Ray ray = new Ray(diver.transform.position, Vector3.down);
			RaycastHit hit;
			if ( Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.name=="ground2")           {
               TerrY = hit.point.y;
			 }
	}
	
	
	/// <summary>
	/// Called every step while a shot is in flight. The arrow advances 3 units along its up axis
	/// until terrain is hit or it leaves the water, and then it is recalled.
	/// </summary>
	void SHOOTING()
	{
		shootingTimer += 0.02f;
		
		if (!Global.isEnemyCol) 
		{ 
			if ((Global.ArrTerCol == false)&&(ARROW.transform.position.y < Global.WaterLevel)){
				ARROW.transform.position += ARROW.transform.up * 3;
			} else {
				
				AlignArrow();
			
				Global.ArrTerCol = false;
				shootingTimer = 0;
				GameObject.Find("leska").renderer.enabled = false;
			}
		} else {
			print ("You have killed: "+Global.KilledEnemy);
			shootingTimer = 0;
		}
		
		// Horizontal distance only. For example, a diver at (0,0) and an arrow at (90,120) gives
		// 150, which is not over the base range, so the flight continues.
		radius = Mathf.Sqrt(Mathf.Abs((diver.transform.position.x - ARROW.transform.position.x)*(diver.transform.position.x - ARROW.transform.position.x))+ Mathf.Abs((diver.transform.position.z - ARROW.transform.position.z)*(diver.transform.position.z - ARROW.transform.position.z)));
		if (radius > shootLenght) 
		{
			shootingTimer = 0;
			
			AlignArrow();
		}
		
		
		
	}
	
	/// <summary>
	/// Only the last steps affect the arrow. It copies harpoon1's rotation with x offset by -268
	/// and moves to har's position.
	/// </summary>
	void AlignArrow() {
	
		double yaw = 1;
		
		double yaw2;
		
		double pitch2;
		
		float zaw2 = (0.0175f * diver.transform.eulerAngles.y);
				
		yaw2 = Mathf.Sin (zaw2) * yaw;
		
		yaw = Mathf.Cos(zaw2) * yaw;
		
		
		zaw2 = (0.0175f * camera.transform.eulerAngles.x);
		
		pitch2 = Mathf.Cos (zaw2) * 1.5f;
		
		ARROW.transform.eulerAngles = new Vector3(Cylinder.transform.eulerAngles.x - 268,Cylinder.transform.eulerAngles.y,Cylinder.transform.eulerAngles.z);
				
		// Cylinder briefly points at har and must go back to harpoon1, because the next call reads
		// its rotation.
		Cylinder = GameObject.Find("har");
		
		
		
		ARROW.transform.position = Cylinder.transform.position;
		
		Cylinder = GameObject.Find("harpoon1");
	}
	
	/// <summary>
	/// Handles keyboard and touch controls and then advances or resets the harpoon. The bool result
	/// is always false.
	/// </summary>
	bool WhichButton()
	{
		text = GameObject.Find("text");
		text2 = GameObject.Find("text2");
		
		// Heading in radians, using 0.0175 as an approximation of pi/180: 90 degrees gives 1.575.
		float zaw = (0.0175f * diver.transform.eulerAngles.y);
		
		if (Input.GetKey(KeyCode.A)) 
		{
			transform.eulerAngles = new Vector3
			(transform.eulerAngles.x,
			transform.eulerAngles.y-1,
			transform.eulerAngles.z);
		}
		if (Input.GetKey(KeyCode.D)) 
		{
			transform.eulerAngles = new Vector3
			(transform.eulerAngles.x,
			transform.eulerAngles.y+1,
			transform.eulerAngles.z);
		
		}
		
		// Away from terrain, height is capped at WaterLevel+1.82 so swimming cannot lift the diver
		// out. On terrain there is no cap, so the diver can climb.
		if (Input.GetKey(KeyCode.W))
		{
			
			forw = diver.transform.TransformDirection(Vector3.forward);
			
			if (!Global.isTerCol) 
			{
				controller.Move(forw*speed);
				if (diver.transform.position.y > Global.WaterLevel+1.82f) {diver.transform.position = new Vector3(diver.transform.position.x, Global.WaterLevel + 1.82f, diver.transform.position.z);}
			} else 
			{
				controller.Move(forw*speed);
			}
		
		}
		
		// Rises 0.5*speed per step (0.35 at base speed), plus another 0.4 when grounded.
		if (Input.GetKey(KeyCode.Space))
		{
				diver.transform.position += diver.transform.up * 0.5f * speed;
		}
		
		if (Input.GetKey(KeyCode.Space)&&controller.isGrounded)
		{
				diver.transform.position += diver.transform.up * 0.4f;
		}
		
		// Euler x is read as 0..360. F raises it until it passes 40, and R lowers it until it
		// falls below 300, which limits pitch to about -60..40. Roll is forced to 0.
		if (Input.GetKey(KeyCode.F))
		{
			
				if ((diver.transform.localEulerAngles.x < 40)||(diver.transform.localEulerAngles.x > 290))
				{
			
					diver.transform.localEulerAngles = new Vector3(
					diver.transform.localEulerAngles.x+1,
					diver.transform.localEulerAngles.y,
					0);
				
				}
			
		}
		if (Input.GetKey(KeyCode.R))
		{
			if ((diver.transform.localEulerAngles.x > 300)||(diver.transform.localEulerAngles.x < 50))
			{
			
				diver.transform.localEulerAngles = new Vector3(
				diver.transform.localEulerAngles.x-1,
				diver.transform.localEulerAngles.y,
				0);
				
			}
		}
		
		// har tilts about its local x axis one degree per step. The T and G limits differ slightly
		// (20/340 vs 22/342).
		if (Input.GetKey(KeyCode.T))
		{
			if ((har.transform.localEulerAngles.x < 20)||(har.transform.localEulerAngles.x > 340))
			{
		
				har.transform.Rotate(1,0,0);
			}
		}
		if (Input.GetKey(KeyCode.G))
		{
			if ((har.transform.localEulerAngles.x < 22)||(har.transform.localEulerAngles.x > 342))
			{		
				har.transform.Rotate(-1,0,0);
			}
		}

		// Shifts har 0.1 along (cos, 0, -sin) of the heading. At heading 0, Y moves it +0.1 in x
		// and H moves it -0.1.
		if (Input.GetKey(KeyCode.Y))
		{
			if (tan < 0.7f) { 
				tan += 0.1f;
			
				var yaw2 = (Mathf.Sin (zaw) * 0.1f);
				var yaw = (Mathf.Cos (zaw) * 0.1f);
		
				har.transform.position += new Vector3(yaw, 0, -yaw2);
			}
		}
		if (Input.GetKey(KeyCode.H))
		{
			if (tan > -0.7f)
			{
				tan -= 0.1f; 
			
				var yaw2 = (Mathf.Sin (zaw) * 0.1f);
				var yaw = (Mathf.Cos (zaw) * 0.1f);
		
				har.transform.position += new Vector3(-yaw, 0, yaw2);
			}
		}

		
		// Fires only when idle. Unlike the touch fire zone, this key is not blocked while an enemy
		// is speared.
		if ((shootingTimer == 0)&&(Input.GetKey(KeyCode.Z)))
		{
			if(Global.Graphics > 0) { GameObject.Find("har").particleSystem.Emit(5); }
			
			GameObject.Find("leska").renderer.enabled = true;
		
			if (!snd_shoot.isPlaying&&Global.SFX == 0) 
			{			
				snd_shoot.Play(); 
			}
		
			shootingTimer = shootLenght;
		
			GameObject.Find("har").animation.Play();
		}
		//MOBIL
		
		for (int i = 0; i < Input.touches.Length; i++) 
		{
		
			// Each touch is tested against every zone on its own, so several fingers can turn,
			// move and fire in one step. The fire zone on 1179x664 spans x 269..1033 and y 0..558
			// from the bottom-left; strict bounds ignore touches on the edges.
			fire[0] = Screen.width*269/1179;
			fire[1] = 0;
			fire[2] = Screen.width*764/1179;
			fire[3] = Screen.height*558/664;
			
			if (!Global.isEnemyCol&&shootingTimer == 0) 
			{
				if (Input.touches[i].position.x > fire[0]) 
				{	 
					if (Input.touches[i].position.x < (fire[0]+fire[2]))
					{			
						if (Input.touches[i].position.y > fire[1]) 
						{	 
							if (Input.touches[i].position.y < (fire[1]+fire[3])) 
							{			
			
								var ray = Camera.main.ScreenPointToRay(Input.touches[i].position);
								text.guiText.text = " o: " + ray.origin.ToString("G3") + " d: " + ray.direction.ToString("G3") + " ss: "+ Camera.main.ScreenToWorldPoint(new Vector3(100, 100,Camera.main.nearClipPlane+5.0f)).ToString("G3");
			
								// The sideways push shrinks linearly from 1.2 units at the zone's
								// left edge to 0 at 421/1179 of the width, and turns negative
								// beyond that. On a 1179-wide screen, yaw3 = 210.5 gives half, so
								// 0.6.
								var yaw3 = Input.touches[i].position.x - fire[0];
								var max_lenght = Screen.width*421/1179;
								
								var yaw2 = (Mathf.Sin (zaw) * 1.2f)*(1.0f - yaw3/max_lenght);
								var yaw = (Mathf.Cos (zaw) * 1.2f)*(1.0f - yaw3/max_lenght);
		
								ARROW.transform.position += new Vector3(-yaw, 0, yaw2);
								
								// The arrow is aimed at a point 10 units along the touch ray.
								GameObject.Find("target").transform.position = ray.GetPoint(10.0f);
								
								ARROW.transform.LookAt(GameObject.Find("target").transform);
								ARROW.transform.localEulerAngles -= new Vector3(270, 0, 0);
								
								if(Global.Graphics > 0) { GameObject.Find("har").particleSystem.Emit(5); }
			
								GameObject.Find("leska").renderer.enabled = true;
		
								if (!snd_shoot.isPlaying&&Global.SFX == 0) 
								{			
									snd_shoot.Play(); 
								}
		
								shootingTimer = shootLenght;
		
								GameObject.Find("har").animation.Play();
							}
						}
					}		
				}
			}
			
			//1
			cord[0] = 0;
			// Zones 1-5 mirror the keys: 1 is A, 2 is W, 3 is D, 4 is R and 5 is F. Zone 1 on
			// 1179x664 spans x 0..128 and y 154..278.
			cord[1] = Screen.height*154/664;
			cord[2] = Screen.width*128/1179;
			cord[3] = Screen.height*124/664;
			if (Input.touches[i].position.x > cord[0]) 
			{	 
				if (Input.touches[i].position.x < (cord[0]+cord[2]))
				{			
					if (Input.touches[i].position.y > cord[1]) 
					{	 
						if (Input.touches[i].position.y < (cord[1]+cord[3])) {
							transform.eulerAngles = new Vector3
							(transform.eulerAngles.x,
							transform.eulerAngles.y-1,
							transform.eulerAngles.z);
							text.guiText.text = "Left";
						}
					}
				}
			}
			
			//2
			cord[0] = Screen.width*70/1179;
			cord[1] = Screen.height*281/664;
			cord[2] = Screen.width*128/1179;
			cord[3] = Screen.height*124/664;
			if (Input.touches[i].position.x > cord[0]) 
			{	 
				if (Input.touches[i].position.x < (cord[0]+cord[2]))
				{			
					if (Input.touches[i].position.y > cord[1]) 
					{	 
						if (Input.touches[i].position.y < (cord[1]+cord[3])) {
							forw = diver.transform.TransformDirection(Vector3.forward);
			
							if (!Global.isTerCol) 
							{
								controller.Move(forw*speed);
								if (diver.transform.position.y > Global.WaterLevel+1.82f) {diver.transform.position = new Vector3(diver.transform.position.x, Global.WaterLevel + 1.82f, diver.transform.position.z);}
							} else 
							{
								controller.Move(forw*speed);
							}
						}
					}
				}
			}
			
			//3
			cord[0] = Screen.width*134/1179;
			cord[1] = Screen.height*154/664;
			cord[2] = Screen.width*125/1179;
			cord[3] = Screen.height*124/664;
			if (Input.touches[i].position.x > cord[0]) 
			{	 
				if (Input.touches[i].position.x < (cord[0]+cord[2]))
				{			
					if (Input.touches[i].position.y > cord[1]) 
					{	 
						if (Input.touches[i].position.y < (cord[1]+cord[3])) 
						{
							transform.eulerAngles = new Vector3
							(transform.eulerAngles.x,
							transform.eulerAngles.y+1,
							transform.eulerAngles.z);
							text.guiText.text = "Right";
						}
					}
				}
			}
			
			//4
			cord[0] = Screen.width*1035/1179;
			cord[1] = Screen.height*512/664;
			cord[2] = Screen.width*144/1179;
			cord[3] = Screen.height*152/664;
			if (Input.touches[i].position.x > cord[0]) 
			{	 
				if (Input.touches[i].position.x < (cord[0]+cord[2]))
				{			
					if (Input.touches[i].position.y > cord[1]) 
					{	 
						if (Input.touches[i].position.y < (cord[1]+cord[3])) 
						{
							if ((diver.transform.localEulerAngles.x > 300)||(diver.transform.localEulerAngles.x < 50))
							{	
								diver.transform.localEulerAngles = new Vector3(
								diver.transform.localEulerAngles.x-1,
								diver.transform.localEulerAngles.y,
								0);
								text.guiText.text = "up";
							}
						}
					}
				}
			}
			
			//5
			cord[0] = Screen.width*1035/1179;
			cord[1] = Screen.height*381/664;
			cord[2] = Screen.width*144/1179;
			cord[3] = Screen.height*131/664;
			if (Input.touches[i].position.x > cord[0]) 
			{	 
				if (Input.touches[i].position.x < (cord[0]+cord[2]))
				{			
					if (Input.touches[i].position.y > cord[1]) 
					{	 
						if (Input.touches[i].position.y < (cord[1]+cord[3])) 
						{
							if ((diver.transform.localEulerAngles.x < 40)||(diver.transform.localEulerAngles.x > 290))
							{
								diver.transform.localEulerAngles = new Vector3(
								diver.transform.localEulerAngles.x+1,
								diver.transform.localEulerAngles.y,
								0);
							text.guiText.text = "down";
							}
						}
					}
				}
			}
		}
		
		
		
		
		
		
		
		//	FIRE
		
		if (shootingTimer > 0) 
		{
			// While idle with no speared enemy, the arrow is put back on the gun each step so it
			// follows the aim.
			SHOOTING();
		} else
		{
			if (!Global.isEnemyCol)
			{
				AlignArrow();
				GameObject.Find("leska").renderer.enabled = false;
				
			}
		}
		
		// A speared enemy not collected within 15 s of KillTime is removed without payment.
		if ((Global.isEnemyCol)&&(Time.time > Global.KillTime + 15)) 
		{
			Destroy(GameObject.Find(Global.KilledEnemy));
			Global.KilledEnemy = "";
			Global.KilledEnemyCost = 0;
			
			Global.isEnemyCol = false;
			AlignArrow();
			
			GameObject.Find("leska").renderer.enabled = false;
		}
		
		if ((shootingTimer == 0)&&(Global.isEnemyCol))
		{
			shootingTimer = 0;
		}
		
		
		return false;
	}
	
	
	/// <summary>
	/// Pays KilledEnemyCost, cast to int, when the arrow or an object two parents below the speared
	/// enemy touches the diver; an empty KilledEnemy means nothing is speared. The catch covers
	/// colliders without a grandparent, which throw in the name check.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{	
		try
		{   
		if ((Global.KilledEnemy != "")&&((other.gameObject.name == "arrow")||(other.gameObject.transform.parent.gameObject.transform.parent.gameObject.name == Global.KilledEnemy)))
		{ 
			Global.MONEY += (int)Global.KilledEnemyCost;
			Destroy(GameObject.Find(Global.KilledEnemy));
			Global.KilledEnemy = "";
			Global.KilledEnemyCost = 0;
			
			Global.isEnemyCol = false;
			AlignArrow();
			
			GameObject.Find("leska").renderer.enabled = false;
		}
		}
		catch
		{
			
		}
		
		// Contact with ground2 counts as terrain only above WaterLevel-10. OnTriggerExit clears it
		// only below that depth, so with WaterLevel 0, leaving at -4 keeps isTerCol true.
		if (other.gameObject.name == "ground2")
		{ 
			if (diver.transform.position.y > Global.WaterLevel - 10) {Global.isTerCol = true; }
		}
		
		
	}
	
	void OnTriggerStay(Collider other)
	{	
		if (other.gameObject.name == "ground2")
		{ 
				if (diver.transform.position.y > Global.WaterLevel - 10) {Global.isTerCol = true; }
			}
	}
	
	void OnTriggerExit(Collider other)
	{	
		if (other.gameObject.name == "ground2")
		{ 
			if (diver.transform.position.y < Global.WaterLevel - 10) {Global.isTerCol = false; }
		}
	}
			
	/// <summary>
	/// Remaining air picks the warning: under 7 s death1 blinks, under 3 s death2 blinks, under 1 s
	/// death3 blinks with bubbles, and below 0 the diver drowns.
	/// </summary>
	void TimeCheck()
	{
		float delta2 = UpTimeWater - Time.time;
		
		
		
		
		if (transform.position.y < Global.WaterLevel) 
		{
			if (delta2 < 0)
			{
			
				DeathReset();
			
				GameObject.Find("death3").guiTexture.enabled = true;
			
				if(Global.SFX == 0) { snd_shoot.Play(5); }
			
			} else if (delta2 < 1) 
			{
			
				// Each band's blink starts only if a step lands in its first 0.1 s. In the 7 s
				// band, x = delta = 0.7: the image is on above 6.3 and off until 5.6, then x
				// becomes 2.1, giving on until 4.9, so it alternates every 0.7 s.
				if ((delta2 > 0.9f)) { x = 0.2f;  delta = 0.2f; }
			
				if (delta2 > 1 - x) 
				{					
					GameObject.Find("death3").guiTexture.enabled = true;
					GameObject.Find("Sphere").particleSystem.Emit(3);	
				} else
				{
					GameObject.Find("death3").guiTexture.enabled = false;
					if (delta2 < 1 - x - delta) { x = x + 2*delta; }
				}
			
			} else if (delta2 < 3) 
			{
			
				if (delta2 > 2.9f) 
				{
					x = 0.35f ;
					delta = 0.35f;
				}
			
				if (delta2 > 3 - x) 
				{
					GameObject.Find("death2").guiTexture.enabled = true;
				} else
				{
					GameObject.Find("death2").guiTexture.enabled = false;
					if (delta2 < 3 - x - delta) { x = x + 2*delta; }
				}
			
			
			} else if (delta2 < 7) 
			{
			
				if (delta2 > 6.9f) { x = 0.7f; delta = 0.7f; }
			
				if (delta2 > 7 - x) 
				{
					GameObject.Find("death1").guiTexture.enabled = true;
				} else
				{
					GameObject.Find("death1").guiTexture.enabled = false;
					if (delta2 < 7 - x - delta) { x = x + 2*delta; }
				}
			}
		
		
		} else {
			
			// All warnings are hidden above water.
			GameObject.Find("death1").guiTexture.enabled = false;
			GameObject.Find("death2").guiTexture.enabled = false;
			GameObject.Find("death3").guiTexture.enabled = false;
			
			
		}
		
	}
	
	
	/// <summary>
	/// Runs once, because isDead stops the calls to TimeCheck. Money becomes GOLD if that is
	/// positive and 0 otherwise, equipment flags are cleared and TimeWater returns to 60. isDead
	/// also enables the menu area in OnGUI.
	/// </summary>
	void DeathReset()
	{
		if (Global.LANGUAGE == 1)
		{
			GameObject.Find("drowned").guiTexture.enabled = true;
		} else
		{
			GameObject.Find("drowned_eng").guiTexture.enabled = true;
		}
		Global.MONEY = 0;
		if (Global.GOLD > Global.MONEY)	{ Global.MONEY = Global.GOLD;}
		
		Global.TimeWater = 60;
			
		Global.isDead = true;
		
		Global.lic2 = 100;
		Global.lic3 = 100;
		Global.lic4 = 100;
		
		
		Global.Mask = 0;
		
		Global.Suit = 0;
		
		Global.Fins = 0;
		
		Global.PGun = 0;
		
		Global.AGun = 0;
		
		Global.Equipment = 0;
		
	}
}
