/*
 * Each frame, Update moves the object named "Sphere" to the position of "diver", finding both by
 * name. AlignArrow places "arrow" near "Cylinder". It copies the rotation of "Cylinder", offsets
 * "arrow" 0.63 units sideways along the diver's yaw, and lowers it by an amount taken from the
 * camera's pitch.
 */
using UnityEngine;

public class CatchHand : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        GameObject.Find("Sphere").transform.position = GameObject.Find("diver").transform.position;
    }

    void OnCollisionEnter(Collision collision)
    {
    }

    void AlignArrow()
    {
        double len = 0.63;

        double dy, dx, neck;
        float rot;

        GameObject arr = GameObject.Find("arrow");

        GameObject diver = GameObject.Find("diver");
        GameObject hand = GameObject.Find("Cylinder");
        GameObject cam = GameObject.Find("Main Camera");

        
        rot = 0.0175f*diver.transform.eulerAngles.y;
        dx = Mathf.Sin(rot) * len;
        dy = Mathf.Cos(rot) * len;

        rot = 0.0175f*cam.transform.eulerAngles.x;
        neck = Mathf.Sin(rot) * 0.6f;

        arr.transform.eulerAngles = hand.transform.eulerAngles;
        arr.transform.position = new Vector3(hand.transform.position.x + (float)dx, hand.transform.position.y - (float)neck, hand.transform.position.z + (float)dy);
    }
}
