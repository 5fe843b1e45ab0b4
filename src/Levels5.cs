/*
 * Same level picker as in the other shop scenes, and the same GameManager state. Start shows the
 * panel and turns on Click_Level. Click_Level(val) fixes Remaining_Time, saves val as "Level",
 * hides the panel and lets time run. Click_Ok opens scene 6.
 */
using UnityEngine;
using System.Collections;

public class Levels5 : MonoBehaviour 
{
	public GameObject Leve_Bg;
	public GameObject Levelcomp;

    void Start()
    {
		GameManager.Instance.Check_Level = 0;
		iTween.MoveTo(Leve_Bg, iTween.Hash("x",0f, "y", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		GameManager.Instance.Click_Level = true;
    }

	void Click_Level(int val)
	{
		// For example, val 3 sets Remaining_Time to 75 and val 5 sets it to 70.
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
		// PlayerPrefs keeps "Level" across runs. Check_Level only lives in GameManager and is
		// reset to 0 by Start.
		PlayerPrefs.SetInt ("Level", val);
		GameManager.Instance.Stop_Time = false;
		GameManager.Instance.Click_Level = false;
		GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
	}
	
	IEnumerator Click_Ok()
	{
		GameObject.Find ("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		// This is the only step that differs from the other pickers: scene 6 follows this shop.
		Application.LoadLevel (6);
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
			Application.LoadLevel (3);
		}
	}
}
