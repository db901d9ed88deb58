/*
 * Counts down the current level's time limit each frame while play is active and shows it as
 * minutes:seconds:hundredths. When under one second remains, it sends GameOver to the
 * Player-tagged object, and isTimeUp keeps that from happening again.
 */
using System;
using UnityEngine;


public class Timer : MonoBehaviour {

	public GameObject timerLabel;
	
	private float minutes;
	private float seconds;
	private float fraction;
	private float animationTimeFator;
	private bool  isTimeUp;
	private int currentLevelTime;
	private UILabel timerText;

	public GameObject currentLevelBG;

	// Use this for initialization
	void Start () {
		isTimeUp = false;
		animationTimeFator = 0f;
		// The stored level is treated as one-based, so level 1 reads timePerLevel[0].
		currentLevelTime = Constants.timePerLevel[PlayerPrefs.GetInt("CurrentLevel") - 1];

		timerText = timerLabel.GetComponent<UILabel>();
		Destroy(currentLevelBG, 3f);
	}
	
	void FixedUpdate() {

	}
	
	// Update is called once per frame
	void Update () {
		if(!Constants.isGameOver 
	   && !Constants.isParkingComplete
	   && !Constants.isGamePause 
	   && !isTimeUp)
		{
			CountDown();
			if(Constants.GameStartTime < 1)
			{
				Constants.gameOverReason = 0;											
				GameObject.FindGameObjectWithTag("Player").SendMessage("GameOver");
				timerLabel.GetComponent<UILabel>().text = string.Format("{0:00}:{1:00}:{2:00}",0,0,0);
				isTimeUp = true;
				Constants.gameOverReason = 0;
			}
		}
	}
	void CountDown ()
	{
		// Remaining time is the limit minus seconds since load; with a 90 limit after 75.5 s it is
		// 14.5, shown as 00:14:50.
		Constants.GameStartTime = Mathf.Abs(Time.timeSinceLevelLoad - currentLevelTime);
		minutes = Mathf.FloorToInt(Constants.GameStartTime / 60F);
		seconds = Mathf.FloorToInt(Constants.GameStartTime % 60F);
		fraction = Mathf.FloorToInt((Constants.GameStartTime * 100) % 100);
		
		timerText.text = String.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
	}
}
