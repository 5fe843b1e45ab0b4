/*
 * Shows and saves star ratings for a set of five levels. Start reads each level's best count from
 * PlayerPrefs. It unlocks the next level's button once the level before it has at least one star,
 * and lights that level's row of star sprites. Assign_Starts turns GameManager's remaining time
 * into a rating of 1 to 3 and then starts Show_Stars, which reveals the result stars, enables the
 * Ok and Next buttons and calls Home_Stars. Home_Stars saves the rating for GameManager's
 * Check_Level only when it beats the stored best, and adds the gain to the world total.
 */
using UnityEngine;
using System.Collections;
public class Get_Star6 : MonoBehaviour {

	/// <summary>
	/// Star1 to Star3 are the result-screen stars that Show_Stars reveals in order.
	/// </summary>
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	/// <summary>
	/// S1 to S15 are the level-select stars, three per level in order, so level n uses S(3n-2) to
	/// S(3n). Example: level 3 uses S7, S8 and S9.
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
	/// These are the buttons for levels 2 to 5, each unlocked by the best count of the level before
	/// it. Level 1 has no button field here, and the fifth level's count lights stars but unlocks
	/// nothing.
	/// </summary>
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	private void Start ()
	{
		// GetInt returns 0 for a key that was never written, so on a fresh save every later level
		// stays as placed in the scene. A best of 1 or more unlocks the next level by enabling its
		// tk2dButton and setting its sprite color to opaque white.
		if (PlayerPrefs.GetInt ("Contained_Star6_1") >= 1) {
			Level2.GetComponent <tk2dButton> ().enabled = true;
			Level2.GetComponent <tk2dSprite> ().color = new Vector4 (1f, 1f, 1f, 1f);
		}
		
		if (PlayerPrefs.GetInt ("Contained_Star6_2") >= 1) {
			Level3.GetComponent <tk2dButton> ().enabled = true;
			Level3.GetComponent <tk2dSprite> ().color = new Vector4 (1f, 1f, 1f, 1f);
		}
		
		
		
		if (PlayerPrefs.GetInt ("Contained_Star6_3") >= 1) {
			Level4.GetComponent <tk2dButton> ().enabled = true;
			Level4.GetComponent <tk2dSprite> ().color = new Vector4 (1f, 1f, 1f, 1f);
		}
		
		
		
		if (PlayerPrefs.GetInt ("Contained_Star6_4") >= 1) {
			Level5.GetComponent <tk2dButton> ().enabled = true;
			Level5.GetComponent <tk2dSprite> ().color = new Vector4 (1f, 1f, 1f, 1f);
		}
		

		// Only the exact values 1, 2 and 3 light stars, and any other stored value leaves the row
		// untouched. Example: Contained_Star6_1 = 2 lights S1 and S2 and leaves S3 as it was.
		if (PlayerPrefs.GetInt ("Contained_Star6_1") == 1) {
			S1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_1") == 2) {
			S1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S2.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_1") == 3) {
			S1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S2.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S3.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		
		
		
		if (PlayerPrefs.GetInt ("Contained_Star6_2") == 1) {
			S4.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_2") == 2) {
			S4.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S5.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_2") == 3) {
			S4.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S5.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S6.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		
		
		
		if (PlayerPrefs.GetInt ("Contained_Star6_3") == 1) {
			S7.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_3") == 2) {
			S7.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S8.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_3") == 3) {
			S7.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S8.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S9.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		
		if (PlayerPrefs.GetInt ("Contained_Star6_4") == 1) {
			S10.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_4") == 2) {
			S10.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S11.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_4") == 3) {
			S10.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S11.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S12.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		
		if (PlayerPrefs.GetInt ("Contained_Star6_5") == 1) {
			S13.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_5") == 2) {
			S13.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S14.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		if (PlayerPrefs.GetInt ("Contained_Star6_5") == 3) {
			S13.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S14.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			S15.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		AdsHandler.Instance.ShowChartboost ();
	}
	/// <summary>
	/// The rating is written after a one-second delay, and there is another half-second before the
	/// reveal. Show_Stars is started by its string name, which finds only coroutines declared on
	/// this MonoBehaviour. Example: 15 seconds left gives a rating of 2.
	/// </summary>
	public IEnumerator Assign_Starts ()
	{
		yield return new WaitForSeconds (1f);
		// t > 20 gives 3, t > 10 gives 2, any other time gives 1, so every run writes the key.
		if (GameManager.Instance.Remaining_Time > 20f) {
			PlayerPrefs.SetInt ("Assign_Stars_level4", 3);
		} else if (GameManager.Instance.Remaining_Time > 10f) {
			PlayerPrefs.SetInt ("Assign_Stars_level4", 2);
		} else {
			PlayerPrefs.SetInt ("Assign_Stars_level4", 1);
		}
		yield return new WaitForSeconds (0.5f);
		StartCoroutine ("Show_Stars");
	}
	/// <summary>
	/// The rating is read back from PlayerPrefs rather than passed in. Each star appears 0.2
	/// seconds after the one before, so a 3-star result takes 0.6 seconds before the fixed
	/// 1.5-second pause.
	/// </summary>
	IEnumerator Show_Stars ()
	{
		if (PlayerPrefs.GetInt ("Assign_Stars_level4") == 3) {
			yield return new WaitForSeconds (.2f);
			Star1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (.2f);
			Star2.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (.2f);
			Star3.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			
		} else if (PlayerPrefs.GetInt ("Assign_Stars_level4") == 2) {
			yield return new WaitForSeconds (.2f);
			Star1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
			yield return new WaitForSeconds (.2f);
			Star2.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		} else  {
			
			// This branch is taken for any stored value other than 3 or 2, so at least one star is
			// always revealed.
			yield return new WaitForSeconds (.2f);
			Star1.GetComponent <tk2dSprite> ().SetSprite ("star-1");
		}
		
		// The buttons stay as they are until the reveal has finished. GameObject.Find sees only
		// active objects with exactly these names and returns null otherwise. Home_Stars runs
		// last, so saved progress changes only after the animation.
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("Ok").GetComponent <tk2dButton> ().enabled = true;
		GameObject.Find ("Next").GetComponent <tk2dButton> ().enabled = true;
		Home_Stars ();
	}

	/// <summary>
	/// Check_Level chooses which level's keys are touched, and values outside 1 to 5, such as the 0
	/// set on the level-select screen, change nothing. A rating equal to or below the stored best
	/// writes nothing, so replaying a level can never lower its best or add to the total twice.
	/// </summary>
	private void Home_Stars ()
	{
		switch (GameManager.Instance.Check_Level) {
		case 1:
			if (PlayerPrefs.GetInt ("Assign_Stars_level4") > PlayerPrefs.GetInt ("Contained_Star6_1")) {
				PlayerPrefs.SetInt ("Contained_Star6_1", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				// The new count minus ShowStars6_N, the stars already counted, is added to the
				// world total, and ShowStars6_N then holds the new count. Example: a first win with
				// 2 stars adds 2 to the total and turns 0 into 2.
				PlayerPrefs.SetInt ("TotalScore_4", PlayerPrefs.GetInt ("TotalScore_4") + PlayerPrefs.GetInt ("Assign_Stars_level4") - PlayerPrefs.GetInt ("ShowStars6_1"));
				PlayerPrefs.SetInt ("ShowStars6_1", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				// This relights the row up to the new best by looking sprites up by scene name
				// rather than through the fields. Level 1 uses S1 to S3, while later levels use
				// prefixed names such as S2_1, and each name must exist as an active object.
				for (int i=1; i<=PlayerPrefs.GetInt("Contained_Star6_1"); i++) {
					GameObject.Find ("S"+i).GetComponent <tk2dSprite> ().SetSprite ("star-1");
				}	
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt ("Assign_Stars_level4") > PlayerPrefs.GetInt ("Contained_Star6_2")) {
				PlayerPrefs.SetInt ("Contained_Star6_2", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				// Example of an improvement: best and ShowStars6_2 are both 1 and the new rating
				// is 3, so TotalScore_4 grows by 2 and both keys become 3.
				PlayerPrefs.SetInt ("TotalScore_4", PlayerPrefs.GetInt ("TotalScore_4") + PlayerPrefs.GetInt ("Assign_Stars_level4") - PlayerPrefs.GetInt ("ShowStars6_2"));
				PlayerPrefs.SetInt ("ShowStars6_2", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				for (int i=1; i<=PlayerPrefs.GetInt("Contained_Star6_2"); i++) {
					GameObject.Find ("S2_"+i).GetComponent <tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;	
		case 3:
			if (PlayerPrefs.GetInt ("Assign_Stars_level4") > PlayerPrefs.GetInt ("Contained_Star6_3")) {
				PlayerPrefs.SetInt ("Contained_Star6_3", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				PlayerPrefs.SetInt ("TotalScore_4", PlayerPrefs.GetInt ("TotalScore_4") + PlayerPrefs.GetInt ("Assign_Stars_level4") - PlayerPrefs.GetInt ("ShowStars6_3"));
				PlayerPrefs.SetInt ("ShowStars6_3", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				for (int i=1; i<=PlayerPrefs.GetInt("Contained_Star6_3"); i++) {
					GameObject.Find ("S3_"+i).GetComponent <tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;	
		case 4:
			if (PlayerPrefs.GetInt ("Assign_Stars_level4") > PlayerPrefs.GetInt ("Contained_Star6_4")) {
				PlayerPrefs.SetInt ("Contained_Star6_4", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				PlayerPrefs.SetInt ("TotalScore_4", PlayerPrefs.GetInt ("TotalScore_4") + PlayerPrefs.GetInt ("Assign_Stars_level4") - PlayerPrefs.GetInt ("ShowStars6_4"));
				PlayerPrefs.SetInt ("ShowStars6_4", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				for (int i=1; i<=PlayerPrefs.GetInt("Contained_Star6_4"); i++) {
					GameObject.Find ("S4_"+i).GetComponent <tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("Assign_Stars_level4") > PlayerPrefs.GetInt ("Contained_Star6_5")) {
				PlayerPrefs.SetInt ("Contained_Star6_5", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				PlayerPrefs.SetInt ("TotalScore_4", PlayerPrefs.GetInt ("TotalScore_4") + PlayerPrefs.GetInt ("Assign_Stars_level4") - PlayerPrefs.GetInt ("ShowStars6_5"));
				PlayerPrefs.SetInt ("ShowStars6_5", PlayerPrefs.GetInt ("Assign_Stars_level4"));
				for (int i=1; i<=PlayerPrefs.GetInt("Contained_Star6_5"); i++) {
					GameObject.Find ("S5_"+i).GetComponent <tk2dSprite> ().SetSprite ("star-1");
				}
			}
			break;
		}
	}



}
