/*
 * Drives the game through the test host and checks single components: the title objects' tweens,
 * canvas fades, the plus label and ring shards, the rotate hint's timer, a shop state exit, shop
 * icons, device-based canvas scaling and camera shakes. Most tests start the menu or a round, move
 * time on with Host.Wait or Host.Frames, and then compare positions, alphas and flags with the
 * values due at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// Passes when the straight-line distance is under the tolerance, so frame-step error is
	/// allowed: with tolerance 1, an expected (0,20,0) against an actual (0,20.6,0) passes.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.1f) =>
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);

	/// <summary>
	/// Takes the first transform under the menu root whose name matches exactly; First throws if
	/// there is none.
	/// </summary>
	static Transform Title(string name) => Scenes.Menu.GetComponentsInChildren<Transform>().First(t => t.name == name);

	[Fact]
	public void BasicsSwingsBothTargetsAwayAndBackWithoutEnd()
	{
		StartGame();
		var away = new Vector3(-2f, 2f, 0f);
		foreach (var name in new[] { "TitleBall", "TitleStar" })
		{
			// The ball swings out for 1 s and back for 1 s, then the star does the same. After
			// those 4 s and 97 s more, both are out at the away point again, so the swing keeps
			// repeating.
			Host.Wait(1f);
			Near(away, Title(name).position);
			Host.Wait(1f);
			Near(Vector3.zero, Title(name).position);
		}
		Host.Wait(97f);
		Near(away, Title("TitleBall").position);
		Near(away, Title("TitleStar").position);
	}

	[Fact]
	public void SequencesMovesTurnsAndFlattensThenYoyosBackToWhereItBegan()
	{
		StartGame();
		var cube = Title("TitleCube");
		// At 1 s the cube is at (2,2,0), turned 135° about y and not yet flattened. At 2 s it is
		// at (4,2,0) with y scale 0.2. By 4 s it is back at the origin, and 6 s later position,
		// rotation and scale are all back where they began.
		Host.Wait(1f);
		Near(new Vector3(2f, 2f, 0f), cube.position);
		Near(new Vector3(0f, 135f, 0f), cube.eulerAngles, 2f);
		Assert.Equal(1f, cube.localScale.y, 1);
		Host.Wait(1f);
		Near(new Vector3(4f, 2f, 0f), cube.position);
		Assert.Equal(0.2f, cube.localScale.y, 1);
		Host.Wait(2f);
		Near(Vector3.zero, cube.position);
		Host.Wait(6f);
		Near(Vector3.zero, cube.position);
		Near(Vector3.zero, cube.eulerAngles, 2f);
		Assert.Equal(1f, cube.localScale.y, 2);
	}

	[Fact]
	public void TheMenuFadesInOverASecond()
	{
		StartGame();
		FadesInOverASecond(Scenes.Menu.GetComponent<CanvasGroup>());
	}

	static void FadesInOverASecond(CanvasGroup group)
	{
		// Assert.Equal with a precision rounds both values to that many decimals. Halfway through,
		// the alpha rounds to 0.5, and after 1.1 s it must be exactly 1, so the fade stops at its
		// end.
		Host.Wait(0.5f);
		Assert.Equal(0.5f, group.alpha, 1);
		Host.Wait(0.6f);
		Assert.Equal(1f, group.alpha);
	}

	[Fact]
	public void TheEndCanvasFadesInAndTakesClicks()
	{
		Play();
		GameUI.instance.ShowEndGame();
		var group = Scenes.EndScreen.GetComponent<CanvasGroup>();
		Assert.True(Scenes.EndScreen.activeSelf);
		Assert.True(group.interactable && group.blocksRaycasts);
		FadesInOverASecond(group);
	}

	[Fact]
	public void ThePlusLabelRisesToItsEndOverItsDuration()
	{
		Play();
		// The fall must leave exactly one TweenPosition under the pool parent, or Single throws.
		// The label is near 20 at 0.3 s, then at 40 and disabled by 0.65 s.
		Host.Contact("fall");
		var label = GameUI.instance.poolParent.GetComponentsInChildren<TweenPosition>().Single();
		Host.Wait(0.3f);
		Near(new Vector3(0f, 20f, 0f), label.transform.localPosition, 1f);
		Host.Wait(0.35f);
		Near(new Vector3(0f, 40f, 0f), label.transform.localPosition);
		Assert.False(label.enabled);
	}

	[Theory]
	[InlineData(false, 0f)]
	[InlineData(true, 20f)]
	public void ABrokenRingsShardsFlyToTheirOffsetSwingingAtTheMiddle(bool worldSpace, float amplitude)
	{
		Play();
		// FromOffset is set to where the shard already is, in the chosen space, so its flight
		// starts there. At the middle, the amplitude is added on x: from (0,0,0) to (4,2,0) with
		// amplitude 20, the shard is expected at (22,1,0).
		var shard = Host.RingUnderBall().GetComponentsInChildren<TweenPositionOffset>()[0];
		shard.amplitude = amplitude;
		shard.IsWorldSpace = worldSpace;
		Vector3 current() => worldSpace ? shard.transform.position : shard.transform.localPosition;
		shard.FromOffset = current();
		Host.Contact("fall");
		Host.Wait(0.2f);
		Near((shard.FromOffset + shard.ToOffset) * 0.5f + new Vector3(amplitude, 0f, 0f), current());
		Host.Wait(0.22f);
		Near(shard.ToOffset, current());
	}

	[Fact]
	public void BeginRunsFromHereToTheEndAndDisableObjectHidesIt()
	{
		var go = new GameObject("Label");
		go.transform.localPosition = new Vector3(1f, 0f, 0f);
		// Begin starts from the current local position (1,0,0), so at 0.25 s of 0.5 s y is about
		// 5. DisableObject in onFinished hides the object once it reaches the end.
		var tween = TweenPosition.Begin(go, 0.5f, new Vector3(1f, 10f, 0f));
		tween.onFinished.Add(new EventDelegate(tween.DisableObject));
		Host.Wait(0.25f);
		Near(new Vector3(1f, 5f, 0f), go.transform.localPosition, 0.3f);
		Host.Wait(0.3f);
		Near(new Vector3(1f, 10f, 0f), go.transform.localPosition);
		Assert.False(go.activeSelf);
	}

	[Fact]
	public void BeginWithNoDurationJumpsToTheEndAndStops()
	{
		var go = new GameObject("Label");
		// With zero duration, Begin sets the end position at once and stops. No DisableObject was
		// added, so the object stays active.
		var tween = TweenPosition.Begin(go, 0f, new Vector3(0f, 40f, 0f));
		Assert.Equal(new Vector3(0f, 40f, 0f), go.transform.localPosition);
		Assert.False(tween.enabled);
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void TheRotateHintHidesAfterItsSecondsHeldWhilePausedRestartedOnEachShow()
	{
		Play();
		var hint = GameUI.instance.rotateHint.gameObject;
		// Turning the hint off and on restarts its timer. The 10 s spent paused do not count, so
		// it hides between 3.9 s and 4.1 s after play resumes. Showing it again starts a fresh
		// count.
		hint.SetActive(false);
		hint.SetActive(true);
		Host.Click("PauseGame.PauseOn");
		Host.Wait(10f);
		Host.Click("PauseGame.PauseOff");
		Host.Wait(3.9f);
		Assert.True(hint.activeSelf);
		Host.Wait(0.2f);
		Assert.False(hint.activeSelf);
		hint.SetActive(true);
		Host.Wait(3.9f);
		Assert.True(hint.activeSelf);
		Host.Wait(0.2f);
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void LeavingAShopStateClearsSelect()
	{
		StartGame();
		var animator = Scenes.Shop.GetComponent<ShopManager>().charactersInMenu[1].animator;
		// OnStateExit must clear the Select bool that was set just before.
		animator.SetBool("Select", true);
		new DisableShopSelect().OnStateExit(animator, new AnimatorStateInfo(), 0);
		Assert.False(animator.GetBool("Select"));
	}

	[Fact]
	public void EachShopIconGetsAChildImage()
	{
		StartGame();
		var icons = Object.FindObjectOfType<IconPreview>();
		var images = icons.GetComponentsInChildren<Image>();
		// Each icon sprite gets its own child image, in order and named by index, four in all.
		Assert.Equal(icons.icons, images.Select(i => i.sprite));
		Assert.Equal(new[] { "icon0", "icon1", "icon2", "icon3" }, images.Select(i => i.name));
	}

	[Theory]
	[InlineData("iPad7,5", 300f, 400f)]
	[InlineData("Pixel 3", 800f, 600f)]
	public void TabletsGetTheirReferenceResolutionAndEveryDevice60Frames(string model, float width, float height)
	{
		string before = SystemInfo.deviceModel;
		SystemInfo.deviceModel = model;
		// The model is swapped only while the game starts and is restored in finally, so later
		// tests see the original even if StartGame throws. The iPad model gets 300x400, the Pixel
		// keeps the scaler's default 800x600, and both get 60 frames.
		try { StartGame(); }
		finally { SystemInfo.deviceModel = before; }
		Assert.Equal(new Vector2(width, height), Scenes.Menu.GetComponent<CanvasScaler>().referenceResolution);
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void IsTellsAComponentsKind()
	{
		StartGame();
		Component scaler = Scenes.Menu.GetComponent<CanvasScaler>();
		Assert.True(scaler.Is<Behaviour>());
		Assert.False(scaler.Is<Transform>());
		// Is gives false for a null component instead of throwing.
		Assert.False(((Component)null).Is<Behaviour>());
	}

	[Fact]
	public void TheCameraShakesWithinItsMagnitudeAndComesBack()
	{
		Play();
		var camera = Camera.main.transform;
		var home = camera.position;
		CameraController.instance.CameraShake();
		Host.Wait(0.2f);
		var offset = camera.position - home;
		// The shake moves the camera only on x and y, by at most 0.3 each. After 0.55 s in all it
		// is back home within 1e-4.
		Assert.True(offset.magnitude > 0f && Mathf.Abs(offset.x) <= 0.3f && Mathf.Abs(offset.y) <= 0.3f && offset.z == 0f);
		Host.Wait(0.35f);
		Near(home, camera.position, 1e-4f);
	}

	[Theory]
	[InlineData("ShakeCameraPreset1", 461f)]
	[InlineData("ShakeCameraPreset2", 526f)]
	[InlineData("ShakeCameraPreset5", 539f)]
	public void EachPresetShakesTheCameraWithinItsMagnitude(string preset, float magnitude)
	{
		Play();
		var camera = Camera.main.transform;
		var home = camera.position;
		// Each preset is called by name on the shared instance. One frame later the offset must be
		// nonzero and within that preset's magnitude.
		typeof(CameraShakeScript).GetMethod(preset).Invoke(CameraShakeScript.Instance, null);
		Host.Frames(1);
		var offset = camera.position - home;
		Assert.True(offset.magnitude > 0f && Mathf.Abs(offset.x) <= magnitude && Mathf.Abs(offset.y) <= magnitude && offset.z == 0f);
	}
}
