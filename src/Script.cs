/*
 * Moves and rotates a Rigidbody from held keys on each physics step, and scores collisions.
 * Touching anything not tagged Terrain destroys it. A Sphere hit plays a sound through ad and
 * subtracts 100 from Score.points, and a Cube hit plays a sound through ad2 and adds 100. Start
 * plays the AudioSource on the same object once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class script : MonoBehaviour
{    
    /// <summary>
    /// Because count is static, it is shared by all instances and keeps its value across scene
    /// loads. Starting at -1 means the first collision prints -1.
    /// </summary>
    public static int count = -1;
    public Rigidbody rb;
    public Audio ad;
    public Audio2 ad2;
    

    public AudioSource back;
    void Start()
    {
        back = GetComponent<AudioSource>();
        back.Play();

    }

    public float speed = 1f;
    void FixedUpdate()
    {
            if(Input.GetKey("a"))
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so with speed 1 and a 0.02
                // s step, each held key adds 0.2 velocity units per step.
                rb.AddForce(-speed*Time.deltaTime*10,0 , 0, ForceMode.VelocityChange);
            }
            if(Input.GetKey("d"))
            {
                rb.AddForce(speed*Time.deltaTime*10 , 0, 0, ForceMode.VelocityChange );
            }
            if(Input.GetKey("w"))
            {
                rb.AddForce(0, 0, speed*Time.deltaTime*10, ForceMode.VelocityChange);
            }
            if(Input.GetKey("s"))
            {
                rb.AddForce(0 , 0, -speed*Time.deltaTime*10, ForceMode.VelocityChange );
            }
            if(Input.GetKey("k"))
            {
                rb.AddForce(0, speed*Time.deltaTime*10, 0, ForceMode.VelocityChange);
            }

            if(Input.GetKey("q"))
            {
                transform.RotateAround(rb.position , Vector3.up, 10.0f);
            }
            if(Input.GetKey("e"))
            {
                transform.RotateAround(rb.position  , -Vector3.up, 10.0f  );
            }
            if(Input.GetKey("p"))
            {
                speed = 0f;
            }
            if(Input.GetKey("b"))
            {
                // This runs on every physics step while the key is held, and pressing l can push
                // speed below zero, which reverses every movement key.
                speed = speed+3;
            }
            if(Input.GetKey("l"))
            {
                speed = speed - 3;
            }
            if(Input.GetKey("escape"))
            {
                SceneManager.LoadScene(2);
            }

        }

    void OnCollisionEnter (Collision info)
    {
        print("YOU COLLIDED WITH AN " + info.collider.tag + " AT YOUR " + count + " COLLISION");

        // Destroy is deferred to the end of the frame, so the tag checks below still see this
        // collider.
        if (info.collider.tag != "Terrain")
            Destroy(info.gameObject);
        if(info.collider.tag == "Sphere")
        {
            ad.playred();
        }
        if(info.collider.tag == "Cube")
        {
            ad2.playgreen();
        }

        if(info.collider.tag == "Sphere")
        {
            Score.points-=100;
        }
        if(info.collider.tag == "Cube")
        {
            Score.points+=100;
        }
       count++;
    }

}
