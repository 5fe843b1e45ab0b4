using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh through the example host, and plays the steps of a round as a player
/// would: taps, drags and waits.
/// </summary>
public abstract class Play
{
	readonly StringWriter log = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(log);
		Host.Start();
	}

	protected string Log { get { return log.ToString(); } }

	protected static GameManager Game { get { return GameManager.Instance; } }

	protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static float Y(string name) { return GameObject.Find(name).transform.position.y; }

	/// <summary>Loads the shop and taps the level, enabling its button first.</summary>
	protected static void Open(int scene, int level)
	{
		Host.Load(scene);
		Get<tk2dButton>("Level" + level).enabled = true;
		Host.Tap("Level" + level);
	}

	protected static void Key(int amount)
	{
		foreach (char digit in amount.ToString())
		{
			Host.Tap(digit.ToString());
		}
	}

	/// <summary>Keys each item's price, then bags the item.</summary>
	protected static void RingUp(int items)
	{
		for (int i = 0; i < items; i++)
		{
			Host.Wait(4);
			Key(Game.Obj_val);
			Host.Tap("PL");
			Host.Wait(1);
			Host.Drag(Array.FindLast(Engine.Objects(), o => o.tag == "Items").name, 3, -0.5f);
		}
		Host.Wait(1);
	}

	protected static void Pay()
	{
		Host.Tap("Boy");
		Host.Tap("Min");
		Key(Game.Cash_Received);
		Host.Tap("Equal");
		Host.Wait(1);
	}

	/// <summary>Drags into the till every note that the customer handed over.</summary>
	protected static void CountNotes()
	{
		foreach (GameObject note in Engine.Objects())
		{
			if (Handed(note))
			{
				Host.Drag(note.name, 3, -1);
			}
		}
	}

	/// <summary>A note that the customer has handed over.</summary>
	protected static bool Handed(GameObject note)
	{
		return (note.tag == "10" || note.tag == "50" || note.tag == "100") && note.transform.position.x < 3;
	}

	/// <summary>Hands over the change, largest coins first.</summary>
	protected static void GiveChange()
	{
		foreach (GameObject coin in Engine.Objects())
		{
			if (coin.name.StartsWith("Coin") && int.Parse(coin.tag.Replace("rupee", "")) <= Game.Val1_assign)
			{
				Host.Drag(coin.name, 1.8f, 1);
			}
		}
	}

	/// <summary>Plays a round of the level, handing the receipt over with about that much time left.</summary>
	protected static void Round(int scene, int level, float left)
	{
		Open(scene, level);
		RingUp(level + 2);
		Pay();
		CountNotes();
		GiveChange();
		Host.Wait(Game.Remaining_Time - left);
		Host.Drag("Voucher", 2, 1);
		Host.Wait(5);
	}
}
