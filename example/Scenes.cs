// The host's scene builders: scene 0 (the kept managers, the menu and the shop) and scene 1 (the
// game), made from src/'s classes and wired as the game's scenes wire them. Art is blank; the level
// data is made here in its plainest form.
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register maps scene 0 to BuildMenu and scene 1 to BuildGame. Each builder fills the static
/// fields as it goes, and nothing here resets them, so after a load the other scene's fields keep
/// their last values.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Levels 0 to 50, each made by MakeLevel.
	/// </summary>
	public const int LevelCount = 51;
	/// <summary>
	/// Ring prefab kinds run from 1 to 17, and MakeLevel's keys stay in that range.
	/// </summary>
	public const int PieceKinds = 17;

	/// <summary>The shop's characters: the first is free and owned, the others cost coins.</summary>
	public static readonly (string name, int cost)[] Characters = { ("Ball", 0), ("Cube", 30), ("Star", 60), ("Robot", 120) };

	/// <summary>What the host and the tests reach in the scene that is loaded.</summary>
	public static Transform Tower, Ball, CoinCollector, Rotator;
	public static GameObject Menu, Shop, EndScreen, Pause;

	public static void Register()
	{
		Engine.RegisterScene(0, BuildMenu);
		Engine.RegisterScene(1, BuildGame);
	}

	/// <summary>
	/// SetParent with false keeps local values; the active flag is set last, after parenting.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	static Text Label(string name, Transform parent, string text = "", bool active = true)
	{
		var t = Add<Text>(Make(name, parent, active));
		t.text = text;
		return t;
	}

	/// <summary>
	/// Half a second of one-channel sound, 22050 samples at 44100 Hz, with no sample data written.
	/// </summary>
	static AudioClip Clip(string name) => AudioClip.Create(name, 22050, 1, 44100, false);

	/// <summary>
	/// For example, ("die", 3) gives achievement_die_1 to achievement_die_3.
	/// </summary>
	static List<Achievement> Achievements(string kind, int count) =>
		Enumerable.Range(1, count).Select(i => new Achievement { aID = "achievement_" + kind + "_" + i }).ToList();

	// ---- scene 0: the object kept across scenes, the menu and the shop ----

	static void BuildMenu()
	{
		// Each load of scene 0 builds a fresh GlobalManager. Its Awake keeps only the first one
		// across loads and destroys later copies, together with the components built on them.
		BuildGlobal();

		var canvas = Make("MenuCanvas");
		Menu = canvas;
		Add<iPadResolutionFix>(canvas).MainCanvasSc = Add<CanvasScaler>(canvas);
		var group = Add<CanvasGroup>(canvas);
		// The menu starts fully transparent, and DoTweenCanvasAlpha is given the group.
		group.alpha = 0f;
		Add<DoTweenCanvasAlpha>(canvas).canvasGroup = group;
		var title = Make("Title", canvas.transform);
		Label("TitleText", title.transform, "TOWER BALL");
		var basics = Add<Basics>(title);
		basics.MoveTarget = Make("TitleBall", title.transform).transform;
		basics.TargetTransform = Make("TitleStar", title.transform).transform;
		Add<Sequences>(title).target = Make("TitleCube", title.transform).transform;

		BuildShop(canvas.transform);
	}

	static void BuildGlobal()
	{
		var global = Make("GlobalManager");
		var manager = Add<GlobalManager>(global);
		manager.varManager = Add<VariableManager>(global);
		manager.varManager.DefaultCoins = 10;
		var audio = Add<AudioManager>(global);
		audio.LevelUpSounds = new[] { Clip("levelup0"), Clip("levelup1") };
		// Nine clips, sound0 to sound8.
		audio.audioClips = Enumerable.Range(0, 9).Select(i => Clip("sound" + i)).ToArray();
		audio.jumpClips = new[] { Clip("jump") };
		// The player source sits on a child object; AudioManager's Awake adds its own level source
		// to the GlobalManager object.
		audio.playerSource = Add<AudioSource>(Make("PlayerAudio", global.transform));
		manager.audioManager = audio;
		var services = Add<PlayServices>(global);
		services.levelAchievements = Achievements("level", 3);
		services.characterAchievements = Achievements("character", 4);
		services.dieAchievements = Achievements("die", 3);
		services.comboAchievements = Achievements("combo", 3);
		services.tightAchievements = Achievements("tight", 3);
		services.simpleLeaderboardId = "leaderboard_simple";
		services.infinityLeaderboardId = "leaderboard_infinity";
		manager.achievementManager = services;
	}

	static ShareScreenshot Sharer(Transform parent)
	{
		var share = Add<ShareScreenshot>(Make("Share", parent));
		share.defaultText = "Попробуй упасть до самого низа башни!";
		share.englishText = "Can you fall to the bottom of the tower?";
		return share;
	}

	/// <summary>
	/// Returns a panel that starts hidden and ignores clicks and raycasts, with a 0 to 1 alpha
	/// tween over 0.3 s that stays disabled until something enables it.
	/// </summary>
	static (TweenAlpha, CanvasGroup) FadePanel(string name, Transform parent)
	{
		var go = Make(name, parent);
		var group = Add<CanvasGroup>(go);
		group.alpha = 0f;
		group.interactable = group.blocksRaycasts = false;
		var alpha = Add<TweenAlpha>(go);
		alpha.from = 0f;
		alpha.to = 1f;
		alpha.duration = 0.3f;
		alpha.enabled = false;
		return (alpha, group);
	}

	static void BuildShop(Transform parent)
	{
		var shop = Make("Shop", parent);
		Shop = shop;
		var m = Add<ShopManager>(shop);
		m.anim = Add<Animator>(shop);
		m.anim.enabled = false;
		m.charNameText = Label("CharName", shop.transform);
		// The cost panel starts inactive, and its raycaster is off.
		m.uncharPanel = Make("CostPanel", shop.transform, false);
		Add<Canvas>(m.uncharPanel);
		Add<GraphicRaycaster>(m.uncharPanel).enabled = false;
		m.costText = Label("CostText", m.uncharPanel.transform);
		(m.panelAlpha, m.panelCanvG) = FadePanel("NotEnoughCoins", shop.transform);
		Label("NotEnoughText", m.panelAlpha.transform, "Not enough coins");
		(m.fadeView, m.fadeCanvasGr) = FadePanel("ShopView", shop.transform);
		// ShopView is the reverse of a fade panel: visible and clickable at first, with its tween
		// turned to run from 1 to 0.
		m.fadeCanvasGr.alpha = 1f;
		(m.fadeView.from, m.fadeView.to) = (1f, 0f);
		m.fadeCanvasGr.interactable = m.fadeCanvasGr.blocksRaycasts = true;
		m.rewPointsAnim = Make("ShareHint", shop.transform, false);
		m.noAdsObj = Make("RateHint", shop.transform, false);
		m.shareObj = Make("ShareButton", shop.transform);
		m.screenShareScript = Sharer(shop.transform);
		var shot = Make("RewardShot", shop.transform);
		m.rewardShootBut = Add<Button>(shot);
		// The reward-shot button starts disabled and grey, at 0.5 on each channel.
		m.rewardShootBut.enabled = false;
		m.rewardShootButImage = Add<Image>(shot);
		m.rewardShootButImage.color = new Color(0.5f, 0.5f, 0.5f);
		m.rewardShootText = Label("RewardShotText", shot.transform);
		var reward = Make("RewardButton", shop.transform, false);
		m.rewardBut = Add<Button>(reward);
		m.rewardButFirst = Make("RewardFirst", shop.transform, false);
		m.rewardButSecond = Make("RewardSecond", shop.transform);
		var locName = Make("CharNameLoc", shop.transform);
		Add<Text>(locName);
		m.charShopLoc = Add<Localize>(locName);

		var scroll = Make("Carousel", shop.transform);
		var view = Add<ScrollRect>(scroll);
		view.content = Add<RectTransform>(Make("Content", scroll.transform));
		// The icons object is filled while inactive and switched on only after the loop, once all
		// four sprites are in place.
		var icons = Add<IconPreview>(Make("Icons", shop.transform, false));
		icons.icons = new Sprite[Characters.Length];
		for (int i = 0; i < Characters.Length; i++)
		{
			icons.icons[i] = new Sprite { name = Characters[i].name };
			var go = Make(Characters[i].name, view.content);
			var rect = Add<RectTransform>(go);
			// Cells sit 120 apart along x: 0, 120, 240 and 360.
			rect.localPosition = new Vector3(i * 120f, 0f, 0f);
			// Only the first cell is owned at the start; all cells are free and unblocked, and
			// each cost comes from Characters.
			m.charactersInMenu.Add(new CharacterCell
			{
				name = Characters[i].name, id = i, characterId = i, cost = Characters[i].cost,
				charTransform = rect, animator = Add<Animator>(go), purchased = i == 0, isFree = true, isBlocked = false,
			});
		}
		icons.gameObject.SetActive(true);
		var control = Add<ScrollControl>(scroll);
		// charList holds the same transforms as the cells, in the same order.
		control.charList = m.charactersInMenu.Select(c => (Transform)c.charTransform).ToList();
		control.referenceObj = Make("Centre", scroll.transform);
		control.scrollV2 = view;
		control.shopManager = m;
		control.distanceForStartMoving = 1f;
	}

	// ---- scene 1: the game ----

	/// <summary>Level n: ten keys and one more every second level; every third level has fixed angles (key:angle).</summary>
	public static Level MakeLevel(int n)
	{
		// For example, n = 5 gives 12 keys, and 5 % 3 == 2 gives fixed angles. The keys are (35 +
		// 5j) % 17 + 1, so 2, 7, 12 and so on, and the code starts "2:0,7:37,12:74". Level 0 gives
		// ten keys, 1, 6, 11, 16, 4 and so on, with no angles.
		int count = 10 + n / 2;
		bool fixedAngles = n % 3 == 2;
		// The % 17 + 1 keeps every key within the ring kinds 1 to 17.
		var keys = Enumerable.Range(0, count).Select(j => (n * 7 + j * 5) % PieceKinds + 1).ToList();
		// Angles are 37j mod 360: 0, 37, 74 and so on, wrapping past 360, so j = 10 gives 10.
		string code = string.Join(",", keys.Select((k, j) => fixedAngles ? k + ":" + (j * 37 % 360) : k.ToString()));
		return new Level { levelID = n, bitsCount = count, levelCode = code, useRandomAngles = !fixedAngles };
	}

	static void BuildGame()
	{
		// The holder is inactive, so every prefab built under it is inactive in the hierarchy.
		var prefabs = Make("Prefabs", null, false).transform;

		var tower = Make("Tower");
		Tower = tower.transform;
		tower.transform.localScale = new Vector3(29f, 29f, 29f);

		var pooler = Add<ObjectPooler>(Make("ObjectPooler"));
		// Twelve copies of the core, and six of each of the 17 ring kinds.
		pooler.itemsToPool = new List<ObjectPoolItem> { new ObjectPoolItem(CorePrefab(prefabs), 12) };
		for (int k = 1; k <= PieceKinds; k++) pooler.itemsToPool.Add(new ObjectPoolItem(PiecePrefab(prefabs, k), 6));

		// LastPiece is the EndLevel object that Host's end contact lands on.
		var last = Make("LastPiece");
		Add<Collider>(last);
		Add<EndLevel>(last);

		var generation = Add<LevelGeneration>(Make("LevelGeneration"));
		generation.levels = Enumerable.Range(0, LevelCount).Select(MakeLevel).ToList();
		generation.LevelBuild = tower.transform;
		generation.LastBite = last.transform;
		// 24 angles, from 0 to 345 in steps of 15.
		generation.rndAngle = Enumerable.Range(0, 24).Select(a => a * 15).ToArray();

		// The camera is built first because BuildBall needs it; afterwards it is given the player.
		var camera = BuildCamera();
		var player = BuildBall(prefabs, camera);
		camera.player = player;
		camera.levelRotator = tower.transform;

		var rotator = Make("Rotator");
		Rotator = rotator.transform;
		Add<Collider>(rotator);
		var rotate = Add<LevelRotateController>(rotator);
		rotate.Level = tower.transform;
		camera.levelRotateController = rotate;

		BuildGameUI(prefabs);
	}

	static GameObject CorePrefab(Transform prefabs)
	{
		// The core is named "0", the name Host's center contact looks for; its first and only
		// child, Centre, is what that contact triggers.
		var core = Make("0", prefabs);
		var centre = Make("Centre", core.transform);
		Add<Collider>(centre);
		Add<CenterTrigger>(centre);
		return core;
	}

	/// <summary>A ring: platform parts to land on, a gap to fall through, and by kind red parts, a tight zone, a piston and coins.</summary>
	static GameObject PiecePrefab(Transform prefabs, int kind)
	{
		// Rings are named by kind, and their extras follow divisibility: kind 6 gets Red and
		// Tight, 10 gets Red and Piston, and 15 gets Tight and Piston. Kinds 1, 7, 11, 13 and 17
		// have only platforms.
		var piece = Make(kind.ToString(), prefabs);
		// Gap is the first child, and its CircleTrigger holds the ring, the gap's own collider and
		// the break tweens.
		var gap = Make("Gap", piece.transform);
		var circle = Add<CircleTrigger>(gap);
		circle.Ring = piece;
		circle.Colliderr = Add<Collider>(gap);
		circle.BreakTweens = new List<UITweener>();
		var parts = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			var part = Make("Platform" + i, piece.transform);
			// The BitCollider tag is what Host's land contact looks for.
			part.tag = "BitCollider";
			Add<Collider>(part);
			Add<LinkToCircleTrigger>(part).circle = circle;
			var fly = Add<TweenPositionOffset>(Make("Shard" + i, piece.transform));
			// Shards fly to x offsets of −1, 0 and 1 for i 0 to 2, each 0.5 up and 1 along z, over
			// 0.4 s.
			fly.ToOffset = new Vector3(i - 1f, 0.5f, 1f);
			fly.duration = 0.4f;
			fly.enabled = false;
			circle.BreakTweens.Add(fly);
			parts.Add(part);
		}
		if (kind % 2 == 0)
		{
			var red = Make("Red", piece.transform);
			Add<Collider>(red);
			Add<Restart>(red);
			parts.Add(red);
		}
		if (kind % 3 == 0)
		{
			Add<Collider>(Make("Tight", piece.transform));
			// The last child is the Tight object just made, so it is the one that gets the
			// TightTrigger.
			Add<TightTrigger>(piece.transform.GetChild(piece.transform.childCount - 1).gameObject);
		}
		if (kind % 5 == 0)
		{
			var piston = Make("Piston", piece.transform);
			Add<Collider>(piston);
			Add<PistonTrigger>(piston);
		}
		// HideOnBreak gets the three platforms, plus Red where there is one; Tight, Piston and the
		// coins are not in it.
		circle.HideOnBreak = parts.ToArray();
		var flip = Make("Flip", piece.transform);
		circle.FlipTween = Add<TweenScale>(flip);
		circle.FlipTween.from = Vector3.one;
		// Flipping turns the y scale from 1 to −1.
		circle.FlipTween.to = new Vector3(1f, -1f, 1f);
		circle.FlipTween.enabled = false;
		var coins = Add<CoinGen>(Make("Coins", piece.transform));
		coins.coinPos = new GameObject[30];
		for (int i = 0; i < coins.coinPos.Length; i++)
		{
			// There are 30 coin slots, each made inactive, each with a 1 to 0 shrink over 0.3 s
			// that stays disabled and is given to its CoinTrigger.
			var coin = Make("Coin" + i, coins.transform, false);
			Add<Collider>(coin);
			var shrink = Add<TweenScale>(coin);
			shrink.from = Vector3.one;
			shrink.to = Vector3.zero;
			shrink.duration = 0.3f;
			shrink.enabled = false;
			Add<CoinTrigger>(coin).tweenScale = shrink;
			coins.coinPos[i] = coin;
		}
		circle.CoinGenerator = coins;
		return piece;
	}

	static CameraController BuildCamera()
	{
		var go = Make("Main Camera");
		go.tag = "MainCamera";
		// The camera starts at (0, 30, −10), one unit above the ball's (0, 29, −2), with a 20°
		// field of view.
		go.transform.position = new Vector3(0f, 30f, -10f);
		var cam = Add<Camera>(go);
		cam.fieldOfView = 20f;
		Add<CameraShakeScript>(go);
		var camera = Add<CameraController>(go);
		camera.isPlaying = true;
		// The rotation to x 28.55 over 1 s is only made when DOPlay is first called on it.
		camera.inGame = Add<DOTweenAnimation>(go);
		camera.inGame.animationType = DG.Tweening.Core.DOTweenAnimationType.Rotate;
		camera.inGame.endValueV3 = new Vector3(28.55f, 0f, 0f);
		camera.inGame.duration = 1f;
		var combo = Make("ComboTrigger", go.transform);
		Add<Collider>(combo);
		camera.comboTrigger = combo;
		return camera;
	}

	static PlayerController BuildBall(Transform prefabs, CameraController camera)
	{
		var ball = Make("Ball");
		Ball = ball.transform;
		ball.tag = "Player";
		ball.transform.position = new Vector3(0f, 29f, -2f);
		Add<Collider>(ball);
		var coins = Make("CoinCollector", ball.transform);
		// This child's collider is the one Host sends for coin contacts.
		coins.tag = "PlayerCoins";
		Add<Collider>(coins);
		CoinCollector = coins.transform;
		var player = Add<PlayerController>(ball);
		player.rb = Add<Rigidbody>(ball);
		player.playerJumpForce = 5f;
		player.cameraController = camera;
		player.allPlayers = new List<Player>();
		for (int i = 0; i < Characters.Length; i++)
		{
			// One inactive model per character, in Characters order, so each playerID equals its
			// shop index.
			var model = Make(Characters[i].name, ball.transform, false);
			var fall = Add<DOTweenAnimation>(model);
			fall.animationType = DG.Tweening.Core.DOTweenAnimationType.Scale;
			// The piston fall squashes y to 0.3 over 0.3 s.
			fall.endValueV3 = new Vector3(1f, 0.3f, 1f);
			fall.duration = 0.3f;
			player.allPlayers.Add(new Player
			{
				playerID = i, playerGO = model, animator = Add<Animator>(model), dieClip = Clip("die" + i),
				dabClip = Clip("dab" + i), clipPitch = 1f, playerFallByPiston = fall,
			});
		}
		Add<DabOff>(ball);
		// The spare "18" lives under the inactive prefab holder and is MakeBall's objectToPool.
		var spare = Make("18", prefabs);
		Add<Rigidbody>(spare);
		var make = Add<MakeBall>(ball);
		make.counter = 18;
		make.objectToPool = spare;
		make.player = ball.transform;
		return player;
	}

	static void BuildGameUI(Transform prefabs)
	{
		var canvas = Make("GameCanvas");
		var ui = Add<GameUI>(canvas);
		Add<PauseGame>(canvas);
		Add<LifeByAdsEx>(canvas);
		ui.panelGame = Make("PanelGame", canvas.transform);
		var hud = ui.panelGame.transform;
		ui.progressSlider = Add<Slider>(Make("Progress", hud));
		ui.levelNumberLbl = Label("LevelFrom", hud);
		ui.levelNumber = Label("LevelTo", hud);
		ui.diamondLbl = Label("Diamonds", hud);
		// The diamond label scales up to 1.3 over 0.2 s, with the tween kept disabled.
		ui.tween = Add<TweenScale>(ui.diamondLbl.gameObject);
		ui.tween.from = Vector3.one;
		ui.tween.to = new Vector3(1.3f, 1.3f, 1.3f);
		ui.tween.duration = 0.2f;
		ui.tween.enabled = false;
		ui.coinLbl = Label("Coins", hud);
		ui.rotateHint = Label("RotateHint", hud, "Drag to turn the tower");
		Add<DisableAfterTime>(ui.rotateHint.gameObject).seconds = 4f;
		var tight = Label("VeryTight", hud, "Very tight!", false);
		// The field is not typed as TweenAlpha, so from and to are set through a cast: alpha goes
		// from 1 to 0.
		ui.colorTween = Add<TweenAlpha>(tight.gameObject);
		((TweenAlpha)ui.colorTween).from = 1f;
		((TweenAlpha)ui.colorTween).to = 0f;
		ui.colorTween.enabled = false;
		ui.poolParent = Make("Labels", hud).transform;
		// PlusLabel sits under the prefab holder, rises by 40 over 0.6 s, and is handed over as
		// ADObject.
		var plus = Label("PlusLabel", prefabs);
		var rise = Add<TweenPosition>(plus.gameObject);
		rise.ToValue = new Vector3(0f, 40f, 0f);
		rise.duration = 0.6f;
		rise.enabled = false;
		ui.ADObject = plus.gameObject;
		ui.AdAnimator = Add<Animator>(Make("Feedback", hud));
		ui.FadeAnimator = Add<Animator>(Make("Fade", canvas.transform));
		// The countdown starts inactive and shrinks from 2 to 1 over 0.5 s.
		ui.TimeToStartTxt = Label("Countdown", hud, "", false);
		ui.tweenStart = Add<TweenScale>(ui.TimeToStartTxt.gameObject);
		ui.tweenStart.from = new Vector3(2f, 2f, 2f);
		ui.tweenStart.to = Vector3.one;
		ui.tweenStart.duration = 0.5f;
		ui.tweenStart.enabled = false;

		var pause = Make("PauseMenu", canvas.transform);
		Pause = pause;
		ui.PauseAnimator = Add<Animator>(pause);

		var life = Make("SecondLife", canvas.transform);
		ui.SecondLifeObj = life;
		ui.ADDeathAnimator = Add<Animator>(life);
		// Host's show lists an animator that is switched off as idle.
		ui.ADDeathAnimator.enabled = false;

		// The end screen starts inactive, transparent and ignoring clicks; NewRecord and Score
		// inside it start inactive too.
		var end = Make("EndCanvas", canvas.transform, false);
		EndScreen = end;
		ui.mainCanvas = end.transform;
		ui.endGameCanvas = Add<CanvasGroup>(end);
		ui.endGameCanvas.alpha = 0f;
		ui.endGameCanvas.interactable = ui.endGameCanvas.blocksRaycasts = false;
		ui.endTxt3 = Label("Best", end.transform, "Best: ");
		var record = Make("NewRecord", end.transform, false);
		ui.endTxt4 = Label("RecordScore", record.transform);
		var score = Make("Score", end.transform, false);
		ui.endTxt5 = Label("Score", score.transform);
		ui.endTxt6 = Label("BestScore", score.transform);
		ui.effects = Make("ShareHint", end.transform, false);
		ui.displayCoin = Label("EndCoins", end.transform);
		ui.screenshot = Sharer(end.transform);
	}
}
