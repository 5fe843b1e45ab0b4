// The host's part: lays out in code each scene that the scripts load, as the engine would build it
// from its scene file. Art is blank: objects carry only the components that the scripts read.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1);
	static readonly string[] Prices = { "12", "25", "38", "47", "53", "61" };

	public static void Register()
	{
		Engine.AddScene(0, First);
		Engine.AddScene(3, Street);
		Engine.AddScene(4, () => Shop<Get_Star, Levels>("Scene6", "", "Home1"));
		Engine.AddScene(5, () => Shop<Get_Star2, Levels2>("Scene9", "2", "Next"));
		Engine.AddScene(6, () => Shop<Get_Star5, Levels5>("Scene5", "", "Next"));
		Engine.AddScene(7, () => Shop<Get_Star6, Levels6>("Scene11", "", "Next"));
		Engine.AddScene(8, () => Shop<Get_Star7, Levels7>("Scene12", "", "Next"));
	}

	/// <summary>Scene 0: the object that carries SoundController, made once and kept across loads.</summary>
	static void First()
	{
		if (!GameObject.Find("SoundController"))
		{
			new GameObject("SoundController").AddComponent<SoundController>();
		}
	}

	static void Street()
	{
		GameObject root = new GameObject("Scene3");
		Scene3 street = root.AddComponent<Scene3>();
		street.Boy1 = Sprite("Boy1", -2.8093f, -0.3154f).gameObject;
		street.Girl = Sprite("Girl", -0.98f, -2.368f).gameObject;
		street.Tree1 = Sprite("Tree1", 3.5f, 2f).gameObject;
		GameObject[] shops = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			shops[i] = Button("Shop" + (i + 1), -4 + 2 * i, 1.5f, root, "Select_Shop", i + 1).gameObject;
			if (i > 0)
			{
				shops[i].GetComponent<tk2dSprite>().color = Grey;
			}
			shops[i].transform.localScale = new Vector3(0, 0, 0);
		}
		street.Shop1 = shops[0];
		street.Shop2 = shops[1];
		street.Shop3 = shops[2];
		street.Shop4 = shops[3];
		street.Shop5 = shops[4];
		street.Lock1 = Lock("Lock1", -2);
		street.Lock2 = Lock("Lock2", 0);
		street.Lock3 = Lock("Lock3", 2);
		street.Lock4 = Lock("Lock4", 4);
		street.SceneText = Text("SceneText", 0, -3);
		Sound("Click_Sound");
	}

	static GameObject Lock(string name, float x)
	{
		GameObject padlock = Sprite(name, x, 1.5f).gameObject;
		padlock.GetComponent<Renderer>().sortingOrder = 5;
		return padlock;
	}

	/// <summary>
	/// A shop: its root carries Scene6, the shop's star keeper and level picker. Level n's menu stars
	/// after the first are named S{n}{mid}_1 to S{n}{mid}_3, as that shop's Home_Stars finds them.
	/// </summary>
	static void Shop<TStars, TLevels>(string rootName, string mid, string leave) where TStars : MonoBehaviour, new() where TLevels : MonoBehaviour, new()
	{
		GameObject root = new GameObject(rootName);
		Scene6 shop = root.AddComponent<Scene6>();
		TStars stars = root.AddComponent<TStars>();
		TLevels levels = root.AddComponent<TLevels>();

		GameObject panel = Sprite("Leve_Bg", 0, 6.14f).gameObject;
		Button("Level1", -3, 2, root, "Click_Level", 1);
		for (int n = 2; n <= 5; n++)
		{
			tk2dButton level = Button("Level" + n, -3 + 1.5f * (n - 1), 2, root, "Click_Level", n);
			level.enabled = false;
			level.GetComponent<tk2dSprite>().color = Grey;
			Wire(stars, "Level" + n, level.gameObject);
		}
		for (int i = 1; i <= 15; i++)
		{
			int n = (i - 1) / 3 + 1, k = (i - 1) % 3 + 1;
			Wire(stars, "S" + i, Sprite(n == 1 ? "S" + k : "S" + n + mid + "_" + k, -3.5f + 0.5f * i, 1).gameObject);
		}
		GameObject complete = Sprite("Level_Comp", 0, 6.32f).gameObject;
		string star = typeof(TStars) == typeof(Get_Star) ? "Start" : "Star";
		for (int i = 1; i <= 3; i++)
		{
			Wire(stars, star + i, Sprite("Star" + i, -1 + i, 6.5f).gameObject);
		}
		Button("Ok", -1, 5.5f, root, "Click_Ok").enabled = false;
		Button(leave, 1, 5.5f, root, "Home2").enabled = false;
		GameObject failed = Sprite("Level_Failed", 0, 6.32f).gameObject;
		Button("Failed_Home", -1, 6, root, "Home");
		Button("Failed_Replay", 1, 6, root, "Replay");
		Wire(levels, "Leve_Bg", panel);
		Wire(levels, "Levelcomp", complete);
		if (levels is Levels7 last)
		{
			last.Home = Button("Home", 0, -6, root, "Home1").gameObject;
			last.Replay = Button("Replay", 0, -6, root, "Replay1").gameObject;
			last.Rate = Button("Rate", 0, -6, root, "Rate1").gameObject;
		}

		shop.Leve_Bg = panel;
		shop.Level_Comp = complete;
		shop.Level_Failed = failed;
		shop.Boy = Button("Boy", 8, 0.1651f, root, "Click_Customer").gameObject;
		shop.Bag = Sprite("Bag", 7.267926f, -1.0032f).gameObject;
		shop.Text2 = Sprite("Text1", -0.3995759f, 6.19334f).gameObject;
		shop.Calculator = Sprite("Calculator", -3.2052f, 6).gameObject;
		for (int d = 0; d <= 9; d++)
		{
			Button(d.ToString(), -3.5f + 0.3f * d, 0.5f, root, "Click1", d == 0 ? 10 : d);
		}
		Button("PL", -3.5f, 0, root, "Press_Plus");
		Button("Clear", -3, 0, root, "Click_Clear");
		Button("Min", -2.5f, 0, root, "Click_Minus");
		Button("Equal", -2, 0, root, "Equal_to");
		shop.MyNum1 = Text("MyNum1", -2.3855f, 1.7535f);
		shop.MyNum2 = Text("MyNum2", -2.3855f, 1.7535f);
		shop.MyNum3 = Text("MyNum3", -2.3855f, 1.7535f);
		shop.Text1 = Text("Message", -0.4f, 1.4f);
		shop.Plus = Text("Plus", -2.5f, 1.7535f);
		shop.Cash_R = Text("Cash_R", 2, 2.5f);
		shop.Timer = Text("Timer", 3.5f, 3);
		shop.Cash_Returned = Text("Cash_Returned", 0, 2.5f);
		shop.MyObj = new GameObject[Prices.Length];
		for (int i = 0; i < Prices.Length; i++)
		{
			GameObject item = Engine.Prefab(Prices[i]);
			item.AddComponent<tk2dSprite>();
			item.AddComponent<Drag>();
			item.tag = "Items";
			item.transform.position = new Vector3(9, -1.337682f, 0);
			shop.MyObj[i] = item;
		}
		shop.Counter = Sprite("Counter", 7, -1.504142f).gameObject;
		shop.Wallet = Sprite("Wallet", 2.5f, 0.5f).gameObject;
		shop.Indicator = Sprite("Indicator", -8.2377f, -2.077f).gameObject;
		shop.Indicator2 = Sprite("Indicator2", 6.2377f, 0.6196f).gameObject;
		shop.Indicator3 = Sprite("Indicator3", -6.519f, 1.3733f).gameObject;
		Sprite("Indicator4", 8.8994f, 0.6543f);
		Sprite("Indicator5", 7.82f, -0.1516f);
		foreach (string name in new[] { "Particle_2", "Particle_3" })
		{
			new GameObject(name).AddComponent<ParticleSystem>().gameObject.AddComponent<Renderer>();
		}
		foreach (string name in new[] { "Button_Sound", "Cus_Sound", "Level_Sound", "Cash_Sound", "Particle_Sound", "Thank_Sound", "Thank_Sound2" })
		{
			Sound(name);
		}
		foreach (string name in new[] { "Cash50", "Cash10", "2Cash10", "Cash100", "1Cash100", "2Cash100", "3Cash100" })
		{
			Draggable(name, name.Substring(name.IndexOf("Cash") + 4), 9, 1);
		}
		string[] coins = { "50rupee", "50rupee", "10rupee", "10rupee", "10rupee", "10rupee", "5rupee", "02rupee", "02rupee", "01rupee" };
		for (int i = 0; i < coins.Length; i++)
		{
			Draggable("Coin" + (i + 1), coins[i], 2.2f + 0.25f * i, -2.6f);
		}
		Draggable("Voucher", "Untagged", 3.5f, -2.2f).transform.localScale = new Vector3(0, 0, 0);
	}

	/// <summary>Sets a script's public field by name, as the engine does from a scene file.</summary>
	static void Wire(object script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(script, value);
	}

	static GameObject Draggable(string name, string tag, float x, float y)
	{
		GameObject thing = Sprite(name, x, y).gameObject;
		thing.AddComponent<Drag>();
		thing.tag = tag;
		return thing;
	}

	static tk2dSprite Sprite(string name, float x, float y)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		return thing.AddComponent<tk2dSprite>();
	}

	static tk2dTextMesh Text(string name, float x, float y)
	{
		GameObject thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, 0);
		return thing.AddComponent<tk2dTextMesh>();
	}

	static tk2dButton Button(string name, float x, float y, GameObject target, string message, object argument = null)
	{
		tk2dButton button = Sprite(name, x, y).gameObject.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		button.messageArgument = argument;
		return button;
	}

	static void Sound(string name)
	{
		new GameObject(name).AddComponent<AudioSource>();
	}
}
