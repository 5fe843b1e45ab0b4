/*
 * Runs the level-select panel. On load it slides the panel into view and clears the chosen level.
 * Click_Level sets the chosen level's time limit, stores the level in GameManager and PlayerPrefs,
 * slides the panel away and clears Stop_Time and Click_Level.
 */
using UnityEngine;
using System.Collections;

public class Levels : MonoBehaviour {

	public GameObject Leve_Bg;
	public GameObject Levelcomp;

	void Start () {

		GameManager.Instance.Check_Level = 0;
		iTween.MoveTo(Leve_Bg,iTween.Hash("x",0f,"y",0.32f,"time",0.5f,"easetype",iTween.EaseType.easeInOutBounce));
		GameManager.Instance.Click_Level = true;
	}

	void Click_Level(int val)
    {
		// Values outside 1 to 5 keep the previous Remaining_Time but are still stored as
		// Check_Level.
		switch(val)
		{
		case 1: 
		GameManager.Instance.Remaining_Time=90;
		break;
		case 2: 
		GameManager.Instance.Remaining_Time=80;
		break;
		case 3: 
		GameManager.Instance.Remaining_Time=75;
		break;
		case 4: 
		GameManager.Instance.Remaining_Time=70;
		break;
		case 5: 
		GameManager.Instance.Remaining_Time=70;
		break;
		}
		GameManager.Instance.Check_Level = val;
		iTween.MoveTo(Leve_Bg,iTween.Hash("x",0f,"y",6.14f,"time",0.5f,"easetype",iTween.EaseType.easeInOutBounce));
		PlayerPrefs.SetInt ("Level",val);
		GameManager.Instance.Stop_Time = false;
		GameManager.Instance.Click_Level = false;
		GameObject.Find("Level_Sound").GetComponent <AudioSource> ().Play ();
	}

	IEnumerator Click_Ok () {
		GameObject.Find("Cus_Sound").GetComponent<AudioSource> ().Play ();
		// The half-second wait lets the click sound start before the scene at build index 4
		// replaces this one.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(4);

	}
	IEnumerator Home2() {
		GameObject.Find("Cus_Sound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(3);
	}

	void Update () {
	
	}
}
