// Shared by the tests: each starts from a new scene and empty PlayerPrefs, as a first start does,
// and drives the game with the start's commands.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameFlowController game;
	protected StringWriter output = new StringWriter();

	protected GameTest()
	{
		System.Console.SetOut(output);
		typeof(PopupScreen).GetField("onClicked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		PlayerPrefs.DeleteAll();
		Start();
	}

	// Builds the scene and runs its first frame, as the start does.
	protected void Start()
	{
		game = GameScene.Build();
		Engine.Frame();
	}

	protected void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Commands.Run(command);
		}
	}

	protected GameObject Shown(string name)
	{
		return Engine.objects.Find(o => o.name == name && Commands.Shown(o));
	}

	protected string Text(string name)
	{
		return Shown(name).GetComponent<SpriteText>().Text;
	}

	protected string Popup()
	{
		return Commands.Shown(game.popupScreen.gameObject) ? game.popupScreen.message.Text : null;
	}

	protected static int Saved(PlayerPrefsKeys key)
	{
		return GameFlowController.LoadData(key.ToString());
	}
}
