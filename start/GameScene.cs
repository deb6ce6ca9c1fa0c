// Builds the game's scene: the objects, components and references that loading the scene does in the engine.
using System.Collections.Generic;
using UnityEngine;

public static class GameScene
{
	public static GameFlowController Build()
	{
		// The previous scene is cleared first, and time, input, random seed and social state are
		// reset. Each Build therefore starts from the same state and can be run again, for example
		// between tests.
		Engine.NewScene();
		// The returned GameFlowController is the hub: most references made below are stored on it
		// or point back to it.
		GameFlowController game = Obj("GameFlowController").AddComponent<GameFlowController>();

		// Cameras
		game.kickBallCamera = Cam("KickBallCamera", false);
		game.aimCamera = Cam("AimCamera", false);
		game.MenuCamera = Cam("MenuCamera", true);
		game.MenuCamera_Bkg = Cam("MenuCamera_Bkg", true);
		game.hudCamera = Cam("HUDCamera", false);
		game.hudCamera_Player02 = Cam("HUDCamera_Player02", false);
		game.popupCamera = Cam("PopupCamera", false);
		game.scoreCamera = Cam("ScoreCamera", false);
		game.replayCamera = Cam("ReplayCamera", false);
		game.hudReplayCamera = Cam("HUDReplayCamera", false);
		Camera storeCamera = Cam("StorePanelCamera", false);

		// Pitch: ground, free-kick marks, ball and wall
		Box(Obj("Ground", null, 0f, -0.5f, 10f), Vector3.zero, new Vector3(200f, 1f, 200f), false);
		GameObject marks = Obj("FreeKickPositionManager");
		game.fkPositionManager = marks.AddComponent<FreeKickPositionManager>();
		float[] markX = { 0f, -3f, 3f };
		for (int i = 0; i < markX.Length; i++)
		{
			// The marks sit at x = 0, -3 and 3, named Mark01, Mark02 and Mark03, all on the z = 0
			// line.
			GameObject mark = Obj("Mark0" + (i + 1), marks, markX[i], 0f, 0f);
			mark.tag = "FreeKickMark";
			// Each mark faces the point (0, 0, 20) on the centre line. For example, Mark02 at x =
			// -3 gets the forward direction (3, 0, 20).
			mark.transform.forward = new Vector3(-markX[i], 0f, 20f);
			// The ball mark is raised 0.11, the ball's collider radius, so a ball placed there
			// rests on the ground. The wall mark lies 9.15 out along the mark's local z.
			Obj("BallMark", mark, 0f, 0.11f, 0f);
			Obj("WallMark", mark, 0f, 0f, 9.15f);
		}

		// The ball starts at the same 0.11 height as its collider radius, resting on the ground at
		// the centre mark.
		GameObject ballObj = Obj("Ball", null, 0f, 0.11f, 0f);
		ballObj.tag = "Ball";
		ballObj.AddComponent<SphereCollider>().radius = 0.11f;
		ballObj.AddComponent<Rigidbody>();
		ballObj.AddComponent<Renderer>();
		game.ball = ballObj.AddComponent<Ball>();
		game.ball.maxShootForce = 9.2f;
		game.ball.gameManager = game;
		// Assets makes named placeholder objects, here ball01 to ball08, rather than loading
		// anything.
		game.ball.ballModelsList = Assets<Material>("ball", 8);

		// The wall starts 9.15 in front of the centre mark, matching Mark01's WallMark.
		GameObject wallObj = Obj("Wall", null, 0f, 0f, 9.15f);
		game.wall = wallObj.AddComponent<Wall>();
		game.wall.fkPositionManager = game.fkPositionManager;
		game.wall.playerPoses = Assets<Mesh>("player_pose", 3);
		game.wall.shirtModelsList = Assets<Material>("shirt", 5);
		// The collider is 1.8 tall and centred at 0.9, so its bottom edge is on the ground.
		Box(wallObj, new Vector3(0f, 0.9f, 0f), new Vector3(2.4f, 1.8f, 0.4f), false);
		// The wall's collision detector is a GoalBarsManager that does not play a sound on
		// collision, and it gets the wall01 and wall02 clips.
		game.wallCollisionDetector = Bars(wallObj, false);
		Obj("Shadow", wallObj);
		for (int i = 1; i <= 4; i++)
		{
			// Players sit at x = -0.9, -0.3, 0.3 and 0.9, 0.6 apart and centred on the wall.
			GameObject player = Obj("Player0" + i, wallObj, -1.5f + 0.6f * i, 0f, 0f);
			player.AddComponent<MeshFilter>();
			player.AddComponent<Renderer>();
		}

		// Goal: mouth, target, score zones, bars, net and the missed-goal trigger
		GameObject goalObj = Obj("Goal", null, 0f, 1.22f, 20.5f);
		Box(goalObj, Vector3.zero, new Vector3(7.32f, 2.44f, 1f), true);
		game.goalManager = goalObj.AddComponent<GoalManager>();
		Sound(goalObj, "goal");

		// Off deactivates and returns the same object, so the target starts hidden but stays in
		// the scene's object list.
		GameObject targetObj = Off(Obj("Target"));
		game.target = targetObj.AddComponent<Target>();
		game.target.label = Label(targetObj, "label_target");
		// The label starts inactive on its own as well, so it stays hidden even once the target
		// object is turned on.
		game.target.label_anim = Off(game.target.label.gameObject).AddComponent<Animation>();
		game.target.kickCamera = game.kickBallCamera.transform;
		game.goalManager.target = game.target;

		GameObject zones = Obj("ScoreManager");
		game.scoreManager = zones.AddComponent<ScoreManager>();
		game.scoreManager.gameFlowController = game;
		foreach (string row in new string[] { "Top", "Bottom" })
		{
			string[] columns = { "Left", "Middle", "Right" };
			for (int i = 0; i < columns.Length; i++)
			{
				// Columns land at x = -2.44, 0 and 2.44, and rows at heights 1.83 and 0.61. The
				// six 2.44 by 1.22 tiles exactly cover the 7.32 by 2.44 mouth, for example
				// Collider_Top_Left at (-2.44, 1.83). At z = 21.1 with depth 0.2 they sit just
				// behind the mouth trigger.
				GameObject zone = Obj("Collider_" + row + "_" + columns[i], zones, 2.44f * (i - 1), row == "Top" ? 1.83f : 0.61f, 21.1f);
				zone.tag = "GoalScoreZone";
				Box(zone, Vector3.zero, new Vector3(2.44f, 1.22f, 0.2f), true);
				// Commands' screen reports a zone as lit when this renderer is enabled.
				zone.AddComponent<Renderer>();
			}
		}

		GameObject barsObj = Obj("GoalBars");
		game.goalBarsManager = Bars(barsObj, true);
		// The posts are centred at x = ±3.72, which is 3.66 plus half their 0.12 thickness, so
		// their inner faces meet the mouth's edges. The crossbar at 2.5 likewise sits just on top
		// of the 2.44 height, and its 7.56 width spans the posts' outer faces.
		Box(barsObj, new Vector3(-3.72f, 1.22f, 20.06f), new Vector3(0.12f, 2.44f, 0.12f), false);
		Box(barsObj, new Vector3(3.72f, 1.22f, 20.06f), new Vector3(0.12f, 2.44f, 0.12f), false);
		Box(barsObj, new Vector3(0f, 2.5f, 20.06f), new Vector3(7.56f, 0.12f, 0.12f), false);
		// The net's box spans z 22.1 to 22.3 and is solid, not a trigger.
		Box(Obj("Net"), new Vector3(0f, 1.3f, 22.2f), new Vector3(8f, 2.6f, 0.2f), false);

		GameObject missedObj = Obj("MissedGoal");
		game.triggerMissedGoal = missedObj.AddComponent<TriggerMissedGoal>();
		Fx(missedObj, "missed");
		// This trigger spans x -40 to 40, height 0 to 20 and z 23 to 33, all behind the net.
		Box(missedObj, new Vector3(0f, 10f, 28f), new Vector3(80f, 20f, 10f), true);

		DistanceCalculator distance = Obj("DistanceCalculator").AddComponent<DistanceCalculator>();
		distance.goal = goalObj.transform;
		distance.wall = wallObj.transform;

		// Aiming and input
		game.aimCameraController = game.aimCamera.gameObject.AddComponent<AimCameraController>();
		game.aimCameraController.ball = game.ball;
		game.aimCameraController.gameFlowController = game;
		game.inputManager = Obj("InputManager").AddComponent<InputManager>();
		game.inputManager.gameFlowController = game;

		// Menu
		GameObject menu = Obj("MainMenu", game.MenuCamera.gameObject);
		menu.AddComponent<MainMenuController>().gameFlowController = game;
		game.mainMenuPanelManager = menu.AddComponent<UIPanelManager>();
		// The top bar is created here but only used by the store, which receives it below.
		GameObject topBar = Obj("TopBar", game.MenuCamera.gameObject);
		GameObject modeSelection = Obj("ModeSelection", menu);
		// There is one lock per listed mode, named from the enum value, for example
		// Lock_BeatTheClock.
		foreach (GameMode mode in new GameMode[] { GameMode.BeatTheClock, GameMode.SuddenDeath, GameMode.TwoPlayers })
		{
			GameObject lockIcon = Obj("Lock_" + mode, modeSelection);
			lockIcon.AddComponent<PackedSprite>();
			lockIcon.AddComponent<Lock>().mode = mode;
		}

		// HUDs, tutorial hands and the replay button
		GameObject shootIcon = Obj("ShootIcon");
		shootIcon.AddComponent<PackedSprite>().width = 20f;
		// Making the icon a prefab takes it out of the scene, so it runs nothing itself and only
		// serves as the template both HUDs share.
		Engine.MakePrefab(shootIcon);
		game.hudManager = Hud(game, game.hudCamera, "HUD_Player01", "Player 1", shootIcon);
		game.hudManager_Player02 = Hud(game, game.hudCamera_Player02, "HUD_Player02", "Player 2", shootIcon);
		game.tutorialController_Player01 = Tutorial(game, game.hudCamera, "TutorialController_Player01");
		game.tutorialController_Player02 = Tutorial(game, game.hudCamera_Player02, "TutorialController_Player02");
		// SM_HUD is placed 100 units along z under the player-one HUD camera.
		GameObject smHud = Obj("SM_HUD", game.hudCamera.gameObject, 0f, 0f, 100f);
		smHud.layer = 9;
		// The skip-replay button starts inactive under the replay HUD camera.
		game.btnSkipReplay = Off(Button("btnSkipReplay", game.hudReplayCamera.gameObject));

		GameObject turnObj = Obj("PlayerTurnController");
		game.playerTurnController = turnObj.AddComponent<PlayerTurnController>();
		game.playerTurnController.gameFlowController = game;
		game.playerTurnController.SM_HUD = smHud;
		game.playerTurnController.hudManager_Player01 = game.hudManager;
		game.playerTurnController.hudManager_Player02 = game.hudManager_Player02;
		game.playerTurnController.scoreManager = game.scoreManager;
		// Fx gives the turn controller the two clips kick01 and kick02.
		Fx(turnObj, "kick");

		// Score screen
		GameObject scoreObj = Obj("ScoreScreen", game.scoreCamera.gameObject);
		ScoreScreenManager scoreScreen = scoreObj.AddComponent<ScoreScreenManager>();
		scoreObj.AddComponent<MainMenuController>().gameFlowController = game;
		scoreScreen.gameFlowController = game;
		// Both score layouts are children of the score object, so the field values below decide
		// which labels go under which layout.
		scoreScreen.singleScreen = Obj("singleScreen", scoreObj);
		scoreScreen.twoPlayersScreen = Obj("twoPlayersScreen", scoreObj);
		scoreScreen.btnTwitter = Obj("btnTwitter", scoreObj);
		scoreScreen.btnFacebook = Obj("btnFacebook", scoreObj);
		// Labels finds public fields by exactly these names, sets each label's text to "0", and
		// throws if the owner has no such field.
		Labels(scoreScreen, scoreScreen.singleScreen, "label_Coins", "label_coins_earned");
		Labels(scoreScreen, scoreScreen.twoPlayersScreen, "label_Coins_Multiplayer", "label_coins_earned_multiplayer");
		// This makes 3 × 8 = 24 labels, such as label_Goals_player01. The _single ones go under
		// singleScreen and both player sets under twoPlayersScreen.
		foreach (string player in new string[] { "_single", "_player01", "_player02" })
		{
			foreach (string stat in new string[] { "Goals", "TotalScore", "BottomMid", "TopMid", "RightLeftSides", "TopCorner", "Kicks", "bonus" })
			{
				Labels(scoreScreen, player == "_single" ? scoreScreen.singleScreen : scoreScreen.twoPlayersScreen, "label_" + stat + player);
			}
		}
		game.scoreScreenManager = scoreScreen;

		// Popup
		GameObject popupContainer = Off(Obj("PopupContainer"));
		GameObject popupObj = Obj("Popup", popupContainer);
		game.popupScreen = popupObj.AddComponent<PopupScreen>();
		game.popupScreen.message = Label(popupObj, "message");
		game.popupScreen.btn_OK = Obj("btn_OK", popupObj);
		game.popupScreen.btn_YES = Obj("btn_YES", popupObj);
		game.popupScreen.btn_NO = Obj("btn_NO", popupObj);

		// Store
		GameObject storeObj = Obj("Store");
		StoreManager store = storeObj.AddComponent<StoreManager>();
		Sound(storeObj, "purchase");
		store.gameManager = game;
		store.topBar = topBar;
		store.cameraStorePanel = storeCamera.gameObject;
		store.popupScreen = game.popupScreen;
		// The coins, kicks and time labels are made under the store camera and set on
		// StoreManager's fields of the same names.
		Labels(store, storeCamera.gameObject, "coins", "kicks", "time");
		store.btnBack = Off(Button("btnBack", storeCamera.gameObject));
		store.listItens = Obj("listItens", storeCamera.gameObject).AddComponent<UIScrollList>();
		// Every Items value except ExtraBalls gets an entry named after it, and entries are added
		// to the list in enum order.
		foreach (StoreManager.Items item in System.Enum.GetValues(typeof(StoreManager.Items)))
		{
			if (item == StoreManager.Items.ExtraBalls)
			{
				continue;
			}
			GameObject entry = Obj(item.ToString(), store.listItens.gameObject);
			// The prefix is the enum name plus an underscore, for example BallLevel_, so the
			// children are named BallLevel_item_price and so on.
			string prefix = item + "_";
			store.listItens.items.Add(entry);
			GameObject priceObj = Obj(prefix + "item_price", entry);
			priceObj.AddComponent<SpriteText>();
			item_price price = priceObj.AddComponent<item_price>();
			price.item = item;
			// Only the two level items become UpgradableItem, and each is also stored on the store
			// as ballItem or shirtItem.
			if (item == StoreManager.Items.BallLevel || item == StoreManager.Items.ShirtLevel)
			{
				UpgradableItem upgrade = entry.AddComponent<UpgradableItem>();
				upgrade.item = item == StoreManager.Items.BallLevel ? UpgradableItems.BallLevel : UpgradableItems.ShirtLevel;
				upgrade.multiplier = Label(entry, prefix + "multiplier");
				upgrade.itemImage = Obj(prefix + "itemImage", entry).AddComponent<PackedSprite>();
				upgrade.progressBar = Obj(prefix + "progressBar", entry).AddComponent<UIProgressBar>();
				upgrade.price = price;
				upgrade.soldout_bkg = Obj(prefix + "soldout_bkg", entry);
				upgrade.soldout_button = Button(prefix + "soldout_button", entry);
				upgrade.buy_button = Button(prefix + "buy_button", entry);
				if (item == StoreManager.Items.BallLevel)
				{
					store.ballItem = upgrade;
				}
				else
				{
					store.shirtItem = upgrade;
				}
			}
			else if (System.Enum.IsDefined(typeof(ManagedItems), item.ToString()))
			{
				ManagedItem managed = entry.AddComponent<ManagedItem>();
				managed.item = (ManagedItems)System.Enum.Parse(typeof(ManagedItems), item.ToString());
				managed.bkgItem = Obj(prefix + "bkgItem", entry).AddComponent<UIButton>();
				managed.buttonBuy = Button(prefix + "buttonBuy", entry);
				managed.buttonSoldOut = Button(prefix + "buttonSoldOut", entry);
				managed.bkgSoldOut = Obj(prefix + "bkgSoldOut", entry);
			}
		}
		store.listCoins = Obj("listCoins", storeCamera.gameObject).AddComponent<UIScrollList>();
		// This gives five packs, CoinsPack01 to CoinsPack05, each labelled with its description
		// constant and added to the coin list in this order.
		string[] packs = { Constants.COINS_PACKAGE_01_DESC, Constants.COINS_PACKAGE_02_DESC, Constants.COINS_PACKAGE_03_DESC, Constants.COINS_PACKAGE_04_DESC, Constants.COINS_PACKAGE_SPECIAL_OFFER_DESC };
		for (int i = 0; i < packs.Length; i++)
		{
			SpriteText pack = Label(store.listCoins.gameObject, "CoinsPack0" + (i + 1), packs[i]);
			store.listCoins.items.Add(pack.gameObject);
		}
		game.storeManager = store;

		// Game mode prefabs
		game.GameMode_BeatTheWall = Prefab<BeatTheWall>("GameMode_BeatTheWall");
		game.GameMode_SuddenDeath = Prefab<SuddenDeath>("GameMode_SuddenDeath");
		game.GameMode_BeatTheClock = Prefab<BeatTheClock>("GameMode_BeatTheClock");
		game.GameMode_TwoPlayersMode = Prefab<TwoPlayersMode>("GameMode_TwoPlayersMode");

		// Services, crowd and sounds
		Obj("TapJoyPluginManager").AddComponent<TapJoyPluginManager>().gameManager = game;
		GameObject crowd = Obj("Crowd");
		crowd.AddComponent<PackedSprite>();
		crowd.AddComponent<Crowd>();
		game.menuThemeSong = Sound(Obj("MenuThemeSong"), "menu_theme").gameObject;
		game.crowdSoundBG = Sound(Obj("CrowdSoundBG"), "crowd").gameObject;
		game.Twitter = Obj("Twitter").AddComponent<TwitterAgent>();
		game.Twitter.gameManager = game;
		game.Facebook = Obj("Facebook").AddComponent<FacebookAgent>();
		game.Facebook.gameManager = game;
		Obj("IAPManager").AddComponent<IAPManager>();

		// Loaded comes last so that OnEnable, sent to each active object in the scene, sees every
		// reference already wired. Start only runs on the first Engine.Frame.
		Engine.Loaded();
		return game;
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent. A root object
	/// gets them as its own position, and rotation is always reset to identity.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject obj = new GameObject(name);
		if (parent != null)
		{
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3(x, y, z);
		obj.transform.localRotation = Quaternion.identity;
		return obj;
	}

	static GameObject Off(GameObject obj)
	{
		obj.active = false;
		return obj;
	}

	static GameObject Button(string name, GameObject parent)
	{
		GameObject button = Obj(name, parent);
		button.AddComponent<UIButton>();
		return button;
	}

	/// <summary>
	/// The Camera is added after the active flag is set, so an inactive camera's object is already
	/// off when the component arrives.
	/// </summary>
	static Camera Cam(string name, bool active)
	{
		GameObject obj = Obj(name);
		obj.active = active;
		return obj.AddComponent<Camera>();
	}

	/// <summary>
	/// A label made without text starts with the empty string rather than null, so Commands' screen
	/// skips it.
	/// </summary>
	static SpriteText Label(GameObject parent, string name, string text = "")
	{
		SpriteText label = Obj(name, parent).AddComponent<SpriteText>();
		label.Text = text;
		return label;
	}

	/// <summary>
	/// The object name and the field name are the same string, so renaming a field on the owner
	/// means renaming the object here as well.
	/// </summary>
	static void Labels(object owner, GameObject parent, params string[] fields)
	{
		foreach (string field in fields)
		{
			owner.GetType().GetField(field).SetValue(owner, Label(parent, field, "0"));
		}
	}

	/// <summary>
	/// Panel returns the panel, not its label. The label child, named by the third argument, starts
	/// at "0".
	/// </summary>
	static GameObject Panel(GameObject parent, string name, string label)
	{
		GameObject panel = Obj(name, parent);
		Label(panel, label, "0");
		return panel;
	}

	static void Box(GameObject obj, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = obj.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
	}

	/// <summary>
	/// The asset is just a new instance carrying the given name, with no content loaded.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// Names are built as name + "0" + i. For example, ("shirt", 5) gives shirt01 to shirt05, and a
	/// count above 9 would give names such as ball010.
	/// </summary>
	static List<T> Assets<T>(string name, int count) where T : Object, new()
	{
		List<T> assets = new List<T>();
		for (int i = 1; i <= count; i++)
		{
			assets.Add(Asset<T>(name + "0" + i));
		}
		return assets;
	}

	static AudioSource Sound(GameObject obj, string clip)
	{
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = Asset<AudioClip>(clip);
		return source;
	}

	/// <summary>
	/// The AudioSource is added before DefaultFX, so it is already on the object when DefaultFX is
	/// added. The two clips are named sound01 and sound02.
	/// </summary>
	static DefaultFX Fx(GameObject obj, string sound)
	{
		obj.AddComponent<AudioSource>();
		DefaultFX fx = obj.AddComponent<DefaultFX>();
		fx._fxs = Assets<AudioClip>(sound, 2).ToArray();
		return fx;
	}

	/// <summary>
	/// The flag picks both whether collisions play a sound and which clip set is used: bar01 and
	/// bar02 for the goal, wall01 and wall02 for the wall.
	/// </summary>
	static GoalBarsManager Bars(GameObject obj, bool playSound)
	{
		GoalBarsManager bars = obj.AddComponent<GoalBarsManager>();
		bars.playSoundOnCollision = playSound;
		bars.audioFX = Fx(obj, playSound ? "bar" : "wall");
		return bars;
	}

	static GameObject Prefab<T>(string name) where T : Component
	{
		GameObject obj = Obj(name);
		obj.AddComponent<T>();
		Engine.MakePrefab(obj);
		return obj;
	}

	/// <summary>
	/// Each HUD hangs under its own camera, so it is only enabled while that camera is active. The
	/// pause screen and its three panels start inactive.
	/// </summary>
	static HUDManager Hud(GameFlowController game, Camera camera, string name, string player, GameObject shootIcon)
	{
		GameObject root = Obj(name, camera.gameObject);
		HUDManager hud = root.AddComponent<HUDManager>();
		hud.gameFlowController = game;
		hud.clock = Panel(root, "clock", "label_time");
		hud.goals = Panel(root, "goals", "label_goals");
		hud.kicks = Panel(root, "kicks", "label_kicks");
		hud.score = Panel(root, "score", "label_score");
		hud.kicks_icon = Obj("kicks_icon", root);
		hud.btnPause = Obj("btnPause", root);
		hud.btnOK = Button("btnOK", root);
		hud.scoreBoard = Obj("scoreBoard", root);
		Labels(hud, hud.scoreBoard, "labelCurlingBonus", "labelBallBonus", "labelKickScore", "labelGoalScore");
		hud.shootIconPrefab = shootIcon;
		// The player label is given its text, then turned off until shown.
		hud.labelPlayer = Off(Label(root, "labelPlayer", player).gameObject);
		hud.goalAnimation = Off(Obj("goalAnimation", root)).AddComponent<PackedSprite>();
		hud.pauseScreen = Off(Obj("pauseScreen", root));
		hud.pauseScreen.AddComponent<CoinsQtyPauseMenu>().gameFlowController = game;
		hud.coins = Panel(hud.pauseScreen, "coins", "label_coins");
		hud.extraKicks = Panel(hud.pauseScreen, "extraKicks", "label_extrakicks");
		hud.extraTimes = Panel(hud.pauseScreen, "extraTimes", "label_extratimes");
		return hud;
	}

	/// <summary>
	/// The four hands start inactive, each with an animated child named hand.
	/// </summary>
	static TutorialController Tutorial(GameFlowController game, Camera camera, string name)
	{
		GameObject root = Obj(name, camera.gameObject);
		TutorialController tutorial = root.AddComponent<TutorialController>();
		tutorial.gameFlowController = game;
		tutorial.forward = Hand(root, "forward");
		tutorial.right = Hand(root, "right");
		tutorial.left = Hand(root, "left");
		tutorial.aim = Hand(root, "aim");
		return tutorial;
	}

	static GameObject Hand(GameObject parent, string name)
	{
		GameObject tutorial = Off(Obj(name, parent));
		Obj("hand", tutorial).AddComponent<Animation>();
		return tutorial;
	}
}
