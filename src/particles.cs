/*
 * Spawns short-lived dirt or splash effects while the bike accelerates on mud or in water, and
 * makes the bike heavier and more dragged while it stays in water. Entering water clears
 * mudparticles, which blocks dirt until the water trigger is left, so both effects don't spawn at
 * once.
 */
using UnityEngine;

public class particles : MonoBehaviour {

    public GameObject dirt, watersplash;
    GameObject splash,particle;
    /// <summary>
    /// Starts true so dirt can spawn until water is touched.
    /// </summary>
    bool mudparticles=true;
   
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionStay(Collision col)
    {
        // These callbacks run every physics step of contact, so a new effect appears each step,
        // each lasting only 0.3 s.
        if (col.gameObject.tag == "mud" && Motorcycle_Controller.accelerate && mudparticles)
        {
            particle = Instantiate(dirt);
            particle.transform.position = new Vector3(transform.position.x-0.5f, transform.position.y, transform.position.z);
            particle.transform.rotation = transform.rotation;
            Destroy(particle, 0.3f);
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "water" && Motorcycle_Controller.accelerate)
        {
           
            splash = Instantiate(watersplash);
            splash.transform.position = new Vector3(transform.position.x - 1.5f, transform.position.y, transform.position.z);
            splash.transform.rotation = transform.rotation;
            Destroy(splash, 0.3f);
           
            // In water the bike body gets drag 0.8 and mass 15; OnTriggerExit restores drag 0 and
            // mass 6.
            GameObject.FindGameObjectWithTag("bikebody").GetComponent<Rigidbody>().drag = 0.8f;
            GameObject.FindGameObjectWithTag("bikebody").GetComponent<Rigidbody>().mass = 15;
            mudparticles = false;
        }
    }
    void OnTriggerExit(Collider col) {

        if (col.gameObject.tag == "water")
        {
            GameObject.FindGameObjectWithTag("bikebody").GetComponent<Rigidbody>().drag = 0f;
            GameObject.FindGameObjectWithTag("bikebody").GetComponent<Rigidbody>().mass = 6;
            mudparticles = true;
        }
    }
}
