/*
 * Each physics step sets a constant rightward velocity with a random vertical one, then keeps y
 * between -9.15 and -6.3.
 */
using UnityEngine;

public class moveghost : MonoBehaviour {

    Rigidbody rb;
    float targetManeuver;

	// Use this for initialization
	void Start () {
        rb = GetComponent<Rigidbody>();
	}

    void FixedUpdate()
    {
        // Rounding yields -2 to 2, so vertical speed is 0, ±4.5 or ±9.
        float roundedRestrictedSignedAxis = Mathf.RoundToInt(Random.Range(-2f, 2f));
        Debug.Log(rb.velocity.y);
        rb.velocity = new Vector3(3, 4.5f * roundedRestrictedSignedAxis, 0);
        rb.position = new Vector3(rb.position.x, Mathf.Clamp(rb.position.y, -9.15f, -6.3f), rb.position.z);
    }


}
