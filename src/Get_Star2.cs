/*
 * Shows and saves star ratings for a group of five levels, using PlayerPrefs as the only shared
 * state. When the scene starts, Start reads each level's best-star key, unlocks the next level's
 * button once a level has at least one star, and fills that level's small stars. Assign_Starts is
 * a public coroutine that turns GameManager's remaining time into a rating of 1 to 3 and then
 * starts Show_Stars. Show_Stars reveals the large stars one at a time, enables the Ok and Next
 * buttons, and finally calls Home_Stars. Home_Stars saves the rating as the level's new best and
 * adds to the running total, but only when the rating beats the stored best.
 */
using System.Collections;
using UnityEngine;

public class Get_Star2 : MonoBehaviour
{
	/// <summary>
	/// Star1 to Star3 are the large result stars that Show_Stars fills one at a time, 0.2 seconds
	/// apart.
	/// </summary>
	public GameObject Star1;

	public GameObject Star2;

	public GameObject Star3;

	/// <summary>
	/// S1 to S15 are the small per-level stars, three per level in order: S1 to S3 follow
	/// Contained_Star_1, S4 to S6 follow Contained_Star2_2, and so on up to S13 to S15.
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
	/// Level2 to Level5 each need both a tk2dButton and a tk2dSprite, because Start enables the
	/// button and sets the sprite to opaque white when the level before it has a best of at least
	/// 1.
	/// </summary>
	public GameObject Level2;

	public GameObject Level3;

	public GameObject Level4;

	public GameObject Level5;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never set, so a level that has not been
	/// played leaves its next button as the scene has it and fills none of its stars.
	/// </summary>
	private void Start()
	{
		if (PlayerPrefs.GetInt("Contained_Star_1") >= 1)
		{
			Level2.GetComponent<tk2dButton>().enabled = true;
			Level2.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star2_2") >= 1)
		{
			Level3.GetComponent<tk2dButton>().enabled = true;
			Level3.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star3_1") >= 1)
		{
			Level4.GetComponent<tk2dButton>().enabled = true;
			Level4.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star4_1") >= 1)
		{
			Level5.GetComponent<tk2dButton>().enabled = true;
			Level5.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		// The three checks for each level test for an exact count, so only one block can match.
		// For example, 2 in Contained_Star_1 fills S1 and S2 and leaves S3 as it is. A stored
		// value outside 1 to 3 fills nothing.
		if (PlayerPrefs.GetInt("Contained_Star_1") == 1)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star_1") == 2)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
			S2.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star_1") == 3)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
			S2.GetComponent<tk2dSprite>().SetSprite("star-1");
			S3.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star2_2") == 1)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star2_2") == 2)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
			S5.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star2_2") == 3)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
			S5.GetComponent<tk2dSprite>().SetSprite("star-1");
			S6.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star3_1") == 1)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star3_1") == 2)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
			S8.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star3_1") == 3)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
			S8.GetComponent<tk2dSprite>().SetSprite("star-1");
			S9.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star4_1") == 1)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star4_1") == 2)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
			S11.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star4_1") == 3)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
			S11.GetComponent<tk2dSprite>().SetSprite("star-1");
			S12.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		// Contained_Star5_1 drives only S13 to S15, because no Level button in this class depends
		// on it.
		if (PlayerPrefs.GetInt("Contained_Star5_1") == 1)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_1") == 2)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
			S14.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_1") == 3)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
			S14.GetComponent<tk2dSprite>().SetSprite("star-1");
			S15.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
	}

	/// <summary>
	/// Waits one second before reading GameManager.Instance.Remaining_Time, and another half second
	/// after writing the rating, so the key is always set before Show_Stars reads it. Example: 15.0
	/// seconds fails the test against 20 and passes the test against 10, giving 2. Exactly 10.0
	/// gives 1, because both tests are strict.
	/// </summary>
	public IEnumerator Assign_Starts()
	{
		yield return new WaitForSeconds(1f);
		// More than 20 seconds gives 3 stars, more than 10 gives 2 and anything less gives 1, so
		// every run writes the key.
		if (GameManager.Instance.Remaining_Time > 20f)
		{
			PlayerPrefs.SetInt("Assign_Stars_level2", 3);
		}
		else if (GameManager.Instance.Remaining_Time > 10f)
		{
			Debug.Log("Working in 2 stars");
			PlayerPrefs.SetInt("Assign_Stars_level2", 2);
		}
		else
		{
			Debug.Log("Working in 1 stars");
			PlayerPrefs.SetInt("Assign_Stars_level2", 1);
		}
		yield return new WaitForSeconds(0.5f);
		// StartCoroutine with a string only finds an IEnumerator method of that name on this
		// MonoBehaviour, so renaming Show_Stars also means changing this string.
		StartCoroutine("Show_Stars");
	}

	/// <summary>
	/// With a rating of 3 the reveal takes 0.6 seconds and with a rating of 1 it takes 0.2 seconds.
	/// Any value other than 3 or 2 goes to the one-star branch.
	/// </summary>
	private IEnumerator Show_Stars()
	{
		if (PlayerPrefs.GetInt("Assign_Stars_level2") == 3)
		{
			yield return new WaitForSeconds(0.2f);
			Star1.GetComponent<tk2dSprite>().SetSprite("star-1");
			yield return new WaitForSeconds(0.2f);
			Star2.GetComponent<tk2dSprite>().SetSprite("star-1");
			yield return new WaitForSeconds(0.2f);
			Star3.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		else if (PlayerPrefs.GetInt("Assign_Stars_level2") == 2)
		{
			yield return new WaitForSeconds(0.2f);
			Star1.GetComponent<tk2dSprite>().SetSprite("star-1");
			yield return new WaitForSeconds(0.2f);
			Star2.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		else
		{
			yield return new WaitForSeconds(0.2f);
			Star1.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		// Ok and Next are found by object name only after the reveal plus 1.5 seconds, so the
		// player cannot leave before the stars have appeared.
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Ok").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Next").GetComponent<tk2dButton>().enabled = true;
		// Home_Stars runs last, so the saved best and the total change only after the stars have
		// been shown.
		Home_Stars();
	}

	/// <summary>
	/// Check_Level picks which level's keys to update. In every case, a rating equal to or below
	/// the stored best writes nothing and lights nothing, and a Check_Level outside 1 to 5 matches
	/// no case.
	/// </summary>
	private void Home_Stars()
	{
		switch (GameManager.Instance.Check_Level)
		{
		case 1:
			if (PlayerPrefs.GetInt("Assign_Stars_level2") > PlayerPrefs.GetInt("Contained_Star_1"))
			{
				PlayerPrefs.SetInt("Contained_Star_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				// The ShowStars key holds the stars already counted toward the total. The new count
				// minus that value is added to the total, then the key takes the new count.
				// Example: a stored 1 and a new 3 add 2 to the total and store 3.
				PlayerPrefs.SetInt("TotalScore_2", PlayerPrefs.GetInt("TotalScore_2") + PlayerPrefs.GetInt("Assign_Stars_level2") - PlayerPrefs.GetInt("ShowStars1_1"));
				PlayerPrefs.SetInt("ShowStars1_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				// The stars are looked up by scene name, S1 up to the new best, instead of through
				// the S fields, so active objects with those names must exist in the scene.
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star_1"); i++)
				{
					GameObject.Find("S" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
				Debug.Log("Total ascore is = " + PlayerPrefs.GetInt("TotalScore_2"));
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt("Assign_Stars_level2") > PlayerPrefs.GetInt("Contained_Star2_2"))
			{
				PlayerPrefs.SetInt("Contained_Star2_2", PlayerPrefs.GetInt("Assign_Stars_level2"));
				// This works like case 1 but uses ShowStars2_2. For example, a stored 2 and a new
				// 3 raise TotalScore_2 by 1.
				PlayerPrefs.SetInt("TotalScore_2", PlayerPrefs.GetInt("TotalScore_2") + PlayerPrefs.GetInt("Assign_Stars_level2") - PlayerPrefs.GetInt("ShowStars2_2"));
				PlayerPrefs.SetInt("ShowStars2_2", PlayerPrefs.GetInt("Assign_Stars_level2"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star2_2"); i++)
				{
					// Level 2 looks up its stars by the names S22_1 to S22_3. Cases 3 to 5 use the
					// prefixes S32_, S42_ and S52_.
					GameObject.Find("S22_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt("Assign_Stars_level2") > PlayerPrefs.GetInt("Contained_Star3_1"))
			{
				PlayerPrefs.SetInt("Contained_Star3_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				PlayerPrefs.SetInt("TotalScore_2", PlayerPrefs.GetInt("TotalScore_2") + PlayerPrefs.GetInt("Assign_Stars_level2") - PlayerPrefs.GetInt("ShowStars3_3"));
				PlayerPrefs.SetInt("ShowStars3_3", PlayerPrefs.GetInt("Assign_Stars_level2"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star3_1"); i++)
				{
					GameObject.Find("S32_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt("Assign_Stars_level2") > PlayerPrefs.GetInt("Contained_Star4_1"))
			{
				PlayerPrefs.SetInt("Contained_Star4_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				PlayerPrefs.SetInt("TotalScore_2", PlayerPrefs.GetInt("TotalScore_2") + PlayerPrefs.GetInt("Assign_Stars_level2") - PlayerPrefs.GetInt("ShowStars4_1"));
				PlayerPrefs.SetInt("ShowStars4_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star4_1"); i++)
				{
					GameObject.Find("S42_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt("Assign_Stars_level2") > PlayerPrefs.GetInt("Contained_Star5_1"))
			{
				PlayerPrefs.SetInt("Contained_Star5_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				PlayerPrefs.SetInt("TotalScore_2", PlayerPrefs.GetInt("TotalScore_2") + PlayerPrefs.GetInt("Assign_Stars_level2") - PlayerPrefs.GetInt("ShowStars5_1"));
				PlayerPrefs.SetInt("ShowStars5_1", PlayerPrefs.GetInt("Assign_Stars_level2"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_1"); i++)
				{
					GameObject.Find("S52_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		}
	}
}
