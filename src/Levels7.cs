/*
 * Level picker for the last shop, with an end screen. Start and Click_Level work as in the other
 * pickers. Click_Ok reads the saved star count "Contained_Star7_5". At exactly 3 it clears the
 * level panel and text and lines up Home, Replay and Rate buttons. Any other value loads scene 8.
 * Those buttons lead to Home1, which opens scene 0, Replay1, which opens scene 3, and Rate1, which
 * opens the store page. Levelcomp is one of the objects Click_Ok moves away.
 */
using UnityEngine;
using System.Collections;

public class Levels7 : MonoBehaviour 
{
	public GameObject Leve_Bg;
	public GameObject Levelcomp;
	public GameObject Home;
	public GameObject Replay;
	public GameObject Rate;

    void Start()
    {
		GameManager.Instance.Check_Level = 0;
		iTween.MoveTo(Leve_Bg, iTween.Hash("x",0f, "y", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		GameManager.Instance.Click_Level = true;
    }

	void Click_Level(int val)
	{
		// Time budget by level: 90, 80, 75, 70, 70 for vals 1 to 5. Any other val keeps the old
		// Remaining_Time.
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
		GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (0.5f);
		// A key that was never saved reads as 0, so it takes the scene 8 branch, like any value
		// other than 3.
		if(PlayerPrefs.GetInt ("Contained_Star7_5")==3)
		{
			iTween.MoveTo(Levelcomp, iTween.Hash("x",0f, "y", 6.14f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			// Text1 and Calculator are looked up by name at this point and tweened up to y 6.14
			// with Levelcomp.
			iTween.MoveTo(GameObject.Find ("Text1"), iTween.Hash("x",0f, "y", 6.14f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			iTween.MoveTo(GameObject.Find ("Calculator"), iTween.Hash("x",0f, "y", 6.14f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			// Puts the three buttons in a row at y 1.6889: Home on the left at x -2.58, Replay
			// centred, Rate on the right at x 2.53.
			iTween.MoveTo(Home, iTween.Hash("x",-2.5797f, "y", 1.6889f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			iTween.MoveTo(Replay, iTween.Hash("x",-0.009f, "y", 1.6889f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			iTween.MoveTo(Rate, iTween.Hash("x",2.5332f, "y", 1.6889f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
			}
		else
		{
			Application.LoadLevel(8);
		}
		
	}
	IEnumerator Home2()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (3);
	}
	
	IEnumerator Home1()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (0);
	}
	IEnumerator Replay1()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel (3);
	}

	IEnumerator Rate1()
	{
		GameObject.Find("Cus_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		// Opens the store listing only after the sound delay.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.shopgame");
	}

    // Update is called once per frame
    void Update()
    {
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel (3);
		}
	}
}
