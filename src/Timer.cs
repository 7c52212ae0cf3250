/*
 * Counts a level timer down from 45 seconds, updating a minutes:seconds label once per second in a
 * coroutine and setting TimeOver when it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Timer : MonoBehaviour {

	public Text TimeDisplay;
	private bool TimeOver;
	private int targetTime = 45;

	// Use this for initialization
	void Start () {

        Time.timeScale = 1;

        targetTime = 45;
        StartCoroutine(LevelTimeDisplay());
	}

	// Update is called once per frame
	void Update () {
	}
	public IEnumerator LevelTimeDisplay()
	{
        
		// Worked example: 45 gives minute 0. After one second targetTime is 44 and the label reads
		// 00:44, and at 9 the extra 0 gives 00:09.
		int minute = targetTime/60;
		while (targetTime > 0) {
           
			yield return new WaitForSeconds(1);

            targetTime -= 1;
			if (targetTime % 60 == 0) {
				minute -= 1;
			}
			if (targetTime > 60) {

				if (targetTime - (targetTime/60)*60 >9) {
					TimeDisplay.text = "0" + minute + ":" + (targetTime - (targetTime / 60) * 60).ToString();
				} else {
					TimeDisplay.text = "0" + minute + ":0" + (targetTime - (targetTime / 60) * 60).ToString();
				}
			} else if (targetTime > 9) {
				TimeDisplay.text = "0" + minute + ":" + targetTime.ToString();
			}
			else
			{
				TimeDisplay.text = "0" + minute + ":0" + targetTime.ToString();
			}

		}
		TimeDisplay.text = "00:00";
		TimeOver = true;

		}
}
