// The command language of the start: each command is the player's input for some frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public static void Run(string line)
	{
		// Everything from the first '#' on is dropped. Splitting with a null separator array
		// splits on any whitespace, and empty entries are removed, so a blank or comment-only line
		// gives no words and runs nothing.
		int comment = line.IndexOf('#');
		string[] words = (comment >= 0 ? line.Substring(0, comment) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// The echo joins the words with single spaces, so a transcript shows each command in one
		// normalised form whatever spacing was typed.
		Console.WriteLine("> " + string.Join(" ", words));
		switch (words[0])
		{
			case "tap":
				// List.Find gives the first object in scene order that has this name and is shown.
				// A hidden object of the same name is passed over. Both the name and the message
				// word must be present, or indexing words throws.
				GameObject target = Engine.objects.Find(o => o.name == words[1] && Shown(o));
				if (target == null)
				{
					Console.WriteLine("No shown object " + words[1]);
					return;
				}
				// The optional fourth word goes on as a string argument. For example, "tap btnOK
				// OnClick" sends OnClick with no value, and then exactly one frame runs.
				target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				Engine.Frame();
				break;
			case "swipe":
				Vector3 from = new Vector3(Number(words[1]), Number(words[2]), 0f);
				Vector3 to = new Vector3(Number(words[3]), Number(words[4]), 0f);
				// For example, "swipe 0 0 100 0 0.1" gives 5 frames. The press frame at (0,0) is
				// followed by steps at x = 20, 40, 60, 80 and 100, and mouseUp is set only on the
				// last one. That makes 6 frames in all.
				int frames = Frames(Number(words[5]));
				Input.mousePosition = from;
				Input.mouseDown = true;
				Engine.Frame();
				for (int i = 1; i <= frames; i++)
				{
					Input.mousePosition = from + (to - from) * ((float)i / frames);
					Input.mouseUp = i == frames;
					Engine.Frame();
				}
				break;
			case "key":
				// Enum.Parse is case-sensitive and throws on a name that is not a KeyCode member.
				Input.keyUp = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Engine.Frame();
				break;
			case "wait":
				// The count is checked against quit on each pass, so a script that sets quit ends
				// the wait early.
				for (int i = Frames(Number(words[1])); i > 0 && !Engine.quit; i--)
				{
					Engine.Frame();
				}
				break;
			case "screen":
				Screen();
				break;
			case "gizmos":
				// Only the object's own active flag is tested here, not its parents', so children
				// of inactive objects still get OnDrawGizmos. The array copy lets handlers add or
				// destroy objects while the loop runs.
				foreach (GameObject obj in Engine.objects.ToArray())
				{
					if (obj.active)
					{
						Engine.Send(obj, "OnDrawGizmos", null);
					}
				}
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static int Frames(float seconds)
	{
		// The result is at least one frame, so "wait 0" still advances one frame. At 0.02 s per
		// frame, one second gives 50 frames.
		return Math.Max(1, (int)Math.Round(seconds / Engine.FrameTime));
	}

	// An object is shown when it and all its parents are active.
	public static bool Shown(GameObject obj)
	{
		// Walking up every parent means one inactive ancestor hides the whole subtree beneath it.
		for (Transform t = obj.transform; t != null; t = t.parent)
		{
			if (!t.gameObject.active)
			{
				return false;
			}
		}
		// An object passes the parent check but is still not shown when it is out of the scene, as
		// prefab templates are.
		return obj.inScene;
	}

	static void Screen()
	{
		string cameras = "";
		// Only active objects that hold a Camera are listed, and they are listed in scene order.
		foreach (GameObject obj in Engine.objects)
		{
			if (obj.active && obj.GetComponent<Camera>() != null)
			{
				cameras += " " + obj.name;
			}
		}
		Console.WriteLine("cameras:" + cameras);
		// Each shown object can print several lines, one for each kind of component it carries,
		// always in the fixed order below.
		foreach (GameObject obj in Engine.objects)
		{
			if (!Shown(obj))
			{
				continue;
			}
			SpriteText text = obj.GetComponent<SpriteText>();
			PackedSprite sprite = obj.GetComponent<PackedSprite>();
			Animation animation = obj.animation;
			PopupScreen popup = obj.GetComponent<PopupScreen>();
			UIButton button = obj.GetComponent<UIButton>();
			UIScrollList list = obj.GetComponent<UIScrollList>();
			if (text != null && !string.IsNullOrEmpty(text.Text))
			{
				Console.WriteLine("text " + obj.name + ": " + text.Text);
			}
			if (sprite != null)
			{
				Console.WriteLine("sprite " + obj.name + (sprite.anim != null ? ": " + sprite.anim : ""));
			}
			if (animation != null && animation.playing != null)
			{
				Console.WriteLine("animation " + obj.name + ": " + animation.playing);
			}
			if (obj.tag == "GoalScoreZone" && obj.renderer.enabled)
			{
				Console.WriteLine("zone " + obj.name + " lit");
			}
			if (button != null && !button.hidden)
			{
				Console.WriteLine("button " + obj.name);
			}
			if (list != null)
			{
				// The list reports the name of the item at its scrolled index, so an empty list
				// would fail on indexing.
				Console.WriteLine("list " + obj.name + ": " + list.items[list.scrolledTo].name);
			}
			if (popup != null)
			{
				// A popup whose OK button is inactive is reported as a yes/no question.
				Console.WriteLine("popup: " + popup.message.Text + (popup.btn_OK.active ? " [OK]" : " [YES] [NO]"));
			}
		}
	}
}
