using UnityEngine;

public class mvoeskeliton : MonoBehaviour {

    Rigidbody rb;
    Animator anim;
    GameObject bikebody;

    float distance;

    bool attacking;
    public float speed;
    bool attackcall;
	// Use this for initialization
	void Start () {

        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        bikebody = GameObject.FindGameObjectWithTag("bikebody");
	}
	
	// Update is called once per frame
	void Update () {

        // Moves speed units per second every frame.
        rb.transform.Translate(transform.right * speed * Time.deltaTime);

        distance = Vector3.Distance(bikebody.transform.position,transform.position);
        Anim();
        Destroy(gameObject, 10);
    }

    /// <summary>
    /// Sets the animator back to running, but only while attacking is false.
    /// </summary>
    void Anim()
    {
       
        if (!attacking) 
        {
            if(!anim.GetBool("running"))
            {
            anim.SetBool("attck", false);
            anim.SetBool("running", true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="bikebody" && !anim.GetBool("attck"))
        {
            // attacking keeps Anim from restoring running until Stop runs 1.5 s later.
            attacking = true;
            anim.SetBool("running", false);
            anim.SetBool("attck", true);
            Invoke("Stop",1.5f);
        }
    }

    void Stop()
    {
        attacking = false;
    }
}
