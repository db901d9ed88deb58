using UnityEngine;

public class rotation : MonoBehaviour {
    public float value;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // value is degrees per second around z, the same at any frame rate.
        transform.Rotate(new Vector3(0, 0, value * Time.deltaTime));
            
    }
}
