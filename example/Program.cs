// The host's part: starts the game at scene 0, opens the street (3), then plays the player's typed
// commands, one a line, as the engine would deliver taps, drags and keys.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	const float Step = 1 / 30f;

	public static void Start()
	{
		Scenes.Register();
		Load(0);
		Load(3);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
		case "tap":
			Tap(words[1]);
			break;
		case "drag":
			Drag(words[1], Number(words[2]), Number(words[3]));
			break;
		case "wait":
			Wait(Number(words[1]));
			break;
		case "key":
			Escape();
			break;
		case "load":
			Load(int.Parse(words[1]));
			break;
		case "show":
			Show(words);
			break;
		default:
			Console.WriteLine("commands: tap NAME, drag NAME X Y, wait SECONDS, key escape, load N, show [NAME...]");
			break;
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>The object with that name; where names repeat, the newest, drawn on top.</summary>
	static GameObject Named(string name)
	{
		GameObject found = Array.FindLast(Engine.Objects(), o => o.name == name);
		if (!found)
		{
			Console.WriteLine("no object named " + name);
		}
		return found;
	}

	public static void Tap(string name)
	{
		GameObject button = Named(name);
		if (button)
		{
			Engine.Frame(Step, () => button.SendMessage("OnMouseUpAsButton"));
		}
	}

	/// <summary>Presses on the object, moves the pointer to the world point over several frames, releases.</summary>
	public static void Drag(string name, float x, float y)
	{
		GameObject held = Named(name);
		if (!held)
		{
			return;
		}
		Vector3 from = held.transform.position;
		Input.mousePosition = from;
		Engine.Frame(Step, () => held.SendMessage("OnMouseDown"));
		for (int i = 1; i <= 6 && held; i++)
		{
			Input.mousePosition = new Vector3(from.x + (x - from.x) * i / 6, from.y + (y - from.y) * i / 6, 0);
			Engine.Frame(Step, () => held.SendMessage("OnMouseDrag"));
		}
		if (held)
		{
			Engine.Frame(Step, () => held.SendMessage("OnMouseUp"));
		}
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
		{
			Engine.Frame(Step);
		}
	}

	public static void Escape()
	{
		Engine.Frame(Step, () => Input.held = KeyCode.Escape);
		Input.held = KeyCode.None;
	}

	public static void Load(int index)
	{
		Application.LoadLevel(index);
		Engine.Frame(Step);
	}

	static void Show(string[] words)
	{
		if (words.Length == 1)
		{
			Console.WriteLine(string.Join(" ", Array.ConvertAll(Engine.Objects(), o => o.name)));
			return;
		}
		for (int i = 1; i < words.Length; i++)
		{
			GameObject thing = Named(words[i]);
			if (!thing)
			{
				continue;
			}
			string about = thing.name + ": at " + thing.transform.position;
			if (thing.tag != "Untagged")
			{
				about += ", tag " + thing.tag;
			}
			if (thing.GetComponent<Renderer>())
			{
				about += ", order " + thing.GetComponent<Renderer>().sortingOrder;
			}
			if (thing.GetComponent<tk2dTextMesh>())
			{
				about += ", text \"" + thing.GetComponent<tk2dTextMesh>().text + "\"";
			}
			tk2dSprite sprite = thing.GetComponent<tk2dSprite>();
			if (sprite)
			{
				about += ", sprite " + (sprite.spriteName ?? "-") + ", colour " + sprite.color;
			}
			if (thing.GetComponent<tk2dButton>())
			{
				about += thing.GetComponent<tk2dButton>().enabled ? ", button on" : ", button off";
			}
			Console.WriteLine(about);
		}
	}
}

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			Console.WriteLine("> " + line);
			Host.Run(line);
		}
	}
}
