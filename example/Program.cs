// The start: does the host's part. Builds in code what the game's scene would hold, runs its first
// frame, then reads commands, one a line, and prints the state after each.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Builds by hand the objects and links that the game's scene would hold, runs one zero-length
// frame so every script's Start runs, then hands each console line to Scene.run and prints what it
// returns. Scene.run turns each command into a call on the bar, the controller, the button or the
// ball, or into a number of 1/60 s frames, and then reports the shared state through status. The
// culture is set to invariant first, so numbers print and parse with a dot on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene scene = new Scene ();
Console.WriteLine (scene.status ());
// Stops at end of input (ReadLine gives null) or on "quit", even with spaces around it.
for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";) {
	Console.WriteLine (scene.run (line));
}

public class Scene {
	public TimmingBar bar;
	public UpgradeButton upgradeButton;
	public GameController gc;
	public WreckingBall wreckingBall;

	public Scene () {
		bar = add<TimmingBar> ("TimmingBar");
		bar.gameObject.AddComponent<Image> ();
		bar.parent = new GameObject ("Parent");
		bar.transform.SetParent (bar.parent.transform);
		bar.innerCircle = add<Image> ("InnerCircle").gameObject;
		bar.congratzText = add<Text> ("CongratzText").gameObject;
		bar.goldText = add<Text> ("GoldText").gameObject;
		bar.particle = add<ParticleSystem> ("Particle");
		// Insane, perfect, great, good, ok, meh.
		bar.colors = new Color[] { new Color (1, 0, 1), new Color (1, 0.8f, 0), new Color (0, 1, 0), new Color (0, 0.6f, 1), new Color (1, 1, 1), new Color (0.5f, 0.5f, 0.5f) };
		gc = add<GameController> ("GameController");
		wreckingBall = add<WreckingBall> ("WreckingBall");
		// GameController.Start runs during the frame below and stores this as the ball's start
		// position, so it has to be set before Engine.runFrame.
		wreckingBall.transform.position = new Vector3 (-6, 8, 0);
		wreckingBall.gc = gc;
		gc.wreckingBall = wreckingBall;
		upgradeButton = add<UpgradeButton> ("UpgradeButton");
		upgradeButton.gameObject.AddComponent<Button> ();
		upgradeButton.gc = gc.gameObject;
		// The button object has no Text of its own, so upgradeButton.GetComponentInChildren<Text>
		// falls through to this child.
		add<Text> ("Cost").transform.SetParent (upgradeButton.transform);
		// With a zero delta, every Start runs but neither Time.time nor any tween moves.
		Engine.runFrame (0);
	}

	/// <summary>
	/// Creates a named object, which gets its Transform, and adds one component of type T,
	/// returning that component.
	/// </summary>
	private static T add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	public string run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words [1] : "";
		// A missing or non-numeric argument fails to parse, so "step" and "money" without a number
		// fall through to the help text.
		bool isNumber = float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
		switch (words.Length > 0 ? words [0] : "") {
		case "start": bar.initBar (); bar.doStart (); break;
		case "step" when isNumber:
			// The seconds become 60 frames a second: "step 1.5" rounds 90 and runs 90 frames of
			// 1/60 s. A value that rounds to zero or below runs no frame.
			for (int frame = (int)Math.Round (number * 60); frame > 0; frame--) Engine.runFrame (1f / 60);
			break;
		case "tap": bar.stopTween (); break;
		case "wait": bar.showWait (); break;
		case "go": bar.hideWait (); break;
		// Any argument other than "on", including none, turns the tutorial off.
		case "tutorial": GameController.IS_TUTORIAL = argument == "on"; break;
		// The cast truncates toward zero, so "money 2.9" adds 2.
		case "money" when isNumber: GameController.incrementMoney ((int)number); break;
		case "upgrade": upgradeButton.GetComponent<Button> ().click (); break;
		case "animend": wreckingBall.onAnimEnded (); break;
		// Only this path returns without the status line.
		default: return "commands: start, step S, tap, wait, go, tutorial on|off, money N, upgrade, animend, quit";
		}
		return status ();
	}

	public string status () {
		Image barImage = bar.GetComponent<Image> ();
		Color color = barImage.color;
		Text text = bar.congratzText.GetComponent<Text> ();
		Vector3 ball = wreckingBall.transform.position;
		return $"t={Time.time:0.00} bar fill={barImage.fillAmount:0.00} colour=({color.r:0.##},{color.g:0.##},{color.b:0.##},{color.a:0.##})"
			+ $" ring={onOff (bar.innerCircle.activeSelf)} fill={bar.innerCircle.GetComponent<Image> ().fillAmount:0.00} text={onOff (bar.congratzText.activeSelf)} \"{text.text}\""
			+ $" particles={bar.particle.particleCount} scale={bar.parent.transform.localScale.x:0.00} | money={GameController.getCurrentMoney ()} floors={GameController.getTotalFloors ()}"
			+ $" level={GameController.upgradeLevel} button=\"{upgradeButton.GetComponentInChildren<Text> ().text}\" clickable={onOff (upgradeButton.GetComponent<Button> ().interactable)}"
			+ $" | ball=({ball.x:0.##},{ball.y:0.##},{ball.z:0.##}) canUpgrade={onOff (GameController.canUpgrade)}";
	}

	private static string onOff (bool value) { return value ? "on" : "off"; }
}
