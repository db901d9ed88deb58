using UnityEngine;

public class Movement : MonoBehaviour
{
    public int speed = 1;
    private bool playerLanded;

    public Movement()
    {
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Never reset, so the object stays still after the first landing.
            this.playerLanded = true;
            GameObject.FindGameObjectWithTag("MainCamera").SendMessage("UpdateCamera");
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (!this.playerLanded)
        {
            // Only x heads to zero while y and z are kept, so it slides to world x = 0 and stops
            // there.
            Vector3 vector = new Vector3(0f, base.transform.position.y, base.transform.position.z);
            float maxDistanceDelta = this.speed * Time.deltaTime;
            base.transform.position = Vector3.MoveTowards(base.transform.position, vector, maxDistanceDelta);
        }
    }
}
