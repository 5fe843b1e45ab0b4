/*
 * Tests that check the game's rules by playing it: each test gets the fresh game that Play's
 * constructor builds, with cleared PlayerPrefs, a reset GameManager instance and captured console
 * output. Each test drives scenes through Host taps, drags and waits, then checks text meshes,
 * sprites, button states, GameManager fields, PlayerPrefs and the captured log. Many tests set
 * Game.Val1_assign directly to fix the bill before paying. Log checks look for "load: scene N",
 * "ad:" and "open:" lines, and some take a mark of the log's length so that only output after a
 * step counts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
	[Fact]
	public void PriceEntryIgnoresALeadingZeroRefusesAWrongPriceAndClearKeepsTheBill()
	{
		Open(4, 1);
		Host.Wait(4);
		Host.Tap("0");
		Assert.Equal("", Get<tk2dTextMesh>("MyNum1").text);
		Assert.False(Get<tk2dButton>("PL").enabled);
		int first = Game.Obj_val;
		// The keyed price is one off from the real one, and 99 drops to 98 so it stays two digits.
		// For example, a price of 40 keys 41, and 99 keys 98.
		Key(first == 99 ? 98 : first + 1);
		Host.Tap("PL");
		Assert.Equal("incorrect value", Get<tk2dTextMesh>("Message").text);
		Assert.Equal(0, Game.Val1_assign);
		Host.Tap("Clear");
		Key(first);
		Host.Tap("PL");
		Assert.Equal(first, Game.Val1_assign);
		Host.Wait(1);
		// The item's clone name is built from its price, and dragging it bags the item so the next
		// one appears after the wait.
		Host.Drag(first + "(Clone)", 3, -0.5f);
		Host.Wait(4);
		Key(Game.Obj_val == 99 ? 98 : Game.Obj_val + 1);
		Host.Tap("PL");
		// Clear after a refused second price must wipe only the entry, so Plus still holds the
		// first item's total.
		Host.Tap("Clear");
		Assert.Equal(first.ToString(), Get<tk2dTextMesh>("Plus").text);
		Assert.Equal("", Get<tk2dTextMesh>("MyNum1").text);
	}

	[Theory]
	[InlineData(45, 50, "Cash50")]
	[InlineData(58, 60, "Cash50 Cash10")]
	[InlineData(65, 70, "Cash50 Cash10 2Cash10")]
	[InlineData(99, 100, "Cash100")]
	[InlineData(102, 110, "Cash100 Cash10")]
	[InlineData(120, 150, "Cash100 Cash50")]
	[InlineData(150, 200, "Cash100 1Cash100")]
	[InlineData(220, 250, "Cash100 1Cash100 Cash50")]
	[InlineData(280, 300, "Cash100 1Cash100 2Cash100")]
	[InlineData(350, 400, "Cash100 1Cash100 2Cash100 3Cash100")]
	[InlineData(420, 450, "Cash100 1Cash100 2Cash100 3Cash100 Cash50")]
	public void TheCustomerPaysByTheLadder(int bill, int paid, string notes)
	{
		// Loads the shop without opening a level, and the customer is then made to pay directly
		// for a bill set by hand.
		Host.Load(4);
		Host.Wait(0.1f);
		Game.Val1_assign = bill;
		GameObject.Find("Scene6").SendMessage("Click_Customer");
		Host.Wait(0.5f);
		Assert.Equal(" $" + paid, Get<tk2dTextMesh>("Cash_R").text);
		Assert.Equal(paid, Game.Cash_Received);
		// Names are sorted on both sides, so the order in which the notes spawn does not matter.
		// For example, a bill of 58 is paid as 60, with one Cash50 and one Cash10.
		string[] sent = Engine.Objects().Where(Handed).Select(o => o.name).ToArray();
		Assert.Equal(notes.Split(' ').OrderBy(n => n), sent.OrderBy(n => n));
	}

	[Theory]
	[InlineData(45, 60, "incorrect value", 45)]
	[InlineData(45, 50, "5", 5)]
	[InlineData(120, 150, "30", 30)]
	public void EqualChecksTheAmountPaid(int bill, int keyed, string shown, int owed)
	{
		Open(4, 1);
		RingUp(3);
		Game.Val1_assign = bill;
		Host.Tap("Boy");
		Host.Tap("Min");
		Key(keyed);
		Host.Tap("Equal");
		// A matching amount puts the change owed on Plus and stores it in Val1_assign, so bill 120
		// with 150 keyed shows "30". A wrong amount shows the refusal on Message, leaves the bill
		// unchanged and keeps Equal enabled.
		Assert.Equal(shown, keyed == Game.Cash_Received ? Get<tk2dTextMesh>("Plus").text : Get<tk2dTextMesh>("Message").text);
		Assert.Equal(owed, Game.Val1_assign);
		Assert.Equal(keyed != Game.Cash_Received, Get<tk2dButton>("Equal").enabled);
	}

	[Fact]
	public void TheChangeTrayOpensOnlyWhenTheTillHoldsTheAmountPaid()
	{
		Open(4, 1);
		RingUp(3);
		Game.Val1_assign = 150;
		Host.Tap("Boy");
		Host.Wait(0.5f);
		// A note dragged before Min and Equal must not count: Total_Amount stays 0 and the note
		// stays on screen.
		Host.Drag("Cash100", 3, -1);
		Assert.Equal(0, Game.Total_Amount);
		Assert.True(GameObject.Find("Cash100"));
		Host.Tap("Min");
		Key(200);
		Host.Tap("Equal");
		Host.Wait(1);
		Host.Drag("Cash100", 3, -1);
		Assert.Equal(100, Game.Total_Amount);
		Assert.True(Game.Put_in_Counter);
		Assert.NotEqual("return-balance", Get<tk2dSprite>("Text1").spriteName);
		// The second note brings the till to the 200 paid on a 150 bill, which should close the
		// counter and show the balance prompt.
		Host.Drag("1Cash100", 3, -1);
		Assert.False(Game.Put_in_Counter);
		Assert.Equal("return-balance", Get<tk2dSprite>("Text1").spriteName);
	}

	[Fact]
	public void ACoinAboveTheChangeOwedIsRefusedAndTheLastCoinAsksForTheReceipt()
	{
		Open(4, 1);
		RingUp(3);
		Game.Val1_assign = 48;
		Pay();
		CountNotes();
		// After a 48 bill is paid with 50, 2 is owed. Coin3 is expected to be refused, so it keeps
		// its Drag component and start height, and Coin8 then clears the debt.
		GameObject big = GameObject.Find("Coin3");
		Vector3 start = big.transform.position;
		Host.Drag("Coin3", 1.8f, 1);
		Host.Wait(1);
		Assert.Equal(2, Game.Val1_assign);
		Assert.True(big.GetComponent<Drag>());
		Assert.Equal(start.y, big.transform.position.y, 2);
		Assert.NotEqual("place-receipt", Get<tk2dSprite>("Text1").spriteName);
		Host.Drag("Coin8", 1.8f, 1);
		Assert.Equal(0, Game.Val1_assign);
		Assert.Equal("place-receipt", Get<tk2dSprite>("Text1").spriteName);
		Assert.False(Game.Call_Next);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void LevelNBringsNPlusTwoItems(int level)
	{
		Open(4, level);
		// All but the last of the level + 2 items are rung up here, so Boy must stay disabled. For
		// example, level 3 rings up 4 items, and the 5th enables Boy.
		RingUp(level + 1);
		Assert.False(Get<tk2dButton>("Boy").enabled);
		RingUp(1);
		Host.Wait(4);
		Assert.True(Get<tk2dButton>("Boy").enabled);
		Assert.Equal(level + 2, Engine.Objects().Count(o => o.tag == "Items"));
	}

	[Fact]
	public void RunningOutOfTimeShowsTheFailedPanelAndStopsTheClock()
	{
		Open(4, 1);
		// Waiting 91 seconds outlasts level 1's clock. The extra 2-second wait below shows that
		// the clock has stopped.
		Host.Wait(91);
		Assert.Equal(0.32f, Y("Level_Failed"), 2);
		Assert.Equal("Time: 0", Get<tk2dTextMesh>("Timer").text);
		float left = Game.Remaining_Time;
		Host.Wait(2);
		Assert.Equal(left, Game.Remaining_Time);
		Assert.True(Game.Stop_Time);
		Host.Tap("Failed_Home");
		Host.Wait(0.5f);
		Assert.Contains("load: scene 0", Log);
	}

	[Fact]
	public void TwoFinishedRoundsAskAdMobThenChartboost()
	{
		// One round must not reach Chartboost, and after the second round the AdMob line should
		// come first in the log.
		Round(4, 1, 45);
		Assert.DoesNotContain("Chartboost", Log);
		Round(4, 1, 45);
		Assert.True(Log.IndexOf("ad: AdMob interstitial") < Log.IndexOf("ad: Chartboost"));
	}

	[Theory]
	[InlineData(15, 2)]
	[InlineData(5, 1)]
	[InlineData(70, 3)]
	public void StarsFollowTheTimeLeft(float left, int stars)
	{
		// Round hands over with left + 1 seconds remaining. For example, 15 gives 2 stars, kept in
		// Assign_Stars and Contained_Star and shown as two lit stars.
		Round(4, 1, left + 1);
		Assert.Equal(stars, PlayerPrefs.GetInt("Assign_Stars"));
		Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(s => Get<tk2dSprite>(s).spriteName == "star-1"));
		Assert.Equal(stars, PlayerPrefs.GetInt("Contained_Star"));
	}

	[Theory]
	[InlineData(4, "Contained_Star", "TotalScore")]
	[InlineData(5, "Contained_Star_1", "TotalScore_2")]
	[InlineData(6, "Contained_Star5_11", "TotalScore_3")]
	[InlineData(7, "Contained_Star6_1", "TotalScore_4")]
	[InlineData(8, "Contained_Star7_1", "TotalScore_5")]
	public void OnlyABetterResultIsSavedAndAddedToTheShopTotal(int scene, string best, string total)
	{
		// Rounds with 6, 16 and 46 seconds left raise the best to 1, 2 and 3 stars. The shop total
		// rises by the gain each time, and the last, worse round adds nothing.
		Round(scene, 1, 6);
		Assert.Equal(1, PlayerPrefs.GetInt(total));
		Round(scene, 1, 16);
		Assert.Equal(2, PlayerPrefs.GetInt(total));
		Round(scene, 1, 46);
		Assert.Equal(3, PlayerPrefs.GetInt(total));
		Round(scene, 1, 16);
		Assert.Equal(3, PlayerPrefs.GetInt(best));
		Assert.Equal(3, PlayerPrefs.GetInt(total));
	}

	[Theory]
	[InlineData(2, "TotalScore", 5)]
	[InlineData(3, "TotalScore_2", 6)]
	[InlineData(4, "TotalScore_3", 7)]
	[InlineData(5, "TotalScore_4", 8)]
	public void ALockedShopShowsTheHintAndAnOpenOneLoads(int shop, string total, int scene)
	{
		// On a fresh start the shop is locked. The tap only raises SceneText for under 2 seconds
		// and loads nothing.
		Host.Tap("Shop" + shop);
		Assert.Equal(15, Get<Renderer>("SceneText").sortingOrder);
		Host.Wait(2);
		Assert.Equal(0, Get<Renderer>("SceneText").sortingOrder);
		Assert.DoesNotContain("load: scene " + scene, Log);
		// The previous shop's total unlocks this one once scene 3 reloads.
		PlayerPrefs.SetInt(total, 10);
		Host.Load(3);
		Host.Wait(0.1f);
		Assert.Equal(1, Get<tk2dSprite>("Shop" + shop).color.g);
		Assert.Equal(0, Get<Renderer>("Lock" + (shop - 1)).sortingOrder);
		Host.Tap("Shop" + shop);
		Assert.Contains("load: scene " + scene, Log);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	public void OkAndReplayReloadTheShop(int scene)
	{
		Host.Load(scene);
		// The log's length is marked so only lines logged after the tap are checked.
		int mark = Log.Length;
		Host.Tap("Failed_Replay");
		Host.Wait(0.5f);
		Assert.Contains("load: scene " + scene, Log.Substring(mark));
		mark = Log.Length;
		// Ok is enabled directly so it can be tapped without finishing a round.
		Get<tk2dButton>("Ok").enabled = true;
		Host.Tap("Ok");
		Host.Wait(0.6f);
		Assert.Contains("load: scene " + scene, Log.Substring(mark));
	}

	[Fact]
	public void TheLastShopShowsTheEndButtonsOnceItsLevelFiveHasThreeStars()
	{
		// Three stars on the last shop's level five make Ok show Rate and Calculator instead of
		// loading a scene.
		PlayerPrefs.SetInt("Contained_Star7_5", 3);
		Host.Load(8);
		int mark = Log.Length;
		Get<tk2dButton>("Ok").enabled = true;
		Host.Tap("Ok");
		Host.Wait(1.5f);
		Assert.DoesNotContain("load:", Log.Substring(mark));
		Assert.Equal(1.6889f, Y("Rate"), 2);
		Assert.Equal(6.14f, Y("Calculator"), 2);
		Host.Tap("Rate");
		Host.Wait(0.6f);
		Assert.Contains("open: https://", Log);
		Host.Tap("Replay");
		Host.Wait(0.6f);
		Assert.Contains("load: scene 3", Log.Substring(Log.IndexOf("open:")));
	}

	[Theory]
	[InlineData(3, 2)]
	[InlineData(5, 3)]
	public void EscapeGoesBack(int scene, int back)
	{
		// Escape loads the scene before, as the data pairs show: 3 goes to 2, and 5 goes to 3.
		Host.Load(scene);
		int mark = Log.Length;
		Host.Escape();
		Assert.Contains("load: scene " + back, Log.Substring(mark));
	}

	[Fact]
	public void TheAdTimerPausesWhileAnAdIsReady()
	{
		// While an ad is ready, TimeObject must not count down.
		Game.IsAdReady = true;
		float left = Game.TimeObject;
		Host.Wait(5);
		Assert.Equal(left, Game.TimeObject);
	}
}
