// The console host: does Unity's part for the game. It runs frames, calls what a UI button would,
// and sends the contacts that physics would send, at the ring the ball is on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drag and Key each run one frame after giving their input; Click, Contact and Show run none, so
/// what they start moves on only at the next frames or wait command.
/// </summary>
public static class Host
{
	/// <summary>
	/// One frame is 1/60 s, about 0.0167 s, and every frame the host runs has this length.
	/// </summary>
	public const float FrameTime = 1f / 60f;

	/// <summary>Registers the scenes and opens scene 0, as Unity starts the game.</summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene(0);
		// A first frame runs straight after loading, so scene 0 has already run once when the
		// first command arrives.
		Engine.RunFrame(FrameTime);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.RunFrame(FrameTime);
	}

	/// <summary>
	/// The 1e-3 trims float error before rounding up, so a ratio a hair above a whole number, such
	/// as 60.00001, still gives 60 frames rather than 61. For example, 0.01 s gives 0.6 and so one
	/// frame, and zero or negative seconds give no frames.
	/// </summary>
	public static void Wait(float seconds) => Frames((int)Math.Ceiling(seconds / FrameTime - 1e-3));

	/// <summary>Calls a public method of the active component of that type, as a UI button bound to it would.</summary>
	public static object Click(string typeAndMethod, string argument = null)
	{
		// The text is split on every dot, so "A.B" means type A and method B. The type is looked
		// up by its plain name in GameUI's assembly, so only a type outside any namespace can be
		// named.
		string[] parts = typeAndMethod.Split('.');
		var type = typeof(GameUI).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
		// The target is the first active component of that type that is found; if there is none
		// this throws, and Program prints the message.
		var target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no active " + parts[0]);
		// Picks the first public method with that name that takes no parameter when no argument is
		// given, or exactly one parameter otherwise; if none matches, First throws
		// InvalidOperationException.
		var method = type.GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
		object[] args = argument == null ? new object[0] : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
		// Reflection wraps whatever the game method throws; rethrowing the inner exception lets
		// the caller report the game's own exception type and message.
		try { return method.Invoke(target, args); }
		catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
	}

	/// <summary>
	/// Enum names are matched case-sensitively, and numeric text also parses; other types convert
	/// with the invariant culture, so "0.5" is one half whatever the machine's locale.
	/// </summary>
	static object Convert(string value, Type type) =>
		type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

	/// <summary>In the game, turns the tower by a drag of dx; in the shop, drags the carousel's strip by dx.</summary>
	public static void Drag(float dx)
	{
		var scroll = UnityEngine.Object.FindObjectOfType<ScrollControl>();
		// A ScrollControl exists only while the shop is built, so whether one is found chooses
		// between dragging the carousel and turning the tower.
		if (scroll != null)
		{
			scroll.OnBeginDrag(new UnityEngine.EventSystems.PointerEventData());
			var content = scroll.scrollV2.content;
			// The strip's content moves by dx in local x between begin and end drag, with one
			// frame in between, as a real drag moves it before release.
			content.localPosition = content.localPosition + new Vector3(dx, 0f, 0f);
			Engine.RunFrame(FrameTime);
			scroll.OnEndDrag(new UnityEngine.EventSystems.PointerEventData());
			return;
		}
		// In the game, the drag is given as the Mouse X axis and OnMouseDrag is sent straight to
		// the Rotator; then one frame runs with that axis value.
		Input.SetAxis("Mouse X", dx);
		Scenes.Rotator.gameObject.SendMessage("OnMouseDrag");
		Engine.RunFrame(FrameTime);
	}

	public static void Key(string name)
	{
		// Key names match KeyCode ignoring case, so "escape" and "Escape" are the same key; an
		// unknown name throws ArgumentException.
		Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
		Engine.RunFrame(FrameTime);
	}

	/// <summary>The highest whole ring at or below the ball: a broken ring's gap is off until its parts come back.</summary>
	public static Transform RingUnderBall() =>
		Pieces(p => p.GetComponentInChildren<CircleTrigger>()?.Colliderr.enabled == true)
			.Where(p => p.position.y <= Scenes.Ball.position.y + 0.01f)
			.OrderByDescending(p => p.position.y).FirstOrDefault();

	/// <summary>
	/// Only direct, active children of the tower are looked at, filtered by the given test on their
	/// GameObject.
	/// </summary>
	static IEnumerable<Transform> Pieces(Func<GameObject, bool> kind) =>
		Enumerable.Range(0, Scenes.Tower.childCount).Select(Scenes.Tower.GetChild).Where(t => t.gameObject.activeInHierarchy && kind(t.gameObject));

	/// <summary>
	/// The collider is looked up on each use, so it follows whatever Ball currently holds.
	/// </summary>
	static Collider BallCollider => Scenes.Ball.GetComponent<Collider>();

	/// <summary>Puts the ball where physics would have carried it, then sends the contact to both sides.</summary>
	public static string Contact(string kind)
	{
		if (kind == "end")
		{
			// This needs scene 1's EndLevel object, LastPiece; the ball is set 0.2 above it before
			// the collision is sent.
			var last = UnityEngine.Object.FindObjectOfType<EndLevel>();
			PutBall(last.transform.position.y + 0.2f);
			return Collide(last.gameObject);
		}
		if (kind == "center")
		{
			// Picks the highest core at or below the ball, with 0.01 of slack so a ball level with
			// a core still counts; the core's first child gets the trigger.
			var core = Pieces(p => p.name == "0").Where(p => p.position.y <= Scenes.Ball.position.y + 0.01f).OrderByDescending(p => p.position.y).FirstOrDefault();
			if (core == null) return "no core under the ball";
			return Trigger(core.GetChild(0).gameObject, BallCollider);
		}
		var ring = RingUnderBall();
		if (ring == null) return "no ring under the ball";
		// Returns the first descendant of the ring that passes the test, with the ring itself
		// included.
		GameObject Part(Func<Transform, bool> match) =>
			ring.GetComponentsInChildren<Transform>().FirstOrDefault(match)?.gameObject;
		GameObject target;
		switch (kind)
		{
			case "land":
				target = Part(t => t.tag == "BitCollider");
				if (target == null) return "no platform on this ring";
				// The ball goes 0.2 above the ring, and a collision is sent with its first
				// platform part.
				PutBall(ring.position.y + 0.2f);
				return Collide(target);
			case "fall":
				target = ring.GetComponentInChildren<CircleTrigger>().gameObject;
				// The ball is placed 0.3 below the ring it falls through, so a later RingUnderBall
				// finds the next ring down; for a ring at y 10, the ball goes to 9.7.
				PutBall(ring.position.y - 0.3f);
				return Trigger(target, BallCollider);
			case "red":
				// Only even ring kinds get a red part in Scenes, so odd kinds return the message
				// below.
				target = Part(t => t.GetComponent<Restart>() != null);
				if (target == null) return "no red part on this ring";
				PutBall(ring.position.y + 0.2f);
				return Trigger(target, BallCollider);
			case "piston":
				// Only kinds divisible by 5 (5, 10 and 15) have a piston; the ball is moved first,
				// as for land.
				target = Part(t => t.GetComponent<PistonTrigger>() != null);
				if (target == null) return "no piston on this ring";
				PutBall(ring.position.y + 0.2f);
				return Collide(target);
			case "tight":
				// Unlike the other contacts, tight leaves the ball where it is.
				target = Part(t => t.GetComponent<TightTrigger>() != null);
				if (target == null) return "no tight zone on this ring";
				return Trigger(target, BallCollider);
			case "coin":
				target = Part(t => t.GetComponent<CoinTrigger>() != null);
				if (target == null) return "no coin on this ring";
				// The coin's partner is the CoinCollector's collider, not the ball's.
				return Trigger(target, Scenes.CoinCollector.GetComponent<Collider>());
		}
		return "unknown contact " + kind;
	}

	static void PutBall(float y)
	{
		var p = Scenes.Ball.position;
		// Only y changes; x and z stay as they were.
		Scenes.Ball.position = new Vector3(p.x, y, p.z);
	}

	static string Trigger(GameObject target, Collider ball)
	{
		// Each side gets OnTriggerEnter with the other's collider, target first; a collider that
		// is switched off sends nothing and reports why.
		if (!target.GetComponent<Collider>().enabled) return "no contact: " + target.name + "'s collider is off";
		target.SendMessage("OnTriggerEnter", ball);
		ball.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		return "trigger " + target.name;
	}

	static string Collide(GameObject target)
	{
		if (!target.GetComponent<Collider>().enabled) return "no contact: " + target.name + "'s collider is off";
		// Each side gets its own Collision built around the other's collider, target first.
		target.SendMessage("OnCollisionEnter", new Collision(BallCollider));
		Scenes.Ball.gameObject.SendMessage("OnCollisionEnter", new Collision(target.GetComponent<Collider>()));
		return "collision " + target.name;
	}

	/// <summary>What the screen shows.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		var v = GlobalManager.instance.varManager;
		s.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0}  time {1:0.00}s  timeScale {2}", Engine.LoadedScene, Time.unscaledTime, Time.timeScale));
		// Lists every enabled Text with non-empty text, as name="text".
		s.AppendLine("texts: " + string.Join("  ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "").Select(t => t.name + "=\"" + t.text + "\"")));
		var canvas = Scenes.Menu != null ? Scenes.Menu : GameUI.instance?.gameObject;
		// The canvas is Menu when scene 0 built one, otherwise the GameUI object. Skip(1) drops
		// the canvas itself, which GetComponentsInChildren lists first; only transforms with
		// children, a CanvasGroup or an Animator appear, each followed by Panel's flags.
		if (canvas != null)
			s.AppendLine("panels: " + string.Join(" ", canvas.GetComponentsInChildren<Transform>().Skip(1)
				.Where(t => t.childCount > 0 || t.GetComponent<CanvasGroup>() != null || t.GetComponent<Animator>() != null)
				.Select(t => t.name + Panel(t))));
		s.AppendLine(string.Format("coins {0}  diamonds {1}  record {2}  infinity record {3}  levels finished {4}  character {5}  mode {6}",
			v.Coins, v.diamond, v.HighScore, v.RecordDiamondForInfinity, v.HighestLevel, v.LastPlayed, v.GameType));
		// Ball, tower, combo and camera details are shown only in scene 1.
		if (Engine.LoadedScene == 1 && Scenes.Ball != null)
		{
			var ring = RingUnderBall();
			var player = Scenes.Ball.GetComponent<PlayerController>();
			s.AppendLine(string.Format(CultureInfo.InvariantCulture,
				"ball y {0:0.00} velocity {1:0.00}{2}  tower angle {3:0.0}  rings {4}  ring under ball {5}  combo {6}  camera fov {7:0.0} y {8:0.00}",
				Scenes.Ball.position.y, player.rb.velocity.y, player.PlayerDead ? " (dead)" : "", Scenes.Tower.localEulerAngles.y,
				Pieces(p => p.GetComponentInChildren<CircleTrigger>() != null).Count(),
				ring == null ? "none" : ring.name + " at " + ring.position.y.ToString("0.00", CultureInfo.InvariantCulture) + " turned " + ring.localEulerAngles.y.ToString("0", CultureInfo.InvariantCulture),
				LevelGeneration.instance.comboCount, Camera.main.fieldOfView, Camera.main.transform.position.y));
		}
		// TrimEnd drops the final line break.
		return s.ToString().TrimEnd();
	}

	static string Panel(Transform t)
	{
		// Gives flags such as (alpha 0) for NotEnoughCoins, or (idle) for an animator that is
		// switched off. Alpha prints with up to two decimals, so 0.333 shows as 0.33; with no
		// flags the text is empty.
		var group = t.GetComponent<CanvasGroup>();
		var animator = t.GetComponent<Animator>();
		var flags = new List<string>();
		if (group != null) flags.Add("alpha " + group.alpha.ToString("0.##", CultureInfo.InvariantCulture));
		if (animator != null && animator.GetBool("Show")) flags.Add("shown");
		if (animator != null && !animator.enabled) flags.Add("idle");
		return flags.Count == 0 ? "" : "(" + string.Join(", ", flags) + ")";
	}
}
