using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played from its start.</summary>
public class JobTests : Play
{
	[Fact]
	public void StreetSetsUpAdsAndOpensTheFirstShop()
	{
		Assert.Contains("ad: Unity Ads initialised in test mode", Log);
		Assert.Contains("ad: AdMob banner hidden", Log);
		Host.Wait(2.5f);
		Assert.Equal(1, GameObject.Find("Shop5").transform.localScale.x, 2);
		Host.Tap("Shop1");
		Assert.Contains("sound: Click_Sound", Log);
		Assert.True(GameObject.Find("Scene6"));
	}

	[Fact]
	public void LevelPickerSetsTheLevelAndSlidesAway()
	{
		Host.Load(4);
		Host.Wait(1);
		Assert.Equal(0.32f, Y("Leve_Bg"), 2);
		Get<tk2dButton>("Level3").enabled = true;
		Host.Tap("Level3");
		Host.Wait(1);
		Assert.Equal(3, Game.Check_Level);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.InRange(Game.Remaining_Time, 73, 75);
		Assert.Equal(6.14f, Y("Leve_Bg"), 2);
	}

	[Fact]
	public void RingingUpAnItemAddsItToTheBillAndTheBag()
	{
		Open(4, 1);
		Host.Wait(4);
		int price = Game.Obj_val;
		Key(price);
		Host.Tap("PL");
		Assert.Equal(price.ToString(), Get<tk2dTextMesh>("Plus").text);
		Host.Wait(1);
		Host.Drag(price + "(Clone)", 3, -0.5f);
		Assert.Equal(1, Game.Count_Order);
		Assert.True(Cursor.visible);
		Assert.Contains("particles: Particle_2", Log);
	}

	[Fact]
	public void TakingThePaymentWorksOutTheChange()
	{
		Open(4, 1);
		RingUp(3);
		int bill = Game.Val1_assign;
		Host.Tap("Boy");
		Assert.Equal(" $" + Game.Cash_Received, Get<tk2dTextMesh>("Cash_R").text);
		Assert.True(Get<tk2dButton>("Min").enabled);
		Host.Tap("Min");
		Key(Game.Cash_Received);
		Host.Tap("Equal");
		Assert.Equal((Game.Cash_Received - bill).ToString(), Get<tk2dTextMesh>("Plus").text);
		Host.Wait(1);
		Assert.Equal(3.07f, GameObject.Find("Counter").transform.position.x, 2);
	}

	[Fact]
	public void CashChangeAndReceiptAreHandedOver()
	{
		Open(4, 1);
		RingUp(3);
		Pay();
		int change = Game.Val1_assign;
		CountNotes();
		Assert.True(Cursor.visible);
		Assert.Equal("return-balance", Get<tk2dSprite>("Text1").spriteName);
		GiveChange();
		Assert.True(Cursor.visible);
		Assert.Equal("Cash Returned = " + change, Get<tk2dTextMesh>("Cash_Returned").text);
		Assert.Equal("place-receipt", Get<tk2dSprite>("Text1").spriteName);
		Assert.Contains("sound: Thank_Sound", Log);
		Host.Wait(1);
		Assert.Equal(0.3f, GameObject.Find("Voucher").transform.localScale.x, 2);
		Host.Drag("Voucher", 2, 1);
		Assert.True(Cursor.visible);
		Assert.True(GameObject.Find("Voucher").transform.parent == GameObject.Find("Boy").transform);
	}

	[Fact]
	public void AFinishedRoundShowsTheCompletePanel()
	{
		Round(4, 1, 45);
		Assert.Equal(0.32f, Y("Level_Comp"), 2);
		Assert.True(Game.Stop_Time);
		Assert.Contains("particles: Particle_3", Log);
		Assert.Contains("ad: AdMob interstitial", Log);
		Assert.True(GameObject.Find("Bag").transform.parent == GameObject.Find("Boy").transform);
	}

	[Theory]
	[InlineData(4, "Scene6", "TotalScore")]
	[InlineData(5, "Scene9", "TotalScore_2")]
	[InlineData(6, "Scene5", "TotalScore_3")]
	[InlineData(7, "Scene11", "TotalScore_4")]
	[InlineData(8, "Scene12", "TotalScore_5")]
	public void StarsAreSavedAndUnlockTheNextLevel(int scene, string root, string total)
	{
		Round(scene, 1, 45);
		Assert.True(GameObject.Find(root));
		Assert.Equal("star-1", Get<tk2dSprite>("Star3").spriteName);
		Assert.True(Get<tk2dButton>("Ok").enabled);
		Assert.Equal(3, PlayerPrefs.GetInt(total));
		Host.Load(scene);
		Host.Wait(0.1f);
		Assert.True(Get<tk2dButton>("Level2").enabled);
		Assert.Equal(1, Get<tk2dSprite>("Level2").color.r);
		Assert.Equal("star-1", Get<tk2dSprite>("S3").spriteName);
	}

	[Fact]
	public void AdTimerFlagsAnAdAfterAMinute()
	{
		Host.Wait(30);
		Assert.InRange(Game.TimeObject, 29, 31);
		Host.Wait(31);
		Assert.True(Game.IsAdReady);
		Assert.Equal(60, Game.TimeObject);
	}
}
