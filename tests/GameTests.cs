/*
 * Gives each test a fresh Scene, because xUnit makes a new GameTests instance per test and the
 * field initializer builds it. Each test then drives the game through the same text commands as
 * the console and checks the components directly. Rounds run in tutorial mode, and the rating
 * theory stops the bar at fixed times. It then checks the text, colour, particle burst, scale
 * pulse and frozen fill. Other tests cover the wait prompt, the upgrade button's cost and money
 * checks, and the ball's animated move and return.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameController's state is static: the tests run one at a time, and each new Scene's first frame
// resets it.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// The scene's first frame runs GameController.Start, which resets money, floors and level, and
	/// through positionWreckingBall also canUpgrade. IS_TUTORIAL keeps whatever an earlier test
	/// set, so rounds set it themselves.
	/// </summary>
	private Scene scene = new Scene ();

	private void tutorialRound (string seconds) {
		scene.run ("tutorial on");
		scene.run ("start");
		// Seconds are stepped as 1/60 s frames, so "1" is 60 frames.
		scene.run ("step " + seconds);
	}

	[Fact]
	public void roundDrainsLinearlyAndHidesTheRingBelowTheTarget () {
		tutorialRound ("1");
		Assert.Equal (0.1f, scene.bar.innerCircle.GetComponent<Image> ().fillAmount);
		// Compared to three decimals, since the fill comes from 60 float frame steps.
		Assert.Equal (0.5f, scene.bar.getCurrentFill (), 3);
		Assert.True (scene.bar.innerCircle.activeSelf);
		scene.run ("step 0.85");
		Assert.False (scene.bar.innerCircle.activeSelf);
	}

	[Theory]
	[InlineData ("1.95", "INSANE!", 0)]
	[InlineData ("1.85", "PERFECT!", 1)]
	[InlineData ("1.75", "GREAT!", 2)]
	[InlineData ("1.65", "GOOD!", 3)]
	[InlineData ("1.5", "OK!", 4)]
	[InlineData ("1", "MEH!", 5)]
	public void tapRatesTheRemainingFill (string seconds, string rating, int colorIndex) {
		tutorialRound (seconds);
		// A target above the good and ok fills, as a round outside the tutorial may draw.
		scene.bar.greenPercent = 0.3f;
		// Taken before the tap, so the last assertion can check that the rated image kept exactly
		// this fill after the pulse.
		float fill = scene.bar.getCurrentFill ();
		scene.run ("tap");
		Text text = scene.bar.congratzText.GetComponent<Text> ();
		Assert.Equal (rating, text.text);
		Assert.Equal (scene.bar.colors [colorIndex], text.color);
		Assert.Equal (colorIndex == 0 ? 10 : 0, scene.bar.particle.particleCount);
		scene.run ("step 0.2");
		// Precision 1 only: 0.2 s into the pulse, the top three ratings are near 1.4, and the
		// others stay at 1.
		Assert.Equal (colorIndex < 3 ? 1.4f : 1f, scene.bar.parent.transform.localScale.x, 1);
		scene.run ("step 1");
		Assert.Equal (1f, scene.bar.parent.transform.localScale.x, 3);
		Image frozen = colorIndex < 3 ? scene.bar.innerCircle.GetComponent<Image> () : scene.bar.GetComponent<Image> ();
		Assert.Equal (fill, frozen.fillAmount);
		Assert.True (scene.bar.innerCircle.activeSelf);
	}

	[Fact]
	public void waitPromptShowsAndHides () {
		scene.run ("wait");
		Assert.Equal ("WAIT!", scene.bar.congratzText.GetComponent<Text> ().text);
		Assert.True (scene.bar.congratzText.activeSelf);
		scene.run ("go");
		Assert.False (scene.bar.congratzText.activeSelf);
	}

	[Fact]
	public void upgradeSpendsTheCostForAFloor () {
		Button button = scene.upgradeButton.GetComponent<Button> ();
		Text cost = scene.upgradeButton.GetComponentInChildren<Text> ();
		Assert.Equal ("3000", cost.text);
		// One short of the 3000 cost. Each step lets frames run before the button is checked, and
		// the click is ignored while it is not interactable.
		scene.run ("money 2999");
		scene.run ("step 0.1");
		Assert.False (button.interactable);
		scene.run ("upgrade");
		Assert.Equal (2999, GameController.getCurrentMoney ());
		scene.run ("money 1");
		scene.run ("step 0.1");
		Assert.True (button.interactable);
		scene.run ("upgrade");
		Assert.Equal (0, GameController.getCurrentMoney ());
		Assert.Equal (5, GameController.getTotalFloors ());
		Assert.Equal (1, GameController.upgradeLevel);
		scene.run ("step 0.1");
		Assert.Equal ("5625", cost.text);
		scene.run ("money 6000");
		// Moving the ball off its start sets canUpgrade to false, so the upgrade below spends
		// nothing even with 6000.
		scene.gc.positionWreckingBall (false, false);
		scene.run ("step 0.1");
		scene.run ("upgrade");
		Assert.Equal (6000, GameController.getCurrentMoney ());
	}

	[Fact]
	public void animationEndPutsTheBallBackAndAllowsUpgrades () {
		Vector3 start = scene.wreckingBall.transform.position;
		// The target is (0, totalFloors × floorHeight, 0) = (0, 4 × 1, 0). Stepping 1.1 s (66
		// frames) passes the 1 s tween, so the ball lands there exactly, and canUpgrade was
		// cleared by the call itself.
		scene.gc.positionWreckingBall (false, true);
		scene.run ("step 1.1");
		Assert.Equal (new Vector3 (0, 4, 0), scene.wreckingBall.transform.position);
		Assert.False (GameController.canUpgrade);
		scene.run ("animend");
		Assert.Equal (start, scene.wreckingBall.transform.position);
		Assert.True (GameController.canUpgrade);
	}
}
