using UnityEngine;

public class followplayer : MonoBehaviour {
    Transform target;
	// Use this for initialization
	void Start () {
	    target = GameObject.FindGameObjectWithTag("bikebody").transform;
	}
	
	// Update is called once per frame
	void Update () {
	    // Moves at most 1 unit per frame, so speed depends on frame rate.
	    transform.position = Vector3.MoveTowards(transform.position, target.position, 1f);

        // MoveTowards lands on the target once within one step, so this fires on arrival.
        if (transform.position == target.position)
        {
            Destroy(gameObject);
        }
	}
}
