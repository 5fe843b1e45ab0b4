/*
 * Runs a timed cashier level. Update calls Move_Bag to serve one priced item per order, the player
 * types the item's two-digit price on a keypad through Click1, and Press_Plus checks it and adds
 * it to the running bill in GameManager.Instance.Val1_assign. Once Count_Order reaches the level's
 * order count, the customer can be clicked to hand over cash (Click_Customer). The player then
 * presses Click_Minus, types that cash, and Equal_to turns the bill into the change due. All
 * progress lives in flags and counters on the GameManager singleton, which Start resets before
 * Update first reads them. The level ends in Update, either with the failure panel when the timer
 * runs out or with stars, the completion panel and an advert once Val1_assign is back at zero.
 */
using System.Collections;
using UnityEngine;
public class Scene6 : MonoBehaviour
{
		public GameObject Boy;
	public GameObject Bag;
	public GameObject Text2;
	public GameObject Calculator;
	/// <summary>
	/// Digit slots of the keypad display: MyNum1 holds the first typed digit, MyNum2 the second and
	/// MyNum3 the third, which only cash entry uses.
	/// </summary>
	public tk2dTextMesh MyNum1,MyNum2,MyNum3;
    public tk2dTextMesh Text1;
	/// <summary>
	/// Shows the typed number, then the running bill after Press_Plus or the change due after
	/// Equal_to.
	/// </summary>
	public tk2dTextMesh Plus;
	/// <summary>
	/// Shows the note total the customer hands over, set by Click_Customer.
	/// </summary>
	public tk2dTextMesh Cash_R;
	public tk2dTextMesh Timer;
	public tk2dTextMesh Cash_Returned;
	/// <summary>
	/// Item prefabs; Move_Bag picks one at random, and each name must start with two digits because
	/// those digits become the item's price.
	/// </summary>
	public GameObject[] MyObj;
	/// <summary>
	/// Holds the first two characters of the spawned item's name until they are parsed into
	/// Obj_val.
	/// </summary>
	public string Get_name;


	public GameObject Counter;
	public	GameObject Wallet;
	/// <summary>
	/// Looping pointer toward the bag, started after a correct price.
	/// </summary>
	public GameObject Indicator;
	/// <summary>
	/// Looping pointer toward the counter, started after correct cash.
	/// </summary>
	public GameObject Indicator2;
	/// <summary>
	/// Pulses from Start on, slides to x -4.519 when an entry is wrong, and back to -6.519 on
	/// Click_Clear.
	/// </summary>
	public GameObject Indicator3;



	public GameObject Leve_Bg;
	public GameObject Level_Comp;
	/// <summary>
	/// Slides into view when time runs out; Replay moves it back up.
	/// </summary>
	public GameObject Level_Failed;


	/// <summary>
	/// Stop_Time, Call_Next and Customer_Bill start true, so the timer and the completion check in
	/// Update stay idle until they are cleared; Remaining_Time starts at 90 seconds.
	/// </summary>
	void Start()
	{
		GameManager.Instance.Returned_Amount=1; 
		GameManager.Instance.Amount_Check=true;
		GameManager.Instance.Enter_amount=true;
		GameManager.Instance.Enter_amount2=true;
		GameManager.Instance.Call_Next = true;
		GameManager.Instance.Put_in_Counter=true;
		GameManager.Instance.Press_Val=true;
		GameManager.Instance.Calculate_Total=true;
		GameManager.Instance.Stop_Time=true;
		GameManager.Instance.Customer_Bill=true;
		// Count_Order at zero makes Update serve the first item.
		GameManager.Instance.Count_Order=0;
		GameManager.Instance.Cash_Received=0;
		GameManager.Instance.Count_Press=0;
		GameManager.Instance.Total_Amount=0;
		GameManager.Instance.Remaining_Time=90;
		GameManager.Instance.Returned_Amount2=0;
		MyNum1.text=string.Empty;
		MyNum2.text=string.Empty;
		MyNum3.text=string.Empty;
		Plus.text=string.Empty;
		Text1.text=string.Empty;
		Cash_Returned.text=string.Empty;
		// Both false means the next price-mode key in Click1 is taken as the first digit.
		GameManager.Instance.Press_F1=false;
		GameManager.Instance.Press_F2=false;
		GameObject.Find("Particle_2").GetComponent<Renderer>().sortingOrder=15;
		GameObject.Find("Particle_3").GetComponent<Renderer>().sortingOrder=30;
		Text2.transform.localScale=new Vector2(.5f,.6f);
		Cash_R.text=string.Empty;
		Cash_Returned.text = string.Empty+GameManager.Instance.Returned_Amount2;
		// PL, the customer and Min stay disabled until their step: Click1 enables PL after two
		// price digits, Update enables the customer once all orders are priced, and Click_Customer
		// enables Min.
		GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
		GameManager.Instance.Val1=0;
		GameManager.Instance.Val2=0;
		GameManager.Instance.Val1_assign=0;
		GameManager.Instance.PressPlus=15;
		Boy.GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Min").GetComponent<tk2dButton>().enabled=false;
		// The pingpong loop makes Indicator3 pulse between its scales with no end.
		iTween.ScaleTo(Indicator3,iTween.Hash("scale",new Vector3(.5f,.5f,0),"time",.6f,"easetype", iTween.EaseType.easeInOutSine,"looptype","pingpong"));
		iTween.MoveTo(Leve_Bg,iTween.Hash("x",0f,"y",.32f,"time",0.5f ,"easetype", iTween.EaseType.easeInOutBounce));
		AdsHandler.Instance.VisibleAdmob();

	}
	/// <summary>
	/// Serves one item: the customer walks in, a random prefab is spawned and moved to the counter,
	/// and the calculator slides in. Only after these waits is Enter_amount2 cleared, so Click1
	/// accepts no price digits before the calculator is in place.
	/// </summary>
	public IEnumerator Move_Bag()
	{
		yield return new WaitForSeconds(1);
		iTween.MoveTo(Boy,iTween.Hash("x",1.9f,"y",.1651f,"time",0.8f ,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.3f);
		// Random.Range with int bounds excludes the upper one, so any index of MyObj can be drawn;
		// an empty array leaves no valid index.
		int mynum=Random.Range(0,MyObj.Length);
		GameObject myobj=Instantiate(MyObj[mynum]);
		Get_name=myobj.GetComponent<tk2dSprite>().name;
		// The clone suffix is appended at the end, so the prefix is the prefab's. A name beginning
		// "25" gives Obj_val 25; a name shorter than two characters makes Substring throw, and a
		// prefix that is not a number makes int.Parse throw.
		Get_name=Get_name.Substring(0,2);
		GameManager.Instance.Obj_val=int.Parse(Get_name);
		iTween.MoveTo(myobj,iTween.Hash("x",-3.088384f,"y",-1.337682f,"time",0.8f ,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(.6f);
		iTween.MoveTo(Calculator,iTween.Hash("x",-3.2052f,"y",1.06f,"time",0.5f ,"easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(.7f);
		GameManager.Instance.Enter_amount2=false;
		iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",2.19334f,"time",0.5f ,"easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// Handles a keypad digit, where val 10 stands for the 0 key. Enter_amount2 chooses the mode.
	/// False means a two-digit item price, tracked by Press_F1 and Press_F2. True means a cash
	/// amount of up to three digits, tracked by Count_Press and taken only while Press_Val is
	/// false.
	/// </summary>
	void Click1(int val)
	{
		if(!GameManager.Instance.Enter_amount2)
		{
			if(!GameManager.Instance.Press_F1)
			{
				// A zero as first digit is dropped, so no typed number starts with 0.
				if(val==10)
				{}
				else
				{
					MyNum1.GetComponent<Renderer>().sortingOrder=9;
					MyNum1.text=string.Empty+val;
					GameManager.Instance.Press_F1=true;
					GameManager.Instance.Val1=val;
					Plus.text=string.Empty;
				}
			}
			else if(!GameManager.Instance.Press_F2)
			{
				if(val==10)
					val=0;
				// Clearing Press_Val here is what later lets cash digits through in the other
				// mode.
				GameManager.Instance.Press_Val=false;
				// The first digit moves left to make room for the second.
				MyNum1.transform.position=new Vector3(-2.555547f,1.7535f,0f);
				MyNum2.GetComponent<Renderer>().sortingOrder=9;
				MyNum2.text=string.Empty+val;
                GameManager.Instance.Val2=val;
				GameManager.Instance.Press_F2=true;
				// PL is enabled only now, so Press_Plus always has two price digits to parse.
				GameObject.Find("PL").GetComponent<tk2dButton>().enabled=true;
			}
				// The key sound plays even when a third price digit is ignored.
				GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		}
		else
		{
			if(!GameManager.Instance.Press_Val)
			{
				
				// Count_Press counts accepted cash digits, 0 to 3; a fourth key is ignored until
				// Click_Clear resets it.
				if(GameManager.Instance.Count_Press==0)
				{
					if(val==10)
					{}
					else
					{
						// Earlier digits shift left as more are typed, keeping the number anchored
						// on the right: MyNum1 sits at x -2.38 with one digit, -2.555547 with two
						// and -2.71 with three.
						MyNum1.transform.position=new Vector3(-2.38f,1.7535f,0);
						MyNum1.GetComponent<Renderer>().sortingOrder=9;
						MyNum1.text=string.Empty+val;
						GameManager.Instance.Press_F1=true;
						GameManager.Instance.Val1=val;
						Plus.text=string.Empty;
						GameManager.Instance.Count_Press+=1;
					}
				}
				else if(GameManager.Instance.Count_Press==1)
				{
					
					if(val==10)
						val=0;
					MyNum1.transform.position=new Vector3(-2.555547f,1.7535f,0f);
					MyNum2.GetComponent<Renderer>().sortingOrder=9;
					MyNum2.text=string.Empty+val;
					GameManager.Instance.Val2=val;
					GameManager.Instance.Press_F2=true;
					GameManager.Instance.Count_Press+=1;
				}
				else if(GameManager.Instance.Count_Press==2)
				{
					
					if(val==10)
						val=0;
					MyNum1.transform.position=new Vector3(-2.71f,1.7535f,0f);
					MyNum2.transform.position=new Vector3(-2.55f,1.7535f,0f);
					MyNum3.GetComponent<Renderer>().sortingOrder=9;
					MyNum3.text=string.Empty+val;
					GameManager.Instance.Val3=val;
					GameManager.Instance.Press_F2=true;
					GameManager.Instance.Count_Press+=1;
				}
			}
			// The sound plays even while Press_Val still blocks cash digits.
			GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
			
		}
	}
	/// <summary>
	/// Concatenation, not addition, builds the number: Val1 2 and Val2 5 give "25", so PressPlus is
	/// 25. In price mode a match with Obj_val adds it to the bill, resets the price flags and sets
	/// Enter_amount2. A mismatch shows "incorrect value", and the digits stay until Click_Clear.
	/// </summary>
	void Press_Plus()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
		Plus.text=string.Empty+GameManager.Instance.Val1+GameManager.Instance.Val2;
		Plus.GetComponent<Renderer>().sortingOrder=0;
		GameManager.Instance.PressPlus=int.Parse(Plus.text);


		// In cash mode the value is only shown and parsed; nothing is checked or added.
		if(!GameManager.Instance.Enter_amount2)
		{
			if(GameManager.Instance.Obj_val==GameManager.Instance.PressPlus)
			{
				// Example: a bill of 40 and a correct price of 25 leave Val1_assign at 65.
				GameManager.Instance.Val1_assign=GameManager.Instance.Val1_assign+GameManager.Instance.PressPlus;
				Plus.GetComponent<Renderer>().sortingOrder=9;
				MyNum1.GetComponent<Renderer>().sortingOrder=0;
				MyNum2.GetComponent<Renderer>().sortingOrder=0;
                Indicator.GetComponent<Renderer>().sortingOrder=12;			
				Plus.text=string.Empty+GameManager.Instance.Val1_assign;
				GameManager.Instance.Amount_Check=false;
				GameManager.Instance.Press_F1=false;
				GameManager.Instance.Press_F2=false;
				iTween.MoveTo(Bag,iTween.Hash("x",3.2377f,"y",-1.0032f,"time",0.5f ,"easetype", iTween.EaseType.linear));
				Indicator.transform.position=new Vector2(-2.8115f,-2.2504f);
				iTween.MoveTo(Indicator,iTween.Hash("x",3.2377f,"y",-2.077f,"time",1f,"easetype",iTween.EaseType.linear,"looptype","loop"));
				// Ends price mode; Move_Bag clears it again for the next item.
				GameManager.Instance.Enter_amount2=true;
			}
			else
			{
				MyNum1.transform.position=new Vector3(-2.555547f,1.7535f,0f);
				Text1.text="incorrect value";
				iTween.MoveTo(Indicator3,iTween.Hash("x",-4.519f,"y",1.3733f,"time",0.4f ,"easetype", iTween.EaseType.linear));
			}
		}
	}
	/// <summary>
	/// Resets the keypad entry in either mode, meaning the digits, Val1 to Val3, Count_Press and
	/// both press flags, and the display shows the bill again. Val1_assign, Enter_amount2 and
	/// Press_Val keep their values. PL is disabled, so two new price digits are needed before
	/// Press_Plus.
	/// </summary>
	void Click_Clear()
	{
		GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
		MyNum1.transform.position=new Vector3(-2.3855f,1.7535f,0f);
		MyNum2.transform.position=new Vector3(-2.3855f,1.7535f,0f);
		GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
		GameManager.Instance.Val1=0;
		GameManager.Instance.Val2=0;
		GameManager.Instance.Val3=0;
		MyNum1.text=string.Empty;
		MyNum2.text=string.Empty;
		MyNum3.text=string.Empty;
		Text1.text=string.Empty;
		Plus.text=string.Empty+GameManager.Instance.Val1_assign;
		Plus.GetComponent<Renderer>().sortingOrder=9;
		MyNum1.GetComponent<Renderer>().sortingOrder=9;
		MyNum2.GetComponent<Renderer>().sortingOrder=9;
		MyNum3.GetComponent<Renderer>().sortingOrder=9;
		GameManager.Instance.Count_Press=0;
		GameManager.Instance.Press_F1=false;
		GameManager.Instance.Press_F2=false;
		iTween.MoveTo(Indicator3,iTween.Hash("x",-6.519f,"y",1.3733f,"time",0.4f,"easetype",iTween.EaseType.linear));

	}
	/// <summary>
	/// The first bracket the bill falls below sets Cash_Received and moves the matching note
	/// sprites into view. A bill of 450 or more matches no bracket, so Cash_Received keeps its
	/// earlier value, 0 after Start.
	/// </summary>
	void Click_Customer()
	{
        // All bounds are strict, so cash is always above the bill: a bill of 87 gives 100, 102
        // gives 110 and 49 gives 50.
        if(GameManager.Instance.Val1_assign<50)
		{
			Cash_R.text=" $50";
			GameManager.Instance.Cash_Received=50;
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.Val1_assign<60)
		{
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash10"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			Cash_R.text=" $60";
			GameManager.Instance.Cash_Received=60;
		}
		else if(GameManager.Instance.Val1_assign<70)
		{
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash10"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("2Cash10"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			Cash_R.text=" $70";
			GameManager.Instance.Cash_Received=70;
		}
		else if(GameManager.Instance.Val1_assign<100)
		{
			Cash_R.text=" $100";
			GameManager.Instance.Cash_Received=100;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.Val1_assign<105)
		{
			Cash_R.text=" $110";
			GameManager.Instance.Cash_Received=110;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash10"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.Val1_assign<130)
		{
			Cash_R.text=" $150";
			GameManager.Instance.Cash_Received=150;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.Val1_assign<200)
		{
			Cash_R.text=" $200";
			GameManager.Instance.Cash_Received=200;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("1Cash100"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			
		}
		else if(GameManager.Instance.Val1_assign<250)
		{
			Cash_R.text=" $250";
			GameManager.Instance.Cash_Received=250;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("1Cash100"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			
		}
		else if(GameManager.Instance.Val1_assign<300)
		{
			Cash_R.text=" $300";
			GameManager.Instance.Cash_Received=300;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("1Cash100"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("2Cash100"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			
		}
		else if(GameManager.Instance.Val1_assign<400)
		{
			Cash_R.text=" $400";
			GameManager.Instance.Cash_Received=400;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("1Cash100"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("2Cash100"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("3Cash100"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			
		}
		else if(GameManager.Instance.Val1_assign<450)
		{
			Cash_R.text=" $450";
			GameManager.Instance.Cash_Received=450;
			iTween.MoveTo(GameObject.Find("Cash100"),iTween.Hash("x",2.080103f,"y",.8890951f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("1Cash100"),iTween.Hash("x",2.080103f,"y",.4174f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("2Cash100"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("3Cash100"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("Cash50"),iTween.Hash("x",2.080103f,"y",0f,"time",.1f ,"easetype", iTween.EaseType.linear));
			
		}
		// After any bracket the prompt leaves, the customer can't be clicked again and Min becomes
		// usable.
		Wallet.GetComponent<Renderer>().sortingOrder=4;
		iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",6.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
		Boy.GetComponent<tk2dButton>().enabled=false; 
		GameObject.Find("Min").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Cus_Sound").GetComponent<AudioSource>().Play();
		// Amount_Customer brings the prompt back with its new sprite half a second later.
		StartCoroutine("Amount_Customer");

	}
	/// <summary>
	/// The wait outlasts the 0.3 s move out, so the sprite swaps only after the prompt is off
	/// screen.
	/// </summary>
	IEnumerator Amount_Customer()
	{
		yield return new WaitForSeconds(.5f);
		Text2.GetComponent<tk2dSprite>().SetSprite("enter-amount-=");
		Text2.transform.localScale=new Vector2(.8f/2f,.6f);
		iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",2.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
	}

	/// <summary>
	/// Switches Click1 to cash mode and disables Min until Click_Customer enables it again.
	/// </summary>
	void Click_Minus()
	{
		GameManager.Instance.Enter_amount2=true;
		GameObject.Find("Min").GetComponent<tk2dButton>().enabled=false;
	}
	/// <summary>
	/// Reads only two-digit or three-digit cash entries; any other Count_Press is ignored. On a
	/// match the bill minus the cash is negative, and removing the first character of its text
	/// drops the minus sign. Example: bill 87 and cash 100 give -13, the text "-13" becomes "13",
	/// and Val1_assign is 13.
	/// </summary>
	void Equal_to()
	{
		if(GameManager.Instance.Count_Press==2)
		{
			GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
			MyNum1.GetComponent<Renderer>().sortingOrder=0;
			MyNum2.GetComponent<Renderer>().sortingOrder=0;
			Plus.text=string.Empty+GameManager.Instance.Val1+GameManager.Instance.Val2;
			Plus.GetComponent<Renderer>().sortingOrder=9;
			GameManager.Instance.PressEqual=int.Parse(Plus.text);
			if(GameManager.Instance.PressEqual==GameManager.Instance.Cash_Received)
			{

				// A typed entry is at least 10, so a match requires cash set by a bracket, and
				// bracket cash is always above the bill; the removed character is therefore the
				// sign.
				GameManager.Instance.Val1_assign=GameManager.Instance.Val1_assign-GameManager.Instance.Cash_Received;
				Plus.text=string.Empty+GameManager.Instance.Val1_assign;
				Plus.text=Plus.text.Remove(0,1);
				GameManager.Instance.Val1_assign=int.Parse(Plus.text);
				iTween.MoveTo(Counter,iTween.Hash("x",3.07f,"y",-1.504142f,"time",.5f,"easetype",iTween.EaseType.linear));
				GameManager.Instance.Calculate_Total=false;
				// Disabling Equal keeps the subtraction from being applied twice.
				GameObject.Find("Equal").GetComponent<tk2dButton>().enabled=false;
				Indicator2.GetComponent<Renderer>().sortingOrder=20;
				Indicator2.transform.position=new Vector2(3.25f,.6196f);
				iTween.MoveTo(Indicator2,iTween.Hash("x",3.2377f,"y",-1.5893f,"time",.8f ,"easetype", iTween.EaseType.linear,"looptype","loop"));
				Text1.GetComponent<Renderer>().sortingOrder=0;
			}
			else
			{
				// On a mismatch the digits stay until Click_Clear.
				Text1.GetComponent<Renderer>().sortingOrder=9;
				Text1.text="incorrect value";
				iTween.MoveTo(Indicator3,iTween.Hash("x",-4.519f,"y",1.3733f,"time",0.4f ,"easetype", iTween.EaseType.linear));
			}
		}
		else if(GameManager.Instance.Count_Press==3)
		{
			GameObject.Find("Button_Sound").GetComponent<AudioSource>().Play();
			MyNum1.GetComponent<Renderer>().sortingOrder=0;
			MyNum2.GetComponent<Renderer>().sortingOrder=0;
			MyNum3.GetComponent<Renderer>().sortingOrder=0;
			Plus.text=string.Empty+GameManager.Instance.Val1+GameManager.Instance.Val2+GameManager.Instance.Val3;
			Plus.GetComponent<Renderer>().sortingOrder=9;
			GameManager.Instance.PressEqual=int.Parse(Plus.text);
			if(GameManager.Instance.PressEqual==GameManager.Instance.Cash_Received)
			{
				GameManager.Instance.Val1_assign=GameManager.Instance.Val1_assign-GameManager.Instance.Cash_Received;
				Plus.text=string.Empty+GameManager.Instance.Val1_assign;
				Plus.text=Plus.text.Remove(0,1);
				GameManager.Instance.Val1_assign=int.Parse(Plus.text);
				iTween.MoveTo(Counter,iTween.Hash("x",3.07f,"y",-1.504142f,"time",.5f,"easetype",iTween.EaseType.linear));
				GameObject.Find("Equal").GetComponent<tk2dButton>().enabled=false;
				GameManager.Instance.Calculate_Total=false;
				Indicator2.GetComponent<Renderer>().sortingOrder=20;
				Indicator2.transform.position=new Vector2(3.25f,.6196f);
				iTween.MoveTo(Indicator2,iTween.Hash("x",3.2377f,"y",-1.5893f,"time",.8f ,"easetype", iTween.EaseType.linear,"looptype","loop"));
				Text1.GetComponent<Renderer>().sortingOrder=0;
			}
			else
			{
				Text1.GetComponent<Renderer>().sortingOrder=9;
				Text1.text="incorrect value";
				iTween.MoveTo(Indicator3,iTween.Hash("x",-4.519f,"y",1.3733f,"time",0.4f ,"easetype", iTween.EaseType.linear));
			}
		}
	}

	/// <summary>
	/// Update starts this once all orders are priced; the wait matches the 0.3 s move out before
	/// the prompt returns with the "text" sprite.
	/// </summary>
	IEnumerator Receive_Cash()
	{
		yield return new WaitForSeconds(.3f);
		Text2.GetComponent<tk2dSprite>().SetSprite("text");
		iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",2.19334f,"time",0.5f ,"easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// The 0.4 s wait lets the sound start before build index 0 is loaded.
	/// </summary>
	IEnumerator Home()
	{
		GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.4f);
		Application.LoadLevel(0);
		
	}
	/// <summary>
	/// Reloads the level by finding which scene marker object exists and loading its build index:
	/// Scene6 loads 4, Scene9 5, Scene5 6, Scene11 7 and Scene12 8.
	/// </summary>
	IEnumerator Replay()
	{
		GameObject.Find("Level_Sound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(.4f);
		if(GameObject.Find("Scene6"))
		{
			Application.LoadLevel(4);
		}
		if(GameObject.Find("Scene9"))
		{
			Application.LoadLevel(5);
		}
		if(GameObject.Find("Scene5"))
		{
			Application.LoadLevel(6);
		}
		if(GameObject.Find("Scene11"))
		{
			Application.LoadLevel(7);
		}		
		if(GameObject.Find("Scene12"))
		{
			Application.LoadLevel(8);
		}
		iTween.MoveTo(Level_Failed,iTween.Hash("x",0f,"y",6.32f,"time",0.5f ,"easetype", iTween.EaseType.easeInOutBounce));

	}
	/// <summary>
	/// After a 3 s delay, runs the same completion presentation as Update without stars or adverts,
	/// and sets Call_Next and Stop_Time to halt the completion check and the timer.
	/// </summary>
	IEnumerator Show_Bill()
	{
		yield return new WaitForSeconds(3);
		iTween.MoveTo(Level_Comp,iTween.Hash("x",0f,"y",0.32f,"time",1f,"easetype",iTween.EaseType.easeInOutBounce));
		Bag.transform.localScale=new Vector3(.6f,.6f,0f);
		// Parenting makes the bag travel with the customer off screen to x 8.535765.
		Bag.transform.parent=Boy.transform;
		iTween.MoveTo(Bag,iTween.Hash("x",1.535765f,"y",0.06139523f,"time",.5f ,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(Boy,iTween.Hash("x",8.535765f,"time",.7f,"delay",.9f ,"easetype", iTween.EaseType.linear));
		GameManager.Instance.Call_Next=true;
		GameManager.Instance.Stop_Time=true;
		Timer.GetComponent<Renderer>().sortingOrder=0;

	}




	void Update()
	{
		// GetKey is true every frame the key is held, so loading build index 3 is requested each
		// of those frames.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(3);
		}
		// Level n serves n + 2 orders: level 1 needs 3 and level 5 needs 7.
		if(GameManager.Instance.Check_Level==1)
		{
			// Click_Level blocks a second Move_Bag while an item is in progress; it has to be
			// false again before the next order starts.
			if(GameManager.Instance.Count_Order<3 && !GameManager.Instance.Click_Level)
			{
				StartCoroutine("Move_Bag");
				GameManager.Instance.Click_Level=true;
				
			}
			// When all orders are priced and time remains, payment opens once. Count_Order is
			// bumped past the target so the block does not repeat: on level 1, 3 becomes 4.
			if(GameManager.Instance.Count_Order==3)
			{
				if(GameManager.Instance.Remaining_Time>0)
				{
					GameManager.Instance.Returned_Amount=0;
					iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",5.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
					GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
					Boy.GetComponent<tk2dButton>().enabled=true; 
					StartCoroutine("Receive_Cash");
					GameManager.Instance.Count_Order=4;
				}
			}
		}
		else if(GameManager.Instance.Check_Level==2)
		{
			// Same flow with 4 orders; Count_Order then goes to 5, and levels 3 to 5 follow the
			// same pattern.
			if(GameManager.Instance.Count_Order<4 && !GameManager.Instance.Click_Level)
			{
				StartCoroutine("Move_Bag");
				GameManager.Instance.Click_Level=true;
				
			}
			if(GameManager.Instance.Count_Order==4)
			{
				if(GameManager.Instance.Remaining_Time>0)
				{
					GameManager.Instance.Returned_Amount=0;
					iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",5.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
					GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
					Boy.GetComponent<tk2dButton>().enabled=true; 
					StartCoroutine("Receive_Cash");
					GameManager.Instance.Count_Order=5;
				}
			}
		}
		else if(GameManager.Instance.Check_Level==3)
		{
			if(GameManager.Instance.Count_Order<5 && !GameManager.Instance.Click_Level)
			{
				StartCoroutine("Move_Bag");
				GameManager.Instance.Click_Level=true;
				
			}
			if(GameManager.Instance.Count_Order==5)
			{
				if(GameManager.Instance.Remaining_Time>0)
				{
					GameManager.Instance.Returned_Amount=0;
					iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",5.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
					GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
					Boy.GetComponent<tk2dButton>().enabled=true; 
					StartCoroutine("Receive_Cash");
					GameManager.Instance.Count_Order=6;
				}
			}
		}
		else if(GameManager.Instance.Check_Level==4)
		{
			if(GameManager.Instance.Count_Order<6 && !GameManager.Instance.Click_Level)
			{
				StartCoroutine("Move_Bag");
				GameManager.Instance.Click_Level=true;
				
			}
			if(GameManager.Instance.Count_Order==6)
			{
				if(GameManager.Instance.Remaining_Time>0)
				{
					GameManager.Instance.Returned_Amount=0;
					iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",5.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
					GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
					Boy.GetComponent<tk2dButton>().enabled=true; 
					StartCoroutine("Receive_Cash");
					GameManager.Instance.Count_Order=7;
				}
			}
		}
		else if(GameManager.Instance.Check_Level==5)
		{
			if(GameManager.Instance.Count_Order<7 && !GameManager.Instance.Click_Level)
			{
				StartCoroutine("Move_Bag");
				GameManager.Instance.Click_Level=true;
				
			}
			if(GameManager.Instance.Count_Order==7)
			{
				if(GameManager.Instance.Remaining_Time>0)
				{
					GameManager.Instance.Returned_Amount=0;
					iTween.MoveTo(Text2,iTween.Hash("x",-.3995759f,"y",5.19334f,"time",0.3f,"easetype",iTween.EaseType.linear));
					GameObject.Find("PL").GetComponent<tk2dButton>().enabled=false;
					Boy.GetComponent<tk2dButton>().enabled=true; 
					StartCoroutine("Receive_Cash");
					GameManager.Instance.Count_Order=8;
				}
			}
		}




		// The timer runs only while Stop_Time is false, and the display truncates, so 12.7 seconds
		// shows as 12.
		if(GameManager.Instance.Remaining_Time>0 && !GameManager.Instance.Stop_Time)
		{
			GameManager.Instance.Remaining_Time-=Time.deltaTime;
			Timer.text="Time: "+(int)GameManager.Instance.Remaining_Time;
		}
		else if(GameManager.Instance.Remaining_Time<=0 && !GameManager.Instance.Stop_Time)
		{
			iTween.MoveTo(Level_Failed,iTween.Hash("x",0f,"y",0.32f,"time",0.5f ,"easetype", iTween.EaseType.easeInOutBounce));
			Indicator.GetComponent<Renderer>().sortingOrder=0;
			Indicator2.GetComponent<Renderer>().sortingOrder=0;
			Indicator3.GetComponent<Renderer>().sortingOrder=0;
			GameObject.Find("Indicator4").GetComponent<Renderer>().sortingOrder=0;
			GameManager.Instance.Amount_Check=true;
			GameManager.Instance.Stop_Time=true;

		}
		// Completion requires the change counted down to exactly zero within time, with Call_Next
		// and Customer_Bill cleared to false after Start set them true. Setting both back to true
		// below makes this run once.
		if(GameManager.Instance.Val1_assign==0 && !GameManager.Instance.Call_Next && GameManager.Instance.Remaining_Time>0 && !GameManager.Instance.Customer_Bill)
		{
			GameObject.Find("Particle_3").GetComponent<ParticleSystem>().Play();
			// Only the first marker found gets its star coroutine; each scene uses its own
			// component type.
			if(GameObject.Find("Scene6"))
			{
				GameObject.Find("Scene6").GetComponent<Get_Star>().StartCoroutine("Assign_Starts");
			}
			else if(GameObject.Find("Scene9"))
			{
				GameObject.Find("Scene9").GetComponent<Get_Star2>().StartCoroutine("Assign_Starts");
			}
			else if(GameObject.Find("Scene5"))
			{
				GameObject.Find("Scene5").GetComponent<Get_Star5>().StartCoroutine("Assign_Starts");
			}
			else if(GameObject.Find("Scene11"))
			{
				GameObject.Find("Scene11").GetComponent<Get_Star6>().StartCoroutine("Assign_Starts");
			}
			else if(GameObject.Find("Scene12"))
			{
				GameObject.Find("Scene12").GetComponent<Get_Star7>().StartCoroutine("Assign_Starts");
			}
            iTween.MoveTo(Level_Comp,iTween.Hash("x",0f,"y",0.32f,"time",1f ,"easetype", iTween.EaseType.easeInOutBounce));
			Bag.transform.localScale=new Vector3(.6f,.6f,0f);
			Bag.transform.parent=Boy.transform;
			iTween.MoveTo(Bag,iTween.Hash("x",1.535765f,"y",0.06139523f,"time",.5f ,"easetype", iTween.EaseType.linear));
			iTween.MoveTo(Boy,iTween.Hash("x",8.535765f,"time",.7f,"delay",.9f ,"easetype", iTween.EaseType.linear));
			GameManager.Instance.Call_Next=true;
			GameManager.Instance.Stop_Time=true;
			GameManager.Instance.Customer_Bill=true;
			Timer.GetComponent<Renderer>().sortingOrder=0;


			Indicator.GetComponent<Renderer>().sortingOrder=0;
			// Showads alternates the interstitial: Admob when false, Chartboost when true,
			// flipping on each completion.
			if(!GameManager.Instance.Showads)
			{
				AdsHandler.Instance.ShowAdmobInterstitial();
				GameManager.Instance.Showads=true;
			}
			else
			{
				AdsHandler.Instance.ShowChartboost();
				GameManager.Instance.Showads=false;
			}
		}
	}
}
