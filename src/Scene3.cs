/*
 * Shop-select screen. Awake sets up Unity Ads and hides the AdMob banner. Start unlocks shops from
 * saved totals, hides the hint text and resets GameManager.Shop_Val. It also scales the five shops
 * in one after another, walks the boy and girl into place, rocks the tree, and starts Move_Boy,
 * which repeats their walk. Select_Shop(shop) loads shop 1's scene at once. The others open only
 * with at least 10 stars in the previous shop's total; otherwise the hint shows for 1.5 seconds.
 * Escape returns to scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Scene3 : MonoBehaviour
{
	public GameObject Boy1;
	public GameObject Girl;
	public GameObject Tree1;
	public GameObject Shop1;
	public GameObject Shop2;
	public GameObject Shop3;
	public GameObject Shop4;
	public GameObject Shop5;
	public GameObject Lock1;
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public tk2dTextMesh SceneText;

	
	void Awake()
	{	
		// The second argument turns on Unity Ads test mode.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",true);
		AdsHandler.Instance.HideAdmob();
	}

	void Start () 
	{
	
		// Each shop unlocks from the previous one's total, as in Select_Shop: 10 stars in
		// TotalScore opens Shop2 and its lock, Lock1, TotalScore_2 opens Shop3 and Lock2, and so
		// on. A key that was never saved reads as 0 and stays locked.
		if(PlayerPrefs.GetInt("TotalScore")>=10)
		{
			Shop2.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			// Sorting order 0 hides the lock behind the shop sprite; Shop1 has no lock of its own.
			Lock1.GetComponent<Renderer>().sortingOrder=0;
		}
		if(PlayerPrefs.GetInt("TotalScore_2")>=10)
		{
			Shop3.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			Lock2.GetComponent<Renderer>().sortingOrder=0;
		}
		if(PlayerPrefs.GetInt("TotalScore_3")>=10)
		{
			Shop4.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			Lock3.GetComponent<Renderer>().sortingOrder=0;
		}
		if(PlayerPrefs.GetInt("TotalScore_4")>=10)
		{
			Shop5.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
			Lock4.GetComponent<Renderer>().sortingOrder=0;
		}
		if(PlayerPrefs.GetInt("TotalScore_5")>=10)
		{
			Shop5.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		}
		// The hint is set here but kept at sorting order 0. Select_Shop raises it when a locked
		// shop is tapped.
		SceneText.text="Collect Atleast 10 stars from Previous level to Unlock ";
		SceneText.GetComponent<Renderer>().sortingOrder=0;

		GameManager.Instance.Shop_Val=0;

		// Delays of 0.3, 0.6, 1, 1.3 and 1.6 seconds make the shops grow to full size one after
		// another, each over 0.5 seconds.
		iTween.ScaleTo(Shop1, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo(Shop2, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo(Shop3, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo(Shop4, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5f, "delay", 1.3f, "easetype", iTween.EaseType.easeInOutQuart));
		iTween.ScaleTo(Shop5, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.5f, "delay", 1.6f, "easetype", iTween.EaseType.easeInOutQuart));
		
		iTween.MoveTo(Boy1, iTween.Hash("x",-2.334, "y", 0.1559f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Girl, iTween.Hash("x",2.3648, "y", -1.15f, "time", 1f, "easetype", iTween.EaseType.linear));
		// The pingpong loop swings the tree between its start angle and z -10 for as long as the
		// scene runs.
		iTween.RotateTo(Tree1, iTween.Hash("z", -10f, "time", 1f, "easetype", "linear", "looptype", "pingpong"));
		StartCoroutine ("Move_Boy");
	}

	/// <summary>
	/// One walk cycle takes four one-second waits. Each step flips a sprite by scaling x to -1 or 1
	/// and moves it. The last step returns both to the spots Start moves them to, then starts a
	/// fresh Move_Boy, so the cycle repeats.
	/// </summary>
	IEnumerator Move_Boy()
	{
		
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(Boy1, iTween.Hash("scale", new Vector3(-1,1,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Boy1, iTween.Hash("x",-2.78, "y", 0.3951f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Girl, iTween.Hash("scale", new Vector3(-1,1,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Girl, iTween.Hash("x",0.6039f, "y", 3.61f, "time", 2f, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo(Boy1, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Boy1, iTween.Hash("x",-2.105, "y", 0.7629f, "time", 1f, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		// A 0.001-second move jumps both characters to a new spot in effect, not a walk.
		iTween.MoveTo(Boy1, iTween.Hash("x",-2.8093, "y", -0.3154f, "time", 0.001f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Girl, iTween.Hash("x",-0.98, "y", -2.368f, "time", 0.001f, "easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(Girl, iTween.Hash("scale", new Vector3(-1,1,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Girl, iTween.Hash("scale", new Vector3(1,1,0), "time", 0.1f, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		iTween.MoveTo(Boy1, iTween.Hash("x",-2.334, "y", 0.1559f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Girl, iTween.Hash("x",2.3648, "y", -1.15f, "time", 1f, "easetype", iTween.EaseType.linear));
		StartCoroutine (Move_Boy());
	}
	
	IEnumerator Select_Shop(int shop)
	{
		// Shop 1 has no lock check. Shops 2 to 5 each check the total of the shop before, as Start
		// does for shops 2 to 5.
		switch(shop)
		{
		case 1:
			Application.LoadLevel (4);
			break;
			
		case 2:	
			if(PlayerPrefs.GetInt("TotalScore")>=10)
			{
				Application.LoadLevel (5);
			}
			else
			{
				// Order 15 brings the hint text in front so the player sees why the shop did not
				// open.
				SceneText.GetComponent<Renderer>().sortingOrder=15;
			}
			break;
			
		case 3:
			if(PlayerPrefs.GetInt("TotalScore_2")>=10)
			{
				Application.LoadLevel (6);
			}
			else
			{
				SceneText.GetComponent<Renderer>().sortingOrder=15;
			}
			break;
			
		case 4:
			if(PlayerPrefs.GetInt("TotalScore_3")>=10)
			{
				Application.LoadLevel (7);
			}
			else
			{
				SceneText.GetComponent<Renderer>().sortingOrder=15;
			}
			break;
			
		case 5:
			if(PlayerPrefs.GetInt("TotalScore_4")>=10)
			{
				Application.LoadLevel (8);
			}
			else
			{
				SceneText.GetComponent<Renderer>().sortingOrder=15;
			}
			break;
		}
		
		// The click sound plays for every shop value, locked or not, after the switch.
		GameObject.Find("Click_Sound").GetComponent<AudioSource>().Play();
		// 1.5 seconds later the hint drops back to order 0 and is hidden again.
		yield return new WaitForSeconds(1.5f);
		SceneText.GetComponent<Renderer>().sortingOrder=0;
	}
	
	void Update () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape goes back to scene 2 with no sound or delay.
			Application.LoadLevel (2);
		}
	}
}
