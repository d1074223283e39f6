/*
 * Checks play inside the game scene. It covers how the tower is built from a level's code and
 * pooled pieces, turning it by drag, bouncing and fall speed, and scoring and combos when the ball
 * drops through rings. It also covers smashing after a run of rings, coins, tight zones, the
 * camera, and pooled spare balls. Each test loads a level, sends named contacts, drags, keys or
 * frames through Host, and reads results from the LevelGeneration, ObjectPooler, PlayerController,
 * VariableManager and GameUI singletons. Fall asserts that each contact went through a ring gap,
 * so a test that falls fails at the first ring that does not break.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing a level in scene 1: the ball's contacts, the drag, the camera and the spare balls.</summary>
public class PlayTests : GameTest
{
	static VariableManager Vars => GlobalManager.instance.varManager;
	static PlayerController Player => PlayerController.instance;
	static AudioManager Audio => GlobalManager.instance.audioManager;
	/// <summary>
	/// The level sound is the AudioSource on the GlobalManager object. Its pitch and clip show ring
	/// runs and coin pickups.
	/// </summary>
	static AudioSource LevelSound => GlobalManager.instance.GetComponent<AudioSource>();
	/// <summary>
	/// This is read on each access, so after a fall it names the next ring down.
	/// </summary>
	static Transform Ring => Host.RingUnderBall();
	static Camera Cam => Camera.main;

	static void PlayLevel(int level, string mode = "Simple")
	{
		StartGame();
		Vars.HighestLevel = level;
		Host.Click("ShopManager.SelectGameType", mode);
		Host.Wait(2f);
	}

	static void Fall(int times)
	{
		// Each contact must pass through a gap, so Fall also proves the ring under the ball broke.
		for (int i = 0; i < times; i++) Assert.Equal("trigger Gap", Host.Contact("fall"));
	}

	static void Die()
	{
		Fall(1);
		Assert.Equal("trigger Red", Host.Contact("red"));
		Assert.True(Player.PlayerDead);
	}

	// ---- 1. the tower ----

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void TheTowerIsBuiltFromTheLevelsCodeWithTenCoresAndTenPieces(int level)
	{
		PlayLevel(level);
		// The level code is a comma-separated list. Each entry is a piece key, optionally followed
		// by a colon and an angle.
		var code = Scenes.MakeLevel(level).levelCode.Split(',').Select(k => k.Split(':')).ToArray();
		var children = Enumerable.Range(0, Scenes.Tower.childCount).Select(Scenes.Tower.GetChild).ToArray();
		// Children named "0" are cores; the others are pieces named by their key.
		var cores = children.Where(c => c.name == "0").ToArray();
		var pieces = children.Where(c => c.name != "0").ToArray();

		Assert.Equal(10, cores.Length);
		Assert.Equal(code.Take(10).Select(k => k[0]), pieces.Select(p => p.name));
		// Both the pieces and the cores step down the tower, each lower than the one before.
		Assert.All(Enumerable.Range(1, 9), i => Assert.True(pieces[i].position.y < pieces[i - 1].position.y && cores[i].position.y < cores[i - 1].position.y));
		// If the first entry carries an angle, every placed piece uses its own angle from the
		// code. Otherwise pieces after the first take an angle from rndAngle.
		if (code[0].Length == 2)
			Assert.All(Enumerable.Range(1, 9), i => Assert.Equal(float.Parse(code[i][1]), pieces[i].localEulerAngles.y, 2));
		else
			Assert.All(pieces.Skip(1), p => Assert.Contains((int)System.Math.Round(p.localEulerAngles.y), LevelGeneration.instance.rndAngle));
		var pooled = ObjectPooler.SharedInstance.pooledObjectsList.Select(p => p[0].name);
		// The pool lists come in this order: the core "0", each distinct key of the level in
		// numeric order, and "18" last. SpareBalls reads that last list.
		Assert.Equal(new[] { "0" }.Concat(code.Select(k => k[0]).Distinct().OrderBy(int.Parse)).Append("18"), pooled);
	}

	[Fact]
	public void BrokenRingsAddTheNextPieceBelowThenTheLastPieceWhichStaysPut()
	{
		PlayLevel(3);
		// Breaking the first ring adds the piece for the eleventh entry 1 unit below the lowest
		// child. The next break adds the EndLevel piece 2 units below, and later breaks leave it
		// there.
		float lowest = Scenes.Tower.GetChild(Scenes.Tower.childCount - 1).position.y;
		Fall(1);
		var added = Scenes.Tower.GetChild(Scenes.Tower.childCount - 1);
		Assert.Equal(Scenes.MakeLevel(3).levelCode.Split(',')[10], added.name);
		Assert.Equal(lowest - 1f, added.position.y, 0.01f);
		Assert.Contains((int)System.Math.Round(added.localEulerAngles.y), LevelGeneration.instance.rndAngle);

		Fall(1);
		var last = Object.FindObjectOfType<EndLevel>().transform;
		Assert.Equal(lowest - 2f, last.position.y, 0.01f);
		Fall(1);
		Assert.Equal(lowest - 2f, last.position.y, 0.01f);
	}

	[Fact]
	public void InfiniteStartsFromRandomKeysAndAddsMoreWhenTheyRunOut()
	{
		Play("Infinite");
		var keys = LevelGeneration.instance.CommunitityLevelCommands;
		// Infinite mode starts with 21 keys. The first is in 1 to 3 and all are in 1 to 17, and
		// the pool holds 18 lists before the spare-ball list.
		Assert.Equal(21, keys.Count);
		Assert.InRange(keys[0], 1, 3);
		Assert.All(keys, k => Assert.InRange(k, 1, 17));
		Assert.Equal(18, ObjectPooler.SharedInstance.pooledObjectsList.Count - 1);

		for (int i = 0; i < 12; i++) { Fall(1); Host.Wait(0.6f); }
		// Ten pieces are placed at the start and each break adds one, so 12 breaks bring
		// CurrentLevelNumber from 10 to 22. By then more keys have been added, reaching 40.
		Assert.Equal(40, keys.Count);
		Assert.Equal(22, (int)LevelGeneration.instance.CurrentLevelNumber);
	}

	[Fact]
	public void TouchingACoresCentreAddsACoreAndDisablesItThenReusesIt()
	{
		Play();
		var first = Scenes.Tower.GetChild(0).gameObject;
		var cores = ObjectPooler.SharedInstance.GetAllPooledObjects(0);
		// Each centre touch adds a core and disables one. The pool grows to 12 cores, still with
		// 10 active, and the first core is reused below all the others.
		for (int i = 0; i < 3; i++) Assert.Equal("trigger Centre", Host.Contact("center"));

		Assert.Equal(12, cores.Count);
		Assert.True(first.activeSelf);
		Assert.Equal(10, cores.Count(c => c.activeSelf));
		Assert.True(first.transform.position.y < cores.Where(c => c.activeSelf && c != first).Min(c => c.transform.position.y));
	}

	[Fact]
	public void TheCoinCollectorAtACoresCentreAddsNoCore()
	{
		Play();
		var centre = Scenes.Tower.GetChild(0).GetChild(0).gameObject;
		// A centre touched by the coin collector stays active and adds no core.
		centre.SendMessage("OnTriggerEnter", Scenes.CoinCollector.GetComponent<Collider>());

		Assert.True(centre.activeInHierarchy);
		Assert.Equal(10, ObjectPooler.SharedInstance.GetAllPooledObjects(0).Count(c => c.activeSelf));
	}

	// ---- 2. turning ----

	[Fact]
	public void ADragTurnsTheTowerAboutTheDownAxisAndHidesTheHint()
	{
		Play();
		Host.Drag(10f);

		Assert.False(GameUI.instance.rotateHint.enabled);
		// A drag of 10 turns by 10 × 8 × π/180 ≈ 1.396 in the negative direction, so the angle
		// reads about 358.604.
		Assert.Equal(360f - 10f * 8f * 0.017453292f, Scenes.Tower.localEulerAngles.y, 3);
	}

	[Theory]
	[InlineData("paused")]
	[InlineData("dead")]
	public void ADragWhilePausedOrDeadHidesTheHintButDoesNotTurn(string state)
	{
		Play();
		// In both states the hint still hides, but the tower keeps its angle.
		if (state == "paused") Host.Click("GameUI.GamePause");
		else Die();
		float angle = Scenes.Tower.localEulerAngles.y;
		Host.Drag(10f);

		Assert.False(GameUI.instance.rotateHint.enabled);
		Assert.Equal(angle, Scenes.Tower.localEulerAngles.y);
	}

	// ---- 3. bouncing ----

	[Fact]
	public void LandingBouncesPlaysTheJumpResetsTheComboAndLowersTheLowestPoint()
	{
		Play();
		Fall(1);
		// The fall speed is set to -3 first, so the new upward speed can only come from the
		// bounce.
		Player.rb.velocity = new Vector3(0f, -3f, 0f);
		Assert.Equal("collision Platform0", Host.Contact("land"));

		// The landing sets the upward speed to playerJumpForce, plays the jump clip, resets the
		// combo, and moves the camera's lowest point to the ball's height.
		Assert.Equal(Player.playerJumpForce, Player.rb.velocity.y);
		Assert.Equal("jump", Audio.playerSource.clip.name);
		Assert.True(Audio.playerSource.isPlaying);
		Assert.Equal(0, (int)LevelGeneration.instance.comboCount);
		Assert.Equal(Scenes.Ball.position.y, Player.cameraController.highestValue);
	}

	[Fact]
	public void ALandingAfterDeathDoesNotBounce()
	{
		Play();
		Die();
		float lowest = Player.cameraController.highestValue;
		// After death a landing neither bounces nor moves the camera's lowest point.
		Host.Contact("land");

		Assert.Equal(Vector3.zero, Player.rb.velocity);
		Assert.Equal(lowest, Player.cameraController.highestValue);
	}

	[Fact]
	public void TheJumpSoundDoesNotCutAnotherPlayerSound()
	{
		Play();
		// The dab clip is started first. The landing must not replace it with the jump clip.
		Audio.PlayPlayerSound(Player.currentPlayer.dabClip, 1f, 2f);
		Host.Contact("land");

		Assert.Equal(Player.currentPlayer.dabClip, Audio.playerSource.clip);
	}

	[Theory]
	[InlineData(-7f, -6f)]
	[InlineData(-5f, -5f)]
	public void AFallFasterThanFiveAndAHalfIsSetToSix(float speed, float after)
	{
		Play();
		Player.rb.velocity = new Vector3(0.5f, speed, 0f);
		Host.Frames(1);

		Assert.Equal(after, Player.rb.velocity.y);
	}

	// ---- 4. falling through a ring ----

	[Fact]
	public void FallingThroughARingScoresAddsTheNextPieceAndTheRingComesBackLater()
	{
		PlayLevel(3);
		var ring = Ring;
		var circle = ring.GetComponentInChildren<CircleTrigger>();
		Fall(1);

		// One ring at combo 1 scores 7, fills one step of progress, spawns a single "+7" label
		// that tweens up, and keeps the pitch at 1. It also hides the ring's breakable parts and
		// disables its collider.
		Assert.Equal(7, (int)Vars.diamond);
		Assert.Equal("7", GameUI.instance.diamondLbl.text);
		Assert.Equal(1f, GameUI.instance.progressSlider.value);
		var label = GameUI.instance.poolParent.GetComponentsInChildren<Text>().Single();
		Assert.Equal("+7", label.text);
		Assert.True(label.GetComponent<TweenPosition>().enabled);
		Assert.Equal(1f, LevelSound.pitch);
		Assert.Equal(11, (int)LevelGeneration.instance.CurrentLevelNumber);
		Assert.All(circle.HideOnBreak, p => Assert.False(p.activeSelf));
		Assert.False(circle.Colliderr.enabled);

		// After 0.6 s the broken ring is deactivated and reset to its original position, parts,
		// tweens and collider, ready for the pool to reuse it.
		Host.Wait(0.6f);
		Assert.False(ring.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, ring.localPosition);
		Assert.All(circle.HideOnBreak, p => Assert.True(p.activeSelf));
		Assert.All(circle.BreakTweens, t => Assert.False(t.enabled));
		Assert.True(circle.Colliderr.enabled);
	}

	[Fact]
	public void ARunOfRingsRaisesThePitchAndShowsComboAtFourAndCcomboFromFive()
	{
		Play();
		var feedback = GameUI.instance.AdAnimator;
		// Each ring in a run raises the pitch by 0.1 and scores 7 times the combo: 7 + 14 + 21 +
		// 28 + 35 = 105. "Combo" alone shows at four, and "Ccombo" from five.
		float[] pitch = { 1f, 1.1f, 1.2f, 1.3f, 1.4f };
		for (int combo = 1; combo <= 5; combo++)
		{
			Fall(1);
			Assert.Equal(pitch[combo - 1], LevelSound.pitch, 4);
			Assert.Equal(combo == 4, feedback.GetBool("Combo") && !feedback.GetBool("Ccombo"));
			Assert.Equal(combo == 5, feedback.GetBool("Ccombo"));
		}
		Assert.Equal(7 * (1 + 2 + 3 + 4 + 5), (int)Vars.diamond);
		Assert.Equal(5f, GameUI.instance.progressSlider.value);
	}

	[Fact]
	public void InOneTryABrokenRingHidesItsFlipUntilItComesBack()
	{
		// In OneTry the broken ring's flip object is hidden, then shown again when the ring comes
		// back after 0.6 s.
		PlayLevel(0, "OneTry");
		var flip = Ring.GetComponentInChildren<CircleTrigger>().FlipTween.gameObject;
		Fall(1);
		Assert.False(flip.activeSelf);

		Host.Wait(0.6f);
		Assert.True(flip.activeSelf);
	}

	[Fact]
	public void TheCoinCollectorInARingsGapScoresNothing()
	{
		Play();
		var gap = Ring.GetComponentInChildren<CircleTrigger>().gameObject;
		// The coin collector in a gap leaves the score at 0 and the gap's collider on.
		gap.SendMessage("OnTriggerEnter", Scenes.CoinCollector.GetComponent<Collider>());

		Assert.Equal(0, (int)Vars.diamond);
		Assert.True(gap.GetComponent<Collider>().enabled);
	}

	// ---- 5. smashing ----

	[Fact]
	public void ALandingAfterThreeRingsSmashesTheRingWithoutAJump()
	{
		Play();
		// After three rings (42 points) a landing smashes the ring under the ball for 21 more,
		// making 63. It plays no jump sound and resets the combo.
		Fall(3);
		var circle = Ring.GetComponentInChildren<CircleTrigger>();
		Host.Contact("land");

		Assert.False(circle.Colliderr.enabled);
		Assert.Equal(7 * (1 + 2 + 3) + 21, (int)Vars.diamond);
		Assert.False(Audio.playerSource.isPlaying);
		Assert.Equal(0, (int)LevelGeneration.instance.comboCount);
	}

	[Fact]
	public void ALandingAfterFourRingsSmashesThenTheNextDancesUntilEStart()
	{
		Play();
		// Four rings and a landing smash one ring. The next landing, 0.6 s later, starts the dab:
		// the ball is frozen, the camera stops, the combo trigger is off, the combo count and its
		// achievement go up, and the field of view narrows.
		Fall(4);
		Host.Contact("land");
		Host.Wait(0.6f);
		Host.Contact("land");

		var camera = Player.cameraController;
		Assert.True(Player.currentPlayer.animator.GetBool("Dab"));
		Assert.True(Player.rb.isKinematic);
		Assert.Equal(Vector3.zero, Player.rb.velocity);
		Assert.False(camera.isPlaying);
		Assert.False(camera.comboTrigger.GetComponent<Collider>().enabled);
		Assert.Equal(1, (int)Vars.allComboCount);
		Assert.Equal(100.0, PlayGamesPlatform.Instance.Achievements["achievement_combo_1"]);
		Host.Wait(1f);
		Assert.True(Cam.fieldOfView < 30f);

		// DabOff.EStart ends the dab, restoring physics, the camera, the trigger and a field of
		// view near 50.
		Host.Click("DabOff.EStart");
		Host.Wait(1f);
		Assert.False(Player.currentPlayer.animator.GetBool("Dab"));
		Assert.False(Player.rb.isKinematic);
		Assert.True(Player.rb.useGravity);
		Assert.True(camera.isPlaying);
		Assert.True(camera.comboTrigger.GetComponent<Collider>().enabled);
		Assert.True(Cam.fieldOfView >= 49.9f);
	}

	[Fact]
	public void InOneTryTheLandingAfterFourRingsJumpsAndLaterRunsSmashAgain()
	{
		// In OneTry the same sequence ends in a jump rather than a dab. A later run of three rings
		// smashes again.
		PlayLevel(0, "OneTry");
		Fall(4);
		Host.Contact("land");
		Host.Wait(0.6f);
		Host.Contact("land");
		Assert.False(Player.rb.isKinematic);

		Host.Wait(0.6f);
		Fall(3);
		var circle = Ring.GetComponentInChildren<CircleTrigger>();
		Host.Contact("land");
		Assert.False(circle.Colliderr.enabled);
	}

	[Fact]
	public void ARedPartDuringASmashingRunDoesNotKill()
	{
		// After three rings the run is smashing, so a red part is touched but does not kill.
		Play();
		Fall(3);
		Assert.Equal("trigger Red", Host.Contact("red"));

		Assert.False(Player.PlayerDead);
		Assert.True(Player.cameraController.isPlaying);
	}

	// ---- 6. coins ----

	static GameObject ShowCoin(int seed)
	{
		// The piece and its coins are switched off, Random is seeded, and the piece is switched on
		// again, so the coin choice made on enable is repeatable.
		var piece = Ring.gameObject;
		var coins = piece.GetComponentInChildren<CoinGen>().coinPos;
		piece.SetActive(false);
		foreach (var coin in coins) coin.SetActive(false);
		Random.InitState(seed);
		piece.SetActive(true);
		// SingleOrDefault throws if more than one coin is active, so this also checks that at most
		// one shows. Seed 1 shows Coin0 and seed 0 shows none.
		return coins.SingleOrDefault(c => c.activeSelf);
	}

	[Theory]
	[InlineData(1, "Coin0")]
	[InlineData(0, null)]
	public void AnEnabledRingShowsOneCoinAtMost(int seed, string coin)
	{
		Play();
		Assert.Equal(coin, ShowCoin(seed)?.name);
	}

	[Fact]
	public void TouchingACoinAddsItPlaysItsSoundAndSavesAndItCannotBeTakenTwice()
	{
		Play();
		var coin = ShowCoin(1);
		// A coin adds one to the starting 10, updates the label and plays sound2 on the level
		// source. A second touch finds no contact.
		Assert.Equal("trigger Coin0", Host.Contact("coin"));

		Assert.Equal(11, (int)Vars.Coins);
		Assert.Equal("11", GameUI.instance.coinLbl.text);
		Assert.Equal("sound2", LevelSound.clip.name);
		Assert.StartsWith("no contact", Host.Contact("coin"));
		Assert.Equal(11, (int)Vars.Coins);

		// After 0.4 s the coin is hidden with its collider on and its scale reset, ready to be
		// shown again. The count of 11 survives a restart.
		Host.Wait(0.4f);
		Assert.False(coin.activeSelf);
		Assert.True(coin.GetComponent<Collider>().enabled);
		Assert.Equal(Vector3.one, coin.transform.localScale);

		Restart();
		StartGame();
		Assert.Equal(11, (int)Vars.Coins);
	}

	// ---- 7. tight squeeze ----

	[Fact]
	public void ATightSqueezeScoresFiveOncePerZone()
	{
		Play();
		Fall(1);
		// A tight squeeze after a ring adds 5 points (7 + 5 = 12) but no progress step. It starts
		// the colour tween and raises allTightCount, and the same ring's zone cannot score again.
		Assert.Equal("trigger Tight", Host.Contact("tight"));

		Assert.Equal(7 + 5, (int)Vars.diamond);
		Assert.Equal(1f, GameUI.instance.progressSlider.value);
		Assert.True(GameUI.instance.colorTween.gameObject.activeSelf);
		Assert.True(GameUI.instance.colorTween.enabled);
		Assert.Equal(1, (int)Vars.allTightCount);

		Assert.Equal("no tight zone on this ring", Host.Contact("tight"));
		Assert.Equal(12, (int)Vars.diamond);
	}

	// ---- 8. the camera ----

	[Fact]
	public void TheCameraFollowsTheLowestLandingAndClosesInWhilePlaying()
	{
		Play();
		// The field of view starts near 50.
		Assert.True(Cam.fieldOfView > 49.9f);
		Fall(2);
		Host.Contact("land");
		float landed = Scenes.Ball.position.y;
		// The ball is lifted 2 units after landing. The camera stays 1.701 above the landing
		// point, because it follows the lowest landing, not the ball.
		Scenes.Ball.position += new Vector3(0f, 2f, 0f);
		Host.Frames(1);

		Assert.Equal(landed + 1.701f, Cam.transform.position.y, 3);
	}

	[Fact]
	public void ADeathShakesTheCameraPutsItBackAndDrawsItBack()
	{
		Play();
		Fall(1);
		// One frame lets the camera settle before its position is taken.
		Host.Frames(1);
		var before = Cam.transform.position;
		Host.Contact("red");
		// Two frames after a death the shake has moved the camera. A second later it is back where
		// it was, with the field of view below 30.
		Host.Frames(2);
		Assert.NotEqual(before, Cam.transform.position);

		Host.Wait(1f);
		Assert.Equal(before, Cam.transform.position);
		Assert.True(Cam.fieldOfView < 30f);
	}

	// ---- 9. spare balls ----

	static GameObject[] SpareBalls => ObjectPooler.SharedInstance.GetAllPooledObjects(ObjectPooler.SharedInstance.pooledObjectsList.Count - 1)
		.Where(b => b.activeSelf).ToArray();

	[Fact]
	public void HoldingSpacePutsAPooledBallNearTheBallEachFrame()
	{
		Play();
		// Each Space press adds one spare ball named "18" at the ball's height, within 5 units in
		// x and z.
		for (int i = 0; i < 4; i++) Host.Key("Space");

		Assert.Equal(4, SpareBalls.Length);
		Assert.All(SpareBalls, b =>
		{
			var d = b.transform.position - Scenes.Ball.position;
			Assert.True(Mathf.Abs(d.x) <= 5f && Mathf.Abs(d.z) <= 5f && Mathf.Abs(d.y) < 0.001f);
			Assert.Equal("18", b.name);
		});
	}

	[Fact]
	public void AControlPressAddsOneBallAndAFrameWithoutKeysNone()
	{
		Play();
		// Frames with no key add no spare ball, while one LeftControl press adds exactly one.
		Host.Frames(3);
		Assert.Empty(SpareBalls);

		Host.Key("LeftControl");
		Assert.Single(SpareBalls);
	}
}
