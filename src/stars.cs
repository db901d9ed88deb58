/*
 * On first contact with the bike's front wheel or body, this object tweens to height Distance over
 * Speed seconds and enables followplayer, which pulls it toward the bike and destroys it on
 * arrival.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class stars : MonoBehaviour
{
    public float Speed = 2;
    public float Distance = 3;
    bool once = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (once)
        {
            if (other.gameObject.tag == "frontwheel" || other.gameObject.tag == "bikebody")
            {
                iTween.MoveTo(gameObject, iTween.Hash(
                "y", Distance,
                "time", Speed,
                "loopType", "once",
                "easeType", "easeInOutQuad"
                ));
                GetComponent<followplayer>().enabled = true;
                // Clearing once ignores later contacts, so the tween and enabling happen a single
                // time.
                once = false;
            }
        }
        
    }
}
