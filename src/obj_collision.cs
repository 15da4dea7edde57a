using UnityEngine;

public class obj_collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every frame of contact, removes this object's own collider from the first contact point. The
	/// object then drops out of further collisions.
	/// </summary>
	void OnCollisionStay(Collision collision) {
		Destroy(collision.contacts[0].thisCollider);
		print("destroy this " + collision.contacts[0].thisCollider + " other " + collision.contacts[0].otherCollider);
	}
}
