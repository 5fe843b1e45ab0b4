/*
 * Does the same job as the level-two variant for a different group of five levels, keeping its
 * bests in Contained_Star5_11 and Contained_Star5_2 to Contained_Star5_5, its rating in
 * "Assign_Stars_level3" and its total in "TotalScore_3". Start runs when the scene loads and only
 * reads these keys, to unlock buttons and fill the small stars. The public coroutine Assign_Starts
 * writes the rating from GameManager's remaining time and then starts Show_Stars. Show_Stars
 * reveals the stars, enables Ok and Next, and then calls Home_Stars. Home_Stars writes a new best
 * and adds to the total only when the rating is higher than the stored best.
 */
using System.Collections;
using UnityEngine;

public class Get_Star5 : MonoBehaviour
{
	/// <summary>
	/// Star1 to Star3 are the large result stars that Show_Stars fills in order, with a 0.2 second
	/// pause before each one.
	/// </summary>
	public GameObject Star1;

	public GameObject Star2;

	public GameObject Star3;

	/// <summary>
	/// S1 to S15 are grouped three to a level: S1 to S3 follow Contained_Star5_11, S4 to S6 follow
	/// Contained_Star5_2, and so on up to S13 to S15 for Contained_Star5_5.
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
	/// Level2 to Level5 must carry both a tk2dButton and a tk2dSprite, because Start enables the
	/// first and makes the second opaque white.
	/// </summary>
	public GameObject Level2;

	public GameObject Level3;

	public GameObject Level4;

	public GameObject Level5;

	/// <summary>
	/// Each Level button unlocks when the level before it has a best of at least 1. An unset key
	/// reads as 0 and leaves the button as the scene has it.
	/// </summary>
	private void Start()
	{
		if (PlayerPrefs.GetInt("Contained_Star5_11") >= 1)
		{
			Level2.GetComponent<tk2dButton>().enabled = true;
			Level2.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star5_2") >= 1)
		{
			Level3.GetComponent<tk2dButton>().enabled = true;
			Level3.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star5_3") >= 1)
		{
			Level4.GetComponent<tk2dButton>().enabled = true;
			Level4.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		if (PlayerPrefs.GetInt("Contained_Star5_4") >= 1)
		{
			Level5.GetComponent<tk2dButton>().enabled = true;
			Level5.GetComponent<tk2dSprite>().color = new Vector4(1f, 1f, 1f, 1f);
		}
		// These checks test for an exact count, so only one block applies to each level. For
		// example, a 3 in Contained_Star5_11 fills S1, S2 and S3, while a value outside 1 to 3
		// fills none.
		if (PlayerPrefs.GetInt("Contained_Star5_11") == 1)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_11") == 2)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
			S2.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_11") == 3)
		{
			S1.GetComponent<tk2dSprite>().SetSprite("star-1");
			S2.GetComponent<tk2dSprite>().SetSprite("star-1");
			S3.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_2") == 1)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_2") == 2)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
			S5.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_2") == 3)
		{
			S4.GetComponent<tk2dSprite>().SetSprite("star-1");
			S5.GetComponent<tk2dSprite>().SetSprite("star-1");
			S6.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_3") == 1)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_3") == 2)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
			S8.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_3") == 3)
		{
			S7.GetComponent<tk2dSprite>().SetSprite("star-1");
			S8.GetComponent<tk2dSprite>().SetSprite("star-1");
			S9.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_4") == 1)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_4") == 2)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
			S11.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_4") == 3)
		{
			S10.GetComponent<tk2dSprite>().SetSprite("star-1");
			S11.GetComponent<tk2dSprite>().SetSprite("star-1");
			S12.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		// Contained_Star5_5 only fills S13 to S15, because no Level button in this class depends
		// on it.
		if (PlayerPrefs.GetInt("Contained_Star5_5") == 1)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_5") == 2)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
			S14.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		if (PlayerPrefs.GetInt("Contained_Star5_5") == 3)
		{
			S13.GetComponent<tk2dSprite>().SetSprite("star-1");
			S14.GetComponent<tk2dSprite>().SetSprite("star-1");
			S15.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
	}

	/// <summary>
	/// Pauses one second before reading the remaining time and half a second after writing the
	/// rating, so the rating is stored before Show_Stars starts. Example: 25 seconds gives 3, 12
	/// gives 2, and 10 or less gives 1.
	/// </summary>
	public IEnumerator Assign_Starts()
	{
		yield return new WaitForSeconds(1f);
		// Bands are 3 stars above 20, 2 above 10, and 1 for anything less, so every run writes
		// "Assign_Stars_level3".
		if (GameManager.Instance.Remaining_Time > 20f)
		{
			PlayerPrefs.SetInt("Assign_Stars_level3", 3);
		}
		else if (GameManager.Instance.Remaining_Time > 10f)
		{
			PlayerPrefs.SetInt("Assign_Stars_level3", 2);
		}
		else
		{
			PlayerPrefs.SetInt("Assign_Stars_level3", 1);
		}
		yield return new WaitForSeconds(0.5f);
		// The coroutine is started by name, so this string must match the Show_Stars method on
		// this component.
		StartCoroutine("Show_Stars");
	}

	/// <summary>
	/// Stars appear 0.2 seconds apart up to the rating, and any value other than 3 or 2 shows just
	/// Star1.
	/// </summary>
	private IEnumerator Show_Stars()
	{
		if (PlayerPrefs.GetInt("Assign_Stars_level3") == 3)
		{
			yield return new WaitForSeconds(0.2f);
			Star1.GetComponent<tk2dSprite>().SetSprite("star-1");
			yield return new WaitForSeconds(0.2f);
			Star2.GetComponent<tk2dSprite>().SetSprite("star-1");
			yield return new WaitForSeconds(0.2f);
			Star3.GetComponent<tk2dSprite>().SetSprite("star-1");
		}
		else if (PlayerPrefs.GetInt("Assign_Stars_level3") == 2)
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
		// Waits 1.5 seconds after the last star before enabling the Ok and Next buttons, which are
		// found by name, so the player cannot leave before the stars have appeared.
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("Ok").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Next").GetComponent<tk2dButton>().enabled = true;
		// Home_Stars is called after the buttons are enabled, so the saved best and the total
		// update only after the stars have been shown.
		Home_Stars();
	}

	/// <summary>
	/// GameManager.Instance.Check_Level picks which level's keys to update. A rating that does not
	/// beat the stored best changes nothing, and a Check_Level outside 1 to 5 matches no case.
	/// </summary>
	private void Home_Stars()
	{
		switch (GameManager.Instance.Check_Level)
		{
		case 1:
			if (PlayerPrefs.GetInt("Assign_Stars_level3") > PlayerPrefs.GetInt("Contained_Star5_11"))
			{
				PlayerPrefs.SetInt("Contained_Star5_11", PlayerPrefs.GetInt("Assign_Stars_level3"));
				// The difference between the new count and the stars already counted in the
				// ShowStars key is added to the total, and the key then holds the new count.
				// Example: a stored 2 and a new 3 add 1.
				PlayerPrefs.SetInt("TotalScore_3", PlayerPrefs.GetInt("TotalScore_3") + PlayerPrefs.GetInt("Assign_Stars_level3") - PlayerPrefs.GetInt("ShowStars5_11"));
				PlayerPrefs.SetInt("ShowStars5_11", PlayerPrefs.GetInt("Assign_Stars_level3"));
				// The stars are found by the scene names S1 to S3 up to the new best, not through
				// the S fields, so the scene needs active objects with those names.
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_11"); i++)
				{
					GameObject.Find("S" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt("Assign_Stars_level3") > PlayerPrefs.GetInt("Contained_Star5_2"))
			{
				PlayerPrefs.SetInt("Contained_Star5_2", PlayerPrefs.GetInt("Assign_Stars_level3"));
				// This works like case 1 but uses ShowStars5_2. For example, a stored 1 and a new
				// 2 add 1 to TotalScore_3.
				PlayerPrefs.SetInt("TotalScore_3", PlayerPrefs.GetInt("TotalScore_3") + PlayerPrefs.GetInt("Assign_Stars_level3") - PlayerPrefs.GetInt("ShowStars5_2"));
				PlayerPrefs.SetInt("ShowStars5_2", PlayerPrefs.GetInt("Assign_Stars_level3"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_2"); i++)
				{
					// Cases 2 to 5 look up their stars by the name prefixes S2_, S3_, S4_ and S5_,
					// followed by the star number.
					GameObject.Find("S2_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt("Assign_Stars_level3") > PlayerPrefs.GetInt("Contained_Star5_3"))
			{
				PlayerPrefs.SetInt("Contained_Star5_3", PlayerPrefs.GetInt("Assign_Stars_level3"));
				PlayerPrefs.SetInt("TotalScore_3", PlayerPrefs.GetInt("TotalScore_3") + PlayerPrefs.GetInt("Assign_Stars_level3") - PlayerPrefs.GetInt("ShowStars5_3"));
				PlayerPrefs.SetInt("ShowStars5_3", PlayerPrefs.GetInt("Assign_Stars_level3"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_3"); i++)
				{
					GameObject.Find("S3_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt("Assign_Stars_level3") > PlayerPrefs.GetInt("Contained_Star5_4"))
			{
				PlayerPrefs.SetInt("Contained_Star5_4", PlayerPrefs.GetInt("Assign_Stars_level3"));
				PlayerPrefs.SetInt("TotalScore_3", PlayerPrefs.GetInt("TotalScore_3") + PlayerPrefs.GetInt("Assign_Stars_level3") - PlayerPrefs.GetInt("ShowStars5_4"));
				PlayerPrefs.SetInt("ShowStars5_4", PlayerPrefs.GetInt("Assign_Stars_level3"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_4"); i++)
				{
					GameObject.Find("S4_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt("Assign_Stars_level3") > PlayerPrefs.GetInt("Contained_Star5_5"))
			{
				PlayerPrefs.SetInt("Contained_Star5_5", PlayerPrefs.GetInt("Assign_Stars_level3"));
				PlayerPrefs.SetInt("TotalScore_3", PlayerPrefs.GetInt("TotalScore_3") + PlayerPrefs.GetInt("Assign_Stars_level3") - PlayerPrefs.GetInt("ShowStars5_5"));
				PlayerPrefs.SetInt("ShowStars5_5", PlayerPrefs.GetInt("Assign_Stars_level3"));
				for (int i = 1; i <= PlayerPrefs.GetInt("Contained_Star5_5"); i++)
				{
					GameObject.Find("S5_" + i).GetComponent<tk2dSprite>().SetSprite("star-1");
				}
			}
			break;
		}
		// This log runs after the switch for every Check_Level, including when nothing changed.
		Debug.Log("Total score is = " + PlayerPrefs.GetInt("TotalScore_3"));
	}
}
