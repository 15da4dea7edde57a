/*
 * Keeps a square field of enemy and decor clones around the object this component is on. Start
 * fills a square of half-size x11 from template objects found by name. When the object moves far
 * enough from the origin, Update fills the newly uncovered strip along x, then along z, and
 * destroys clones left too far behind. It then shifts every tagged object back by the offset and
 * resets the bounds. StandObject and StandObject2 read the bounds x1, x2, z1, z2 and the offsets
 * dx, dz, so Update must set these before each InitiateObj or InitiateObj2 call.
 */
using UnityEngine;
public class GameSpace1 : MonoBehaviour {
	/// <summary>
	/// x0 and z0 stay zero, so dx and dz equal the current position; x11 becomes the half-size of
	/// the field; koef_empt is zero, so its terms in Update change nothing.
	/// </summary>
	private float x0, z0, dx, dz, x11, radius = 0f;
	private float x1 = -200f;
	private float x2 = 200f;
	private float z1, z2, koef_empt=0f, inty;
	private GameObject[] Monster;
	private string[] enemys = new string[]{"Enemy5","Okunp","Shukap","Sudakp"};
	/// <summary>
	/// Maximum clones placed per template per call; an entry of 0 places nothing, because
	/// numprint&lt;0 is never true.
	/// </summary>
	private int[] enemy_numline = new int[]{0,20,10,10};
	private int[] enemy_dxx = new int[]{20,20,20,20};
	private string[] obj_tags = new string[]{"plant1", "plant2", "plant3", "plant4", "stone1", "stone2", "stone3", "stone4"};
	private int[] obj_numline = new int[]{10,50,10,10,10,10,10,10};
	private int[] obj_dxx = new int[]{20,20,20,20,20,20,20,20};
	void Start () {
//		Находим конечные центры
		x11 = x2;
		z1 = x1;
		z2 = x2;
//		Генерируем объекты
		InitiateObj();
	}
	void Update () {
		float x = transform.position.x;
		float z = transform.position.z;
		dx = x - x0;
		dz = z - z0;
		// With x2 reset to x11 each time, this fires once the object is more than 40 units from
		// the origin on either axis.
		if (x > x2/5f || z > x2/5f || x < -x2/5f || z < -x2/5f) {
//			Стартовые центры
			if (dx>0f) {x1=x2+x2*koef_empt;x2=x2 + dx + x2*koef_empt;}
			else{x2=x1+x1*koef_empt;x1=x1+ dx + x1*koef_empt;}
			// z1 is shifted before the x strip is filled and z2 only afterwards, so that fill
			// spans z1+dz up to the old z2.
			z1 = z1+dz;
//			Генерация объектов на новом центре
			if (Mathf.Abs(dz) > Mathf.Abs(dx) && dz<0f) InitiateObj2();
			else InitiateObj();
			z2 = z2+dz;
//			Удаление вышедших объектов (для всего, кроме дерева)
			Monster = GameObject.FindGameObjectsWithTag("Enemy");
			// Templates keep their bare names, while clones get coordinates appended, so only
			// clones are destroyed.
			for (int i = 0; i < Monster.Length; i++) {
				bool b = false;
				for (int j = 0; j < enemys.Length; j++) 
				{if (Monster[i].name==enemys[j])b=true;}
				// Example: dx=50 gives x2=250, so enemy clones with x below 250-400=-150 are
				// destroyed.
				if (!b && dx>0f){if (Monster[i].transform.position.x < x2 - 2*x11)Destroy(Monster[i]);}
				if (!b && dx<0f){if (Monster[i].transform.position.x > x1 + 2*x11)Destroy(Monster[i]);}
			}
			Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i = 0; i < Monster.Length; i++) {
				bool b = false;
				for (int j = 0; j < obj_tags.Length; j++) 
				{if (Monster[i].name==obj_tags[j])b=true;}
				if (!b && dx>0f){if (Monster[i].transform.position.x < x2 - 2*x11)Destroy(Monster[i]);}
				if (!b && dx<0f){if (Monster[i].transform.position.x > x1 + 2*x11)Destroy(Monster[i]);}
			}
//			Стартовые центры
			z2=z2-dz;
			// Undoes the earlier z shift before computing the z strip; the x bounds below return
			// to the full 2*x11 width ending at the new edge.
			z1=z1-dz;
			if (dz>0f) {z1=z2+z2*koef_empt;z2=z2 + dz + z2*koef_empt;}
			else{z2=z1+z1*koef_empt;z1=z1+ dz + z1*koef_empt;}
			if (dx>0f) {x2=x2 - x2*koef_empt;x1 = x2 - 2f*x11;}
			else{x1 = x1-x1*koef_empt;x2 = x1 + 2f*x11;}
//			Генерация объектов на новом центре
			if (Mathf.Abs(dz) < Mathf.Abs(dx)) InitiateObj2();
			else InitiateObj();
//			Удаление вышедших объектов (для всего, кроме дерева)
			Monster = GameObject.FindGameObjectsWithTag("Enemy");
			for (int i = 0; i < Monster.Length; i++) {
				bool b = false;
				for (int j = 0; j < enemys.Length; j++) 
				{if (Monster[i].name==enemys[j])b=true;}
				if (!b && dz>0f){if (Monster[i].transform.position.z < z2 - 2*x11)Destroy(Monster[i]);}
				if (!b && dz<0f){if (Monster[i].transform.position.z > z1 + 2*x11)Destroy(Monster[i]);}
			}
			Monster = GameObject.FindGameObjectsWithTag("decor");
			for (int i = 0; i < Monster.Length; i++) {
				bool b = false;
				for (int j = 0; j < obj_tags.Length; j++) 
				{if (Monster[i].name==obj_tags[j])b=true;}
				if (!b && dz>0f){if (Monster[i].transform.position.z < z2 - 2*x11)Destroy(Monster[i]);}
				if (!b && dz<0f){if (Monster[i].transform.position.z > z1 + 2*x11)Destroy(Monster[i]);}
			}
//			Нормализация
			if (dz > 0f) z1 = z2 - 2f*x11;
			else z2 = z1 + 2f*x11;
//			Нормализация объектов и перепозиционирование их поверхности по превому (разрешение проблемы выезда объекта за границу)
			Normalize("Enemy",dx,dz);
			// Moves every object with these tags by (-dx,0,-dz), so the area around the object is
			// re-centred on the origin.
			Normalize("diver",dx,dz);
			Normalize("arrow",dx,dz);
			Normalize("decor",dx,dz);
//			Обнуление параметров
			x1 = -x11;x2 = x11;z1 = -x11;z2 = x11;dx = 0f;dz = 0f;
			x = transform.position.x;
			z = transform.position.z;
		}
	}
//	Функция генерации объектов
	void StandObject (int numline, GameObject obj, float minscale, float maxscale, float dxx) {
		int numprint = 0;
		Quaternion rot = Quaternion.identity;
		GameObject clone;
		float dscale;
		// Number of dxx cells in the square; with x11=200 and dxx=20 this is 400.
		float ran=(2f*x11/dxx)*(2f*x11/dxx);
		// After the first second, fewer clones are placed: numline 10 becomes 1, and ran becomes
		// -10+400/10=30.
		if (Time.time > 1f) {
			numline /= 10;
			ran = (-10) + ran/10;
		}
		// A strip no wider than one cell gets nothing, e.g. a 15-unit shift with dxx=20.
		if ((x2-x1) > dxx){		
			for (float m=x1;m<x2;m=m+dxx)
				for (float n=z1;n<z2;n=n+dxx){
					// Each cell passes with chance about (numline+1)/ran, e.g. 11/400 at start,
					// until numline clones are placed.
					if (numprint<numline && Random.Range (0, ran)<(numline+1)){
						if (obj.tag=="Enemy"){
							inty = Random.Range (8, GameObject.Find ("water_bottom").transform.position.y*0.3f);
						}
						rot.eulerAngles = new Vector3(obj.transform.eulerAngles.x, Random.Range (0, 360), obj.transform.eulerAngles.z);
						// When there is an offset, the in-cell jitter follows its signs, so clones
						// fall into the strip on the side being entered.
						if (dz==0)
							clone = Instantiate(obj,new Vector3(m + Random.Range (0.1f*dxx, dxx*0.9f), inty, n + Random.Range (0.1f*dxx, dxx*0.9f)), rot) as GameObject;
						else
							clone = Instantiate(obj,new Vector3(m+ Random.Range (0.1f*dxx, dxx*0.9f)*Mathf.Sign(dx), inty, n + Random.Range (0.1f*dxx, dxx*0.9f)*Mathf.Abs(dz)/dz), rot) as GameObject;
						dscale = Random.Range (minscale,maxscale);
						// Adds to the template's own scale rather than replacing it.
						clone.transform.localScale += new Vector3(dscale,dscale,dscale);
						// The height from inty is replaced by the terrain height under the clone.
						clone.transform.position = new Vector3 (clone.transform.position.x, Terrain.activeTerrain.SampleHeight (clone.transform.position), clone.transform.position.z);
						// The name carries the clone's integer x and z.
						clone.name = obj.name + (int)clone.transform.position.x + string.Empty + (int)clone.transform.position.z;
						numprint++;
					}}
		}
		numprint = 0;
	}
//	Функция генерации объектов при панораме поперек оси передвижения
	void StandObject2 (int numline, GameObject obj, float minscale, float maxscale, float dxx) {
		int numprint = 0;
		Quaternion rot = Quaternion.identity;
		GameObject clone;
		float dscale;
		float ran=(2f*x11/dxx)*(2f*x11/dxx);
		if (Time.time > 1f) {
			numline /= 10;
			ran = (-10) + ran/10;
		}
		// Same as StandObject, but z is the outer loop and the z span must exceed one cell.
		if ((z2-z1) > dxx){		
			for (float m=z1;m<z2;m=m+dxx)
				for (float n=x1;n<x2;n=n+dxx){
					if (numprint<numline && Random.Range (0, ran)<(numline+1)){
						if (obj.tag=="Enemy"){
							inty = Random.Range (8, GameObject.Find ("water_bottom").transform.position.y*0.3f);
						}
						rot.eulerAngles = new Vector3(obj.transform.eulerAngles.x, Random.Range (0, 360), obj.transform.eulerAngles.z);
						if (dx==0)
							clone = Instantiate(obj,new Vector3(n + Random.Range (0.1f*dxx, dxx*0.9f), inty, m + Random.Range (0.1f*dxx, dxx*0.9f)), rot) as GameObject;
						else
							clone = Instantiate(obj,new Vector3(n + Random.Range (0.1f*dxx, dxx*0.9f)*Mathf.Abs(dx)/dx, inty, m + Random.Range (0.1f*dxx, dxx*0.9f)*Mathf.Sign(dz)), rot) as GameObject;
						dscale = Random.Range (minscale,maxscale);
						clone.transform.localScale += new Vector3(dscale,dscale,dscale);
						clone.transform.position = new Vector3 (clone.transform.position.x, Terrain.activeTerrain.SampleHeight (clone.transform.position), clone.transform.position.z);
						// Unlike StandObject, the coordinates are appended without an integer
						// cast.
						clone.name = obj.name + clone.transform.position.x + string.Empty + clone.transform.position.z;
						numprint++;
					}}
		}
		numprint = 0;
	}
//	Функция нормализации объектов
	void Normalize (string obj_name, float dx, float dz) {
		// Reuses the Monster field as scratch storage.
		Monster = GameObject.FindGameObjectsWithTag(obj_name);
		for (int i=0; i < Monster.Length; i++) {
			Monster[i].transform.position -= new Vector3 (dx, 0f, dz);
		}
	}
	/// <summary>
	/// Enemies are placed with extra scale 0.5–2 and decor with 0.5–5.
	/// </summary>
	void InitiateObj() {
		for (int i=0;i<enemys.Length;i++){
			StandObject (enemy_numline[i], GameObject.Find (enemys [i]), 0.5f, 2f, enemy_dxx [i]);
		}
		// inty is cleared so decor clones are instantiated at height zero before the terrain
		// height is applied.
		inty = 0f;
		for (int i=0;i<obj_tags.Length;i++){
			StandObject (obj_numline[i], GameObject.Find (obj_tags [i]), 0.5f, 5f, obj_dxx [i]);
		}
	}
	void InitiateObj2() {
		for (int i=0;i<enemys.Length;i++){
			StandObject2 (enemy_numline[i], GameObject.Find (enemys [i]), 0.5f, 2f, enemy_dxx [i]);
		}
		inty = 0f;
		for (int i=0;i<obj_tags.Length;i++){
			StandObject2 (obj_numline[i], GameObject.Find (obj_tags [i]), 0.5f, 5f, obj_dxx [i]);
		}
	}
}
