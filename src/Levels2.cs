/*
 * Runs one shop's level picker through the shared GameManager. Start clears Check_Level, bounces
 * Leve_Bg down to y 0.32 and sets Click_Level true. Click_Level(val) sets the time budget, stores
 * val in GameManager and in PlayerPrefs under "Level", bounces the panel back up and clears both
 * flags. Click_Ok opens scene 5 and Home2 opens scene 3.
 */
using UnityEngine;
using System.Collections;

public class Levels2 : MonoBehaviour 
{
	public GameObject Leve_Bg;
	public GameObject Levelcomp;

    void Start()
    {
		GameManager.Instance.Check_Level = 0;
		iTween.MoveTo(Leve_Bg, iTween.Hash("x",0f, "y", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		GameManager.Instance.Click_Level = true;
    }

	/// <summary>
	/// Values outside 1 to 5 leave Remaining_Time as it was but are still stored as the current
	/// and saved level.
	/// </summary>
	void Click_Level(int val)
	{
		// Earlier levels get more time: 1 gives 90, 2 gives 80, 3 gives 75, and 4 and 5 both give
		// 70.
		switch(val)
		{
		case 1:
			GameManager.Instance.Remaining_Time = 90f;
			break;
			
		case 2:
			GameManager.Instance.Remaining_Time = 80f;
			break;
			
		case 3:
			GameManager.Instance.Remaining_Time = 75f;
			break;
			
		case 4:
			GameManager.Instance.Remaining_Time = 70f;
			break;
			
		case 5:
			GameManager.Instance.Remaining_Time = 70f;
			break;
		}
		
		GameManager.Instance.Check_Level = val;
		iTween.MoveTo(Leve_Bg, iTween.Hash("x",0f, "y", 6.14f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		PlayerPrefs.SetInt ("Level", val);
		GameManager.Instance.Stop_Time = false;
		GameManager.Instance.Click_Level = false;
		GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
	}
	
	IEnumerator Click_Ok()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		// The half-second wait gives the sound time to play before the scene is replaced.
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (5);
	}

	IEnumerator Home2()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (3);
	}

    // Update is called once per frame
    void Update()
    {
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape loads scene 3 at once, with no sound or wait.
			Application.LoadLevel (3);
		}
	}
}
