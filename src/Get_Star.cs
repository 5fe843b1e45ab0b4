/*
 * Tracks and displays star ratings per level, using PlayerPrefs keys as the state shared between
 * runs and scenes. Start reads each level's stored best ("Contained_Star" and "Contained_Star2" to
 * "Contained_Star5") to unlock the Level2 to Level5 buttons and light three star slots per level.
 * Assign_Starts grades GameManager.Instance.Remaining_Time into "Assign_Stars", then starts
 * Show_Stars. Show_Stars reveals that many result stars, enables the "Ok" and "Home1" buttons,
 * then calls Home_Stars. Home_Stars saves a new best for the level in
 * GameManager.Instance.Check_Level and adjusts "TotalScore".
 */
using UnityEngine;
using System.Collections;

public class Get_Star : MonoBehaviour {

	/// <summary>
	/// Result-screen stars that Show_Stars fills in order: Start1 first, then Start2, then Start3.
	/// </summary>
	public GameObject Start1;
	public GameObject Start2;
	public GameObject Start3;
	/// <summary>
	/// Level-select star slots, three per level: S1 to S3 for level 1, S4 to S6 for level 2, and so
	/// on up to S13 to S15 for level 5.
	/// </summary>
	public GameObject S1;
	public GameObject S2;
	public GameObject S3;
	public GameObject S4;
	public GameObject S5;
	public GameObject S6;
	public GameObject S7;
	public GameObject S8;
	public GameObject S9;
	public GameObject S10;
	public GameObject S11;
	public GameObject S12;
	public GameObject S13;
	public GameObject S14;
	public GameObject S15;
	/// <summary>
	/// Buttons for levels 2 to 5, each unlocked in Start once the level before it has at least one
	/// stored star.
	/// </summary>
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run every check fails, levels
	/// 2 to 5 stay locked and no stars are lit.
	/// </summary>
	private void Start () {
		if (PlayerPrefs.GetInt ("Contained_Star") >= 1) {
			Level2.GetComponent<tk2dButton> ().enabled = true;
			// White with full alpha puts the sprite back to its untinted colour; the Vector4
			// converts implicitly to a Color.
			Level2.GetComponent<tk2dSprite> ().color = new Vector4 (1, 1, 1, 1);
		}
		if (PlayerPrefs.GetInt ("Contained_Star2") >= 1) {
			Level3.GetComponent<tk2dButton> ().enabled = true;
			Level3.GetComponent<tk2dSprite> ().color = new Vector4 (1, 1, 1, 1);
		}
		if (PlayerPrefs.GetInt ("Contained_Star3") >= 1) {
			Level4.GetComponent<tk2dButton> ().enabled = true;
			Level4.GetComponent<tk2dSprite> ().color = new Vector4 (1, 1, 1, 1);
		}
		if (PlayerPrefs.GetInt ("Contained_Star4") >= 1) {
			Level5.GetComponent<tk2dButton> ().enabled = true;
			Level5.GetComponent<tk2dSprite> ().color = new Vector4 (1, 1, 1, 1);
		}

		// Star slots use exact matches, unlike the unlock checks above, so a stored value outside
		// 1 to 3 unlocks the next level but lights no slot here. For example, a stored 2 lights S1
		// and S2 only.
		if (PlayerPrefs.GetInt ("Contained_Star") == 1) {
			S1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star") == 2) {
			S1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S2.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star") == 3) {
			S1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S2.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S3.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

		// Level 2's best fills S4 to S6 with the same one-to-three pattern.
		if (PlayerPrefs.GetInt ("Contained_Star2") == 1) {
			S4.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star2") == 2) {
			S4.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S5.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star2") == 3) {
			S4.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S5.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S6.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

		// Level 3's best fills S7 to S9.
		if (PlayerPrefs.GetInt ("Contained_Star3") == 1) {
			S7.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star3") == 2) {
			S7.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S8.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star3") == 3) {
			S7.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S8.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S9.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

		// Level 4's best fills S10 to S12.
		if (PlayerPrefs.GetInt ("Contained_Star4") == 1) {
			S10.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star4") == 2) {
			S10.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S11.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star4") == 3) {
			S10.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S11.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S12.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

		// Level 5's best fills S13 to S15; no button in this method depends on Contained_Star5.
		if (PlayerPrefs.GetInt ("Contained_Star5") == 1) {
			S13.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star5") == 2) {
			S13.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S14.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star5") == 3) {
			S13.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S14.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			S15.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

	}

	/// <summary>
	/// Must be run with StartCoroutine, since it returns an IEnumerator and does nothing when
	/// called directly.
	/// </summary>
	public IEnumerator Assign_Starts () {

		// Remaining_Time is read after this one-second wait, so its value at that moment is what
		// gets graded.
		yield return new WaitForSeconds (1f);
		// Every run writes "Assign_Stars": more than 20 seconds left gives 3 stars, more than 10
		// gives 2, and anything less gives 1. For example, 45 gives 3 stars, 15 gives 2 and 5
		// gives 1.
		if (GameManager.Instance.Remaining_Time > 20) {
			// The comparisons are strict, so exactly 20 seconds gives 2 stars and exactly 10 gives
			// 1.
			PlayerPrefs.SetInt ("Assign_Stars", 3);
		}
		else if (GameManager.Instance.Remaining_Time > 10) {
			Debug.Log ("Working in 2 stars");
			PlayerPrefs.SetInt ("Assign_Stars", 2);
		}
		else {
			Debug.Log ("Working in 1 stars");
			PlayerPrefs.SetInt ("Assign_Stars", 1);
		} 

		yield return new WaitForSeconds (0.5f);
		// The coroutine is looked up by its string name at run time, so renaming Show_Stars is not
		// caught by the compiler.
		StartCoroutine ("Show_Stars");

	}


	/// <summary>
	/// Reads the grade back from PlayerPrefs rather than taking it as a parameter. Any value other
	/// than 3 or 2 falls through to the one-star branch, with a 0.2-second gap before each star
	/// appears.
	/// </summary>
	private IEnumerator Show_Stars () {
		if (PlayerPrefs.GetInt ("Assign_Stars") == 3) {
			yield return new WaitForSeconds (0.2f);
			Start1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (0.2f);
			Start2.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (0.2f);
			Start3.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}
		else if (PlayerPrefs.GetInt ("Assign_Stars") == 2) {
			yield return new WaitForSeconds (0.2f);
			Start1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (0.2f);
			Start2.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		} else {
			yield return new WaitForSeconds (0.2f);
			Start1.GetComponent<tk2dSprite> ().SetSprite ("star-1");
		}

		yield return new WaitForSeconds (1.5f);
		// GameObject.Find only finds active objects, so "Ok" and "Home1" must be active in the
		// scene. If either one is missing, this line throws.
		GameObject.Find ("Ok").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Home1").GetComponent<tk2dButton> ().enabled = true;

		// Runs after the reveal and the button unlock, so the saved best and TotalScore only
		// change once the whole sequence has played.
		Home_Stars ();

	}

	/// <summary>
	/// Chooses the level from Check_Level. A Check_Level outside 1 to 5 changes nothing.
	/// </summary>
	private void Home_Stars () {

		switch (GameManager.Instance.Check_Level) {
		case 1:
			// The check is strict, so a replay that equals or falls short of the stored best skips
			// the update. For example, stored 3 and new 3 leave everything as it was, while stored
			// 1 and new 2 update it.
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star")) {
				PlayerPrefs.SetInt ("Contained_Star", PlayerPrefs.GetInt ("Assign_Stars"));
				// TotalScore grows by the new best minus the stars already counted in ShowStars1,
				// which then holds the new best. For example, if ShowStars1 was 1 and the new best
				// is 3, TotalScore gains 2 and ShowStars1 becomes 3. This depends on running the
				// TotalScore line before the ShowStars1 line below it.
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars1"));
				PlayerPrefs.SetInt ("ShowStars1", PlayerPrefs.GetInt ("Assign_Stars"));
				// These slots are looked up by their names "S1" to "S3" rather than through the S
				// fields. The loop runs up to the new best, so a best of 2 lights "S1" and "S2".
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star"); i++) {
					GameObject.Find ("S" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
				Debug.Log ("Total ascore is = " + PlayerPrefs.GetInt ("TotalScore"));
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star2")) {
				PlayerPrefs.SetInt ("Contained_Star2", PlayerPrefs.GetInt ("Assign_Stars"));
				// Uses the same delta as level 1: TotalScore gains the new best minus ShowStars2.
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars2"));
				PlayerPrefs.SetInt ("ShowStars2", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star2"); i++) {
					// Level 2's slots are named "S2_1" to "S2_3"; each is fetched with
					// GameObject.Find, so it must be active when this runs.
					GameObject.Find ("S2_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star3")) {
				PlayerPrefs.SetInt ("Contained_Star3", PlayerPrefs.GetInt ("Assign_Stars"));
				// A new best of 2 over a stored ShowStars3 of 0 adds 2 to TotalScore.
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars3"));
				PlayerPrefs.SetInt ("ShowStars3", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star3"); i++) {
					// Level 3's slots are named "S3_1" and up.
					GameObject.Find ("S3_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star4")) {
				PlayerPrefs.SetInt ("Contained_Star4", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars4"));
				PlayerPrefs.SetInt ("ShowStars4", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star4"); i++) {
					// Level 4's slots are named "S4_1" and up.
					GameObject.Find ("S4_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star5")) {
				PlayerPrefs.SetInt ("Contained_Star5", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars5"));
				PlayerPrefs.SetInt ("ShowStars5", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star5"); i++) {
					// Level 5's slots are named "S5_1" and up.
					GameObject.Find ("S5_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Matches Home_Stars case by case, with the same PlayerPrefs keys, the same TotalScore delta
	/// and the same slot names.
	/// </summary>
	private void Home_Star_Scene2 () {

		switch (GameManager.Instance.Check_Level) {
		case 1:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star")) {
				// Writing Contained_Star before the loop matters, because the loop bound reads the
				// updated value.
				PlayerPrefs.SetInt ("Contained_Star", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars1"));
				PlayerPrefs.SetInt ("ShowStars1", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star"); i++) {
					GameObject.Find ("S" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
				Debug.Log ("Total ascore is = " + PlayerPrefs.GetInt ("TotalScore"));
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star2")) {
				PlayerPrefs.SetInt ("Contained_Star2", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars2"));
				PlayerPrefs.SetInt ("ShowStars2", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star2"); i++) {
					GameObject.Find ("S2_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star3")) {
				PlayerPrefs.SetInt ("Contained_Star3", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars3"));
				PlayerPrefs.SetInt ("ShowStars3", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star3"); i++) {
					GameObject.Find ("S3_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star4")) {
				PlayerPrefs.SetInt ("Contained_Star4", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars4"));
				PlayerPrefs.SetInt ("ShowStars4", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star4"); i++) {
					GameObject.Find ("S4_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("Assign_Stars") > PlayerPrefs.GetInt ("Contained_Star5")) {
				PlayerPrefs.SetInt ("Contained_Star5", PlayerPrefs.GetInt ("Assign_Stars"));
				PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + PlayerPrefs.GetInt ("Assign_Stars") - PlayerPrefs.GetInt ("ShowStars5"));
				PlayerPrefs.SetInt ("ShowStars5", PlayerPrefs.GetInt ("Assign_Stars"));
				for (int i = 1; i <= PlayerPrefs.GetInt ("Contained_Star5"); i++) {
					GameObject.Find ("S5_" + i).GetComponent<tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		default:
			break;
		}


	}

}
