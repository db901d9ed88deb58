/*
 * When the bike body enters this trigger, gravity is turned sideways and this object's sound
 * plays.
 */
using UnityEngine;

public class gravityonSide : MonoBehaviour {
    public bool Up;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.tag=="bikebody")
        {
            Debug.LogError("inverted");
            // Physics.gravity is scene-wide, so every rigidbody falls along +x when Up is set,
            // otherwise along -x.
            if (Up)
            {
                Physics.gravity = new Vector3(9.81f, 0, 0);
            }
            else
            {
                Physics.gravity = new Vector3(-9.81f, 0, 0);
            }
            transform.GetComponent<AudioSource>().Play();
           
        }
        
    }
}
