/*
 * Each frame, slides the object along x toward zero until a Player-tagged object collides with it,
 * then stops it for good and asks the main camera to update.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public int speed = 1;
    private bool playerLanded;

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            playerLanded = true;
            GameObject.FindGameObjectWithTag("MainCamera").SendMessage("UpdateCamera");
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (!playerLanded)
        {
            // Keeps y and z and moves at most speed times deltaTime per frame, so speed 1 at 60
            // fps covers about 0.017 units.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(0f, transform.position.y, transform.position.z), speed * Time.deltaTime);
        }
    }
}
