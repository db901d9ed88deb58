using UnityEngine;
using UnityEngine.SceneManagement;

public class skelitonrunning : MonoBehaviour {
    GameObject skeliton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="frontwheel" || other.gameObject.tag=="bikebody")
        {
            // Shows the first child when the front wheel or body arrives. The object needs at
            // least one child.
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
