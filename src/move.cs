/*
 * Moves one creature per instance through its CharacterController. Each FixedUpdate, unless it is
 * marked killed, IsPlayerNear measures horizontal distance to "diver". The creature wanders at
 * walkspeed, flees at runspeed inside AlertDist, and stops fleeing only beyond FreeDist. Every 2
 * s, or 10 s when Global.FPS is below 10, downward raycasts keep it below "water_bottom" and above
 * the ground. DeepFind turns it toward lower ground. TerrY is shared state written by GetHeight
 * and read by its callers.
 */
using UnityEngine;

public class move : MonoBehaviour {

/// <summary>
/// The gap between 100 and 151 stops a diver hovering between the two distances from toggling
/// flight.
/// </summary>
public int AlertDist = 100;
public int FreeDist = 151;
float FishSpeed = 0.2f;
public float walkspeed = 0.2f;
public float runspeed = 1f;
public float fishcost = 1f;

float deltatime, turnTime,startmovetime,startturntime,sign;
GameObject diver;
Vector3 LastPosition;
public int isTurning;
public int isMonsterRun;
int rot;
double radius;
float TerrY;
float deeptime;
bool CollisionExit;
bool isKilled;
bool playernear;
bool isRunA;

void Start () {
diver = GameObject.Find("diver");
CalcRadius();
deltatime = 0.4f + 1f/Random.Range(1,5);
startmovetime = deltatime*2f + Time.time;
LastPosition = transform.position;
}
/// <summary>
/// Sets TerrY to the hit height on "ground2", or to 10000 for any other collider; a miss leaves
/// TerrY unchanged.
/// </summary>
void GetHeight(float x, float y,float z)
{
	Ray ray = new Ray(new Vector3(x,y,z), Vector3.down);
	RaycastHit hit;
	if (Physics.Raycast(ray, out hit)) {
		if (hit.collider != null && hit.collider.name == "ground2") 
		TerrY = hit.point.y; 
		else
		TerrY = 10000f;
	} 
}
void FixedUpdate () {
deltatime = 0.4f + 1f/Random.Range(1,5);
diver = GameObject.Find("diver");

LastPosition = transform.position;
if (Global.KilledEnemy==name)
{
// Only true is assigned here, so a killed creature stops reacting to the diver.
isKilled = true;
Global.KilledEnemyCost = fishcost;
isMonsterRun = 0;
}
if (!isKilled)
IsPlayerNear();

if (isTurning>0)
{
	// isTurning 1 turns +2° per step and other positive values turn -2°, until turnTime passes.
	if (isTurning==1)
	transform.localEulerAngles = new Vector3(0f,transform.localEulerAngles.y + 2f,0f);
	else
	transform.localEulerAngles = new Vector3(0f,transform.localEulerAngles.y - 2f,0f);
	if (turnTime < Time.time)
	{
	MonsterRun();
	isTurning = 0;
	isMonsterRun = 1;
	}
}
if (Time.time > deeptime)
{
GetHeight(transform.position.x,transform.position.y,transform.position.z);
if (name!="duck")
{
	// Acts only within 30 units below water_bottom. Where ground lies more than 40 below it, the
	// creature sinks 5% of its height above ground; 20 above ground gives 1 unit. Otherwise it
	// reorients and pauses wandering for 10 s.
	if (transform.position.y > GameObject.Find("water_bottom").transform.position.y - 30f)
	{
		if (transform.position.y < GameObject.Find("water_bottom").transform.position.y)
		{
			if (TerrY < GameObject.Find("water_bottom").transform.position.y)
			{
				if (GameObject.Find("water_bottom").transform.position.y > TerrY+40f) 
				transform.position -= new Vector3(0,0.05f*(transform.position.y - TerrY),0); 
				else
				{
				DeepFind();
				startmovetime = Time.time + 10f;
				isTurning = 0;
				}
			}
		}
	}
}
		// Keeps the creature at least 5 units above ground, where ground sits more than 20 below
		// water_bottom.
		if (transform.position.y < TerrY+5f)
		{
		if (TerrY+20f < GameObject.Find("water_bottom").transform.position.y)
		transform.position = new Vector3(transform.position.x,TerrY+5f,transform.position.z);
		}
if (Global.FPS<10f)
deeptime = Time.time+10f;
else
deeptime = Time.time+2f;
}

if (isMonsterRun==1)
{
MonsterRun();
}

}


/// <summary>
/// Samples 12 headings 30° apart, 20 units out; 0.0175 approximates degrees to radians. It faces
/// the lowest point below water_bottom, or heading 0 if none is lower than 1000. TerrY is left at
/// the last sample.
/// </summary>
void DeepFind() {
float distance = 20f;
float x,z,deg;
float mindeg = 0f;
float minh = 1000f;
for (deg=0;deg<360f;deg+=30f)
{
x = Mathf.Sin(0.0175f*deg)*distance+transform.position.x;
z = Mathf.Cos(0.0175f*deg)*distance+transform.position.z;
GetHeight(x,transform.position.y,z);
if (minh > TerrY)
{
if (TerrY < GameObject.Find("water_bottom").transform.position.y)
{
minh = TerrY;
mindeg = deg;
}
}
}
transform.eulerAngles = new Vector3(0f,mindeg,0f);
}

void IsPlayerNear()
{
float dotres=0f;
CalcRadius();
if (radius > AlertDist)
{
	if (isMonsterRun==0)
	{
	if (startmovetime > Time.time)
	{
	FishSpeed = walkspeed;
	MonsterRun();
	}
	else
	{
	if (startturntime < Time.time)
	{
	startturntime = deltatime + Time.time;
	// The integer Random.Range(-1,1) yields -1 or 0, mapped to a left or right turn of 2° per
	// step.
	sign = Random.Range(-1,1);
	if (sign<0f) sign = -1f;
	else sign = 1f;
	}
	}
	if (startturntime > Time.time) { transform.localEulerAngles = new Vector3(0f,transform.localEulerAngles.y+sign*2f,0f); MonsterRun(); }
	else
	{
	if (startmovetime < Time.time) startmovetime = deltatime*4f + Time.time;
	}
	}
}
if (radius < AlertDist && isMonsterRun == 0)
{
isMonsterRun = 1;
FishSpeed = runspeed;
MonsterRun();
// Plays the first child's second animation state once; any exception is swallowed.
if (!isRunA)
{
int i = 0;
try {
foreach (AnimationState state in transform.GetChild(0).animation) {
			if (i==1)
			transform.GetChild(0).animation.Play(state.clip.name);
			i++;
			}
} catch {}
isRunA = true;
}
playernear = true;
}
if (radius > FreeDist && isMonsterRun==1)
{
isMonsterRun = 0;
playernear = false;
}
}

/// <summary>
/// Moves FishSpeed units along forward per call, not scaled by time.
/// </summary>
void MonsterRun() {
Vector3 moveDirection = Vector3.zero;
CharacterController controller = GetComponent<CharacterController>();
moveDirection = transform.TransformDirection(Vector3.forward);
controller.Move(moveDirection * FishSpeed);	
		}
void MonsterDown() {
Vector3 moveDirection = Vector3.zero;
CharacterController controller = GetComponent<CharacterController>();
moveDirection = transform.TransformDirection(Vector3.down);
controller.Move(moveDirection * FishSpeed);	
}
void MonsterBack() {
Vector3 moveDirection = Vector3.zero;
CharacterController controller = GetComponent<CharacterController>();
moveDirection = transform.TransformDirection(Vector3.back);
controller.Move(moveDirection * FishSpeed);	
}

/// <summary>
/// Horizontal distance only; height is ignored.
/// </summary>
void CalcRadius()
{
float x = transform.position.x;
float x1 = diver.transform.position.x;
float z = transform.position.z;
float z1 = diver.transform.position.z;
radius = Mathf.Sqrt((x-x1)*(x-x1) + (z-z1)*(z-z1));
}
}
