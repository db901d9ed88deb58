using UnityEngine;

public class CameraController : MonoBehaviour
{
	// Moves the camera over the Player, keeping its own depth.
	void UpdateCamera()
	{
		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
		transform.position = new Vector3(player.x, player.y, transform.position.z);
	}
}
