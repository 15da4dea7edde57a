/*
 * Drives the diver from tilt, touch zones and the Z key, fires and flies the harpoon arrow, and
 * handles diving and surfacing. FixedUpdate tracks the air timer and the water transition and
 * calls WhichButton, which reads input and then either advances the arrow through SHOOTING or
 * keeps it snapped to the gun with AlignArrow. shootingTimer doubles as state: 0 means the arrow
 * is ready, and any other value means it is in flight. Kills pass through Global: ArrowCollision
 * records the enemy hit, SHOOTING stops the arrow there, and OnTriggerEnter removes that enemy on
 * contact and clears the flags.
 */
using UnityEngine;

public class player2 : MonoBehaviour 

{
	private GameObject ARROW; // стрела
	private GameObject diver; // гарпунщик
	private GameObject Cylinder; // корпус
	private GameObject camera; // камера
	private float speed = 1.0f;
	private float jumpSpeed = 8.0f;
	private float gravity = 20.0f;
	private float shootLenght = 50.0f; // длина выстрела
	public  static Vector3 ArrowPos;
	private Vector3 ARROW_DEFAULT_POSITION; // начальное положение стрелки
	private Vector3 LastPosition;
	private float shootingTimer; // таймер выстрела для анимации
	private float turnx, turnz; // повороты
	private float LastTime; // предыдущее время
	private int shootingStep; // определяет куда будем разворачивать стрелу - вниз или вверх
	private string LastStep; // предыдущий шаг
	private bool GoBack; // если идем назад
	private float UpTimeWater; // таймер для отсчета долбывания в воде
	private GameObject text; // помошь
	private GameObject text2; // Ошибка
	private CharacterController controller;

	Vector3 forw = Vector3.zero;

   /// <summary>
   /// Scratch rectangle [x, y, width, height] for the current touch zone, rebuilt for each touch
   /// from a 1179×664 reference layout.
   /// </summary>
   float[] cord = new float[4];
   /// <summary>
   /// Fire zone in the same layout, set once in Start.
   /// </summary>
   float[] fire = new float[4];
    
   public static bool IS_SHUT = false;
   float vawe = 0f;
   double radius=0f;
	
   void OnGUI() {

		GUI.color = new Color (1,1,1,0);
	}


	void  Start ()
	{
		// A zero dive time falls back to 30 seconds; UpTimeWater is the moment the air runs out.
		if (Global.TimeWater == 0) 
		{
			Global.TimeWater = 30f;
		}
		UpTimeWater = Time.time+Global.TimeWater;
        // Surface height used by every above/below-water test, 2.28 below the water_bottom object.
        Global.WaterLevel = GameObject.Find("water_bottom").transform.position.y - 2.28F;
        Global.KilledEnemy = string.Empty;
        Global.isEnemyCol = false;
        ARROW = GameObject.Find("arrow");
        diver = GameObject.Find("diver");
        camera = GameObject.Find("Main Camera");
        Cylinder = GameObject.Find("Cylinder");
        ARROW_DEFAULT_POSITION = ARROW.transform.position;
        controller = gameObject.GetComponent<CharacterController>();

        // Integer arithmetic scales the reference layout to the screen; on a 1920-wide screen the
        // zone starts at 269*1920/1179 = 438 pixels, and fire[1] = 0 puts its bottom on the screen
        // edge.
        fire[0] = 269 * Screen.width / 1179;
        fire[1] = 0;
        fire[2] = 773 * Screen.width / 1179;
        fire[3] = 501 * Screen.height/ 664;
	}

	
	void FixedUpdate ()
	{
		// Above the surface the air deadline keeps moving forward; below it the remaining seconds
		// are shown.
		if (transform.position.y > Global.WaterLevel) 
		{
			UpTimeWater = Time.time+Global.TimeWater;
		}
		if (transform.position.y < Global.WaterLevel) 
		{
		GameObject.Find("text").GetComponent<GUIText>().text="Left "+((-Time.time+UpTimeWater));
		}
		// Plane1 straying beyond ±1500 on x or z snaps both planes back to the origin.
		if (GameObject.Find("Plane1").transform.position.x > 1500f || GameObject.Find("Plane1").transform.position.z > 1500f || GameObject.Find("Plane1").transform.position.x < -1500f 
		    || GameObject.Find("Plane1").transform.position.z < -1500f)
		{
			GameObject.Find("Plane1").transform.position=new Vector3(0f,0f,0f);
			GameObject.Find("Plane2").transform.position=new Vector3(0f,0f,0f);
		}
		
		WhichButton ();
	
		
		// Each transition fires once per crossing because it also requires the other water
		// renderer to be the visible one. Diving moves the player 1.82 down and surfacing 1.82 up,
		// and the skybox is loaded from Resources. Exactly at WaterLevel neither branch runs.
		if (GameObject.Find ("diver").transform.position.y < Global.WaterLevel && GameObject.Find ("water_top").GetComponent<Renderer>().enabled == true) 
		{
			
			
			GameObject.Find ("water_top").GetComponent<Renderer>().enabled = false;
			GameObject.Find ("water_bottom").GetComponent<Renderer>().enabled = true;
			Material skybox;
			skybox=Resources.Load("Sunny1 Skybox", typeof(Material)) as Material;
			RenderSettings.skybox=skybox;

			transform.position = transform.position-new Vector3(0f, 1.82f, 0f);
		}
		if (GameObject.Find ("diver").transform.position.y > Global.WaterLevel && GameObject.Find ("water_bottom").GetComponent<Renderer>().enabled == true)
		{
			
			GameObject.Find ("water_top").GetComponent<Renderer>().enabled = true;
			GameObject.Find ("water_bottom").GetComponent<Renderer>().enabled = false;
			Material skybox;
			skybox=Resources.Load("Sunny2 Skybox", typeof(Material)) as Material;
			RenderSettings.skybox=skybox;
			
			transform.position = transform.position+new Vector3(0f, 1.82f, 0f);
		}
		

	}
	
	void SHOOTING ()
    {// стрельба
		// Any nonzero value keeps the shot running; the increment only keeps it away from 0.
		shootingTimer += 0.02f ;
		
		if (Global.isEnemyCol == false)		
		{
			
			if (Global.isTerCol == false)
			{
				// The arrow travels 3 units along its up axis per call.
				ARROW.transform.position += ARROW.transform.up * 3.0f;
			}
			else
			{ 
				// A terrain hit returns the arrow to the gun and readies the next shot.
				AlignArrow();
				Global.isTerCol=false;
				shootingTimer =0.0f;
				
			}
		}
		else
		{
			// On an enemy hit the arrow stops and stays there, since WhichButton realigns it only
			// while no hit is pending.
			print("You have killed: "+Global.KilledEnemy);
			shootingTimer =0.0f;
			
		}
		
		// Horizontal distance from diver to arrow; at 3 units per call it passes shootLenght 50
		// after about 17 calls, and the arrow resets.
		radius=Mathf.Sqrt(Mathf.Abs((diver.transform.position.x - ARROW.transform.position.x)*(diver.transform.position.x - ARROW.transform.position.x)) + Mathf.Abs((diver.transform.position.z - ARROW.transform.position.z)*(diver.transform.position.z - ARROW.transform.position.z)));
		
		if ( radius > shootLenght )
        {
			shootingTimer = 0.0f ;
            AlignArrow();
		}
		
	}

	
	void AlignArrow () // корректировать стрелу
    {
		double r = 0.6; 
		double x0, z0, y0;
		// 0.0175 converts degrees to radians; the sine and cosine place the arrow 0.6 ahead of the
		// Cylinder along the diver's heading, so a yaw of 90 gives x0 ≈ 0.6 and z0 ≈ 0.
		float ugol=0.0175F*diver.transform.eulerAngles.y;	
		x0 = Mathf.Sin(ugol)*r;
		z0 = Mathf.Cos(ugol)*r;
		// Lowers the arrow by 0.6 times the sine of the camera pitch so that it follows the view.
		ugol=0.0175F*camera.transform.eulerAngles.x;	
		y0 = Mathf.Sin(ugol)*0.6f;
		// Copying the Cylinder rotation discards any aim offset added when firing.
		ARROW.transform.eulerAngles = Cylinder.transform.eulerAngles;
		
		ARROW.transform.position = new Vector3 ( Cylinder.transform.position.x + (float) x0, Cylinder.transform.position.y - (float) y0 , Cylinder.transform.position.z + (float) z0);
		
		
	}
	
	/// <summary>
	/// Reads all input once per call and returns false in every case.
	/// </summary>
	bool WhichButton ()
    {
		
		text = GameObject.Find ("text");
		text2 = GameObject.Find ("text2");
		// Tilt beyond ±0.2 turns by 5 degrees per unit of tilt per call; 0.4 gives 2 degrees.
		if ( Input.acceleration.x > 0.2f )
            {
				transform.eulerAngles = new Vector3 ( transform.eulerAngles.x , transform.eulerAngles.y + Input.acceleration.x * 5 , transform.eulerAngles.z);
			}
		if  ( Input.acceleration.x < -0.2f)
		{
				if (Input.acceleration.x != 0)
				{
					transform.eulerAngles = new Vector3 ( transform.eulerAngles.x , transform.eulerAngles.y + Input.acceleration.x * 5 , transform.eulerAngles.z);
				}
				
		}

        // The Z key fires straight ahead, with no aim offset, when the arrow is ready.
        if (shootingTimer==0 && Input.GetKey(KeyCode.Z))
        {
            shootingTimer = shootLenght;
        }  

            // Each touch is tested against every zone, so several fingers act at the same time.
            for (int i = 0; i < Input.touchCount; i++)
            {


            // Left zone: turns left 1 degree per call while held.
            cord[0] = 0;
            cord[1] = Screen.height * 154 / 664;
            cord[2] = Screen.width * 128 / 1179;
            cord[3] = Screen.height * 124 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
                {
                    if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y <(cord[1] + cord[3]))                    
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - 1, transform.eulerAngles.z);
                    }
                 }


            cord[0] = Screen.width * 70 / 1179;
            cord[1] =  Screen.height * 281 / 664;
            cord[2] =  Screen.width * 128 / 1179;
            cord[3] = Screen.height * 124 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
            {
                if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y < (cord[1] + cord[3]))                   
                {
						// Moves the CharacterController along the diver's forward by speed, then
						// clamps the diver to at most 1.82 above the surface.
						forw= diver.transform.TransformDirection (Vector3.forward);
						controller.Move (forw* speed);
						if (diver.transform.position.y > Global.WaterLevel + 1.82f)
						{
							diver.transform.position = new Vector3(diver.transform.position.x,Global.WaterLevel + 1.82f, diver.transform.position.z);
						}
					
				}
            }




            // Zone beside it: turns right 1 degree per call.
            cord[0] = Screen.width * 134 / 1179;
            cord[1] =  Screen.height * 154 / 664;
            cord[2] =  Screen.width * 125 / 1179;
            cord[3] = Screen.height * 124 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
            {
                if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y < (cord[1] + cord[3]))
                {
						transform.eulerAngles = new Vector3 ( transform.eulerAngles.x , transform.eulerAngles.y + 1, transform.eulerAngles.z);
					}
					
			}





            // Upper right zone: raises the diver 0.5*speed along its up axis, plus 0.4 more when
            // the controller is grounded.
            cord[0] = Screen.width * 1054 / 1179;
            cord[1] =  Screen.height * 403 / 664;
            cord[2] =  Screen.width * 124 / 1179;
            cord[3] = Screen.height * 150 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
            {
                if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y < (cord[1] + cord[3]))                    
                {
                    diver.transform.position += diver.transform.up * 0.5f * speed ;
						if (controller.isGrounded == true)
						{
							diver.transform.position += diver.transform.up * 0.4f;
						}
					
					}
					
					
				}


				
           
           cord[0] = Screen.width * 1054 / 1179;
            cord[1] =  Screen.height * 271 / 664;
            cord[2] =  Screen.width * 124 / 1179;
            cord[3] = Screen.height * 133 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
            {
                if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y < (cord[1] + cord[3]))                    
                {
						// Local x angles wrap to 0..360, so this keeps decreasing until 300 (−60
						// degrees) and then stops; local z is forced to 0.
						if (diver.transform.localEulerAngles.x>300 || diver.transform.localEulerAngles.x < 50)
						{
							diver.transform.localEulerAngles = new Vector3(diver.transform.localEulerAngles.x-1, diver.transform.localEulerAngles.y, 0 ) ;
						}
					}
				}

				
		cord[0] = Screen.width * 1054 / 1179;
            cord[1] =  Screen.height * 133 / 664;
            cord[2] =  Screen.width * 124 / 1179;
            cord[3] = Screen.height * 133 / 664;
            if (Input.touches[i].position.x > cord[0] && Input.touches[i].position.x < (cord[0] + cord[2]))
            {
                if (Input.touches[i].position.y > cord[1] && Input.touches[i].position.y < (cord[1] + cord[3]))                   
                {
						// Opposite limit: x increases only while it is below 40 or above 290, so
						// it stops at 40.
						if (diver.transform.localEulerAngles.x<40 || diver.transform.localEulerAngles.x > 290)
						{
							diver.transform.localEulerAngles = new Vector3(diver.transform.localEulerAngles.x+1, diver.transform.localEulerAngles.y, 0 ) ;
										text.GetComponent<GUIText>().text="down";
						}
					}
				}

				// Aiming works only when the arrow is ready and no kill is pending.
				if (!Global.isEnemyCol && shootingTimer == 0)
				{



                    if (Input.touches[i].position.x > fire[0] && Input.touches[i].position.x < (fire[0] + fire[2]))
                    {
                        if (Input.touches[i].position.y > fire[1] && Input.touches[i].position.y < (fire[1] + fire[3]))                            
                        {
                            // Maps the touch to an aim offset within about ±30 degrees, scaled by
                            // the ico_float inset; with an inset width of 100 on a 1179-wide
                            // screen, x = 639.5 gives 539.5/1079 = 0.5 and an offset of 0.
                            float X_ugol=30F-60F*(Input.touches[i].position.x-GameObject.Find("ico_float").GetComponent<GUITexture>().pixelInset.width)/(Screen.width - GameObject.Find("ico_float").GetComponent<GUITexture>().pixelInset.width);
							float Z_ugol;
							Z_ugol = -30F+60F*(Input.touches[i].position.y-GameObject.Find("ico_float").GetComponent<GUITexture>().pixelInset.height)/(Screen.height-3F*GameObject.Find("ico_float").GetComponent<GUITexture>().pixelInset.height);
							// Added on top of the current arrow rotation; AlignArrow wipes it when
							// the shot ends.
							ARROW.transform.eulerAngles += new Vector3(Z_ugol, 0 , X_ugol);
							shootingTimer = shootLenght;
						}
					}
				}
			}
		
		// With no shot running, the arrow is re-snapped every call unless a hit is pending.
		if  (shootingTimer > 0.0f)
        {
			SHOOTING();
		}
		else
		{ if (Global.isEnemyCol == false )
			{ AlignArrow(); }
		}
		
		if(shootingTimer ==0 && Global.isEnemyCol == true)
		{ shootingTimer = 0.0f;}
			
		
		return false;		
	}
	void  OnTriggerEnter (Collider other) 
    {

        // Pickup applies only after ArrowCollision has recorded a kill.
        if (Global.KilledEnemy != string.Empty)
        {
            // The double parent lookup is made only when the collider has a grandparent.
            if (other.gameObject.name == "arrow" || (other.transform.parent != null && other.transform.parent.parent != null && other.gameObject.transform.parent.gameObject.transform.parent.gameObject.name == Global.KilledEnemy))
            {
                Destroy (GameObject.Find(Global.KilledEnemy));
                print("You've catch it");
                // Clearing the name lets ArrowCollision record the next hit and re-enables aiming.
                Global.KilledEnemy = string.Empty;
                Global.KilledEnemyCost = 0;
                Global.isEnemyCol = false;
                AlignArrow();
            }
		}

    }

}
