using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	public static bool accelerate;
	public static bool crashed;
	public static bool isControllable = true;

	void Update()
	{
		// The throttle accelerates the bike only while the player controls it.
		accelerate = isControllable && Input.GetAxis("Vertical") > 0;
	}

	void GameOver()
	{
		Constants.isGameOver = true;
	}
}
