/*
 * DestroyBike breaks the bike apart: it removes control, frees both wheels from their joints and
 * parent, spawns an explosion, plays a sound, hides the car, and records a crash with game-over
 * reason 1.
 */
using UnityEngine;

public class vehicleDestroyer : MonoBehaviour {

    public GameObject frontwheel;
    public GameObject rearwheel;
    public GameObject bikebody;
    public GameObject ExplosionparticalSystem;
    public GameObject car;

    public void DestroyBike()
    {
        // Skipped once the bike has crashed or parking is complete, so repeated calls cause no
        // second explosion.
        if (!Motorcycle_Controller.crashed && !Constants.isParkingComplete)
        {
            

            Motorcycle_Controller.isControllable = false;

            // Clearing connectedBody and freeing all three axes detaches the wheel from the body
            // physically.
            frontwheel.GetComponent<ConfigurableJoint>().connectedBody = null;
            frontwheel.GetComponent<ConfigurableJoint>().xMotion = ConfigurableJointMotion.Free;
            frontwheel.GetComponent<ConfigurableJoint>().yMotion = ConfigurableJointMotion.Free;
            frontwheel.GetComponent<ConfigurableJoint>().zMotion = ConfigurableJointMotion.Free;

            rearwheel.GetComponent<ConfigurableJoint>().connectedBody = null;
            rearwheel.GetComponent<ConfigurableJoint>().xMotion = ConfigurableJointMotion.Free;
            rearwheel.GetComponent<ConfigurableJoint>().yMotion = ConfigurableJointMotion.Free;
            rearwheel.GetComponent<ConfigurableJoint>().zMotion = ConfigurableJointMotion.Free;

            // Unparenting keeps the loose wheels from following the body's transform.
            frontwheel.transform.parent = null;
            rearwheel.transform.parent = null;

            Instantiate(ExplosionparticalSystem, transform.position, transform.rotation);
            transform.GetComponent<AudioSource>().Play();
            car.SetActive(false);
            // Setting crashed makes any later call a no-op.
            Motorcycle_Controller.crashed = true;
            Constants.gameOverReason = 1;
        }
    }
}
