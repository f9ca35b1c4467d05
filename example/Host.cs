// Unity's part at play time: turns typed actions into clicks, key presses and physics messages, runs
// frames of 0.02 s, and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	static List<GameObject> shownObjects;
	static readonly Dictionary<GameObject, string> screen = new(), seen = new();

	public static void Start(int scene = 0)
	{
		Scenes.Register();
		Engine.Load(scene);
		Show(true);
	}

	/// <summary>The object of that name in the current scene, an active one first.</summary>
	public static GameObject Find(string name) =>
		Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

	public static void Run(string line)
	{
		var words = line.Trim().Split(' ');
		string name = string.Join(" ", words.Skip(1));
		var car = GameObject.FindWithTag("car");
		try
		{
			switch (words[0])
			{
				case "wait":
					for (int n = (int)Math.Round(double.Parse(name, CultureInfo.InvariantCulture) / Engine.frame); n > 0; n--) Frame();
					break;
				case "click":
					var button = Engine.objects.Select(o => o.activeInHierarchy && o.name == name ? o.GetComponent<Button>() : null)
						.FirstOrDefault(b => b != null);
					if (button == null || !button.interactable) throw new InvalidOperationException();
					EventSystem.current.currentSelectedGameObject = button.gameObject;
					button.onClick();
					Frame();
					break;
				case "key":
					Engine.Press(Enum.Parse<KeyCode>(name));
					break;
				case "stay":
					var trigger = GameObject.FindWithTag(words[1]).GetComponent<Collider>();
					for (int n = int.Parse(words[2]); n > 0; n--)
					{
						car.SendMessage("OnTriggerStay", trigger);
						Frame();
					}
					break;
				case "leave":
					car.SendMessage("OnTriggerExit", GameObject.FindWithTag(name).GetComponent<Collider>());
					Frame();
					break;
				case "reach":
					GameObject.FindWithTag(name).SendMessage("OnTriggerEnter", GameObject.FindWithTag("man").GetComponent<Collider>());
					Frame();
					break;
				case "hit":
					car.SendMessage("OnCollisionEnter", new Collision { gameObject = Find(name) ?? throw new InvalidOperationException() });
					Frame();
					break;
				default:
					throw new InvalidOperationException();
			}
		}
		catch (Exception)
		{
			Console.WriteLine("can't do here: " + line);
		}
		Show(true);
	}

	static void Frame()
	{
		Engine.Frame();
		Show(false);
	}

	/// <summary>
	/// Prints the scene when it changes, and each object shown or hidden with its text, fill or disabled
	/// button: after each frame what was shown or hidden, with how it looked before it was hidden; after
	/// each action all that changed.
	/// </summary>
	static void Show(bool all)
	{
		if (shownObjects != Engine.objects)
		{
			shownObjects = Engine.objects;
			screen.Clear();
			seen.Clear();
			Console.WriteLine("== scene " + Application.loadedLevelName);
		}
		foreach (var o in Engine.objects)
		{
			string state = !o.activeInHierarchy ? "hidden" : "shown"
				+ (o.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "")
				+ (o.GetComponent<Image>() is Image image ? " fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) : "")
				+ (o.GetComponent<Button>() is { interactable: false } ? " disabled" : "");
			string printed = screen.GetValueOrDefault(o, "hidden"), last = seen.GetValueOrDefault(o, printed);
			if (all ? state != printed : (state == "hidden") != (printed == "hidden"))
			{
				if (state == "hidden" && last != printed && last != "hidden") Console.WriteLine(o.name + ": " + last);
				Console.WriteLine(o.name + ": " + state);
				screen[o] = state;
			}
			seen[o] = state;
		}
	}
}
