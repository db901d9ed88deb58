/*
 * Shows the stored highScore preference on this Text, 0 when none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class highScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = "High Score: "+PlayerPrefs.GetInt("highScore", 0).ToString();
	}
}
