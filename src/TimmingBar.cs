/*
 * Runs a timing minigame on a radial Image: doStart picks a random target fraction shown by
 * innerCircle, then tweens the bar's fill linearly from 1 to 0 over a random duration while
 * tinting it green. Update hides the ring once the fill drops below the target. stopTween kills
 * the tween, freezing the fill, and grades it against nested thresholds to pick a label, a colour
 * and an effect. Start must run first, since initBar and doStart restore the colour it caches.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class TimmingBar : MonoBehaviour {
	private Color initColor;
	public GameObject innerCircle;
	public float okPercent=0.3f;
	public float goodPercent=0.2f;
	public float greatPercent=0.15f;
	public float perfectPercent=0.1f;
	public float insanePercent=0.05f;
	public float firstFloorExplosionTime=3.9f;
	public float speedIncrementRatio=0.01f; 
	public float minSpeedLimit=0.5f;

	private int currentStage=4;
	private bool started=false;
	private float elapsedTime=0f;
	public GameObject parent;
	public GameObject  congratzText;
	public GameObject  goldText;
	/// <summary>
	/// Indexed by grade in stopTween, 0 for INSANE up to 5 for MEH, and by its last entry in
	/// initBar, so it needs at least six entries.
	/// </summary>
	public Color[] colors;
	public int[] goldRewards;
	public ParticleSystem particle;
	private bool canPlay=true;
	public float greenPercent=0.5f;
	public float minimalTime=0.5f;
	public float minimalTimeSmallBar=1f;
	public float maxTime=3.2f;

	// Use this for initialization
	void Start () {
		initColor= GetComponent<Image> ().color;
	}
		
	public void initBar(){
		innerCircle.GetComponent<Image> ().fillAmount = 0.1f;
		congratzText.SetActive (false);
		goldText.SetActive (false);
		Color baseColor = colors [colors.Length-1];
		Color newColor = new Color (baseColor.r, baseColor.g, baseColor.b);
		congratzText.GetComponent<Text> ().color = newColor;
		GetComponent<Image> ().fillAmount = 1f;
		GetComponent<Image> ().color = initColor;
	}
	public void doStart(){
		if(GameController.IS_TUTORIAL){
			greenPercent=0.1f;
		}else{
			// Tutorial keeps a fixed small target; otherwise it lies anywhere from 0.1 to 0.5 of
			// the bar.
			greenPercent=Random.Range (0.1f, 0.5f);
		}
		innerCircle.GetComponent<Image> ().fillAmount = greenPercent;
		GetComponent<Image> ().fillAmount = 1f;
		GetComponent<Image> ().color = initColor;
		congratzText.SetActive (false);
		goldText.SetActive (false);
		float totalTime=getTotalTime ();
		// Linear ease keeps fill proportional to time left: in a 2 second run the fill reads 0.25
		// after 1.5 seconds.
		GetComponent<Image> ().DOFillAmount (0f, totalTime).SetEase(Ease.Linear); 
		GetComponent<Image> ().DOColor (Color.green, totalTime); 
		innerCircle.SetActive (true);
		started=true;
	}
	public void setCurrentStage(int stage){
		currentStage = stage;
	}

	public float getTotalTime(){
		if (GameController.IS_TUTORIAL) {
			return 2;
		}
	
		if(greatPercent<=0.15){
			minimalTimeSmallBar=1;
		}
		// Random duration between minimalTime and maxTime, 0.5 to 3.2 seconds with the defaults.
		return Random.Range (minimalTime, maxTime);
	}
	public void stopTween(){
		started=false;
		innerCircle.SetActive (true);
		innerCircle.GetComponent<Image> ().DOFade (0, 0.01f);
		// Killing without completing leaves fillAmount at its value right now, which the grade
		// checks below read.
		GetComponent<Image> ().DOKill (false);
		Text textController=congratzText.GetComponent<Text>();
		congratzText.SetActive (true);
		int colorIndex=5;
		// Tightest threshold is tested first so the best grade wins; with defaults a fill of 0.12
		// fails 0.05 and 0.1 and passes 0.15, giving GREAT and colour 2.
		if (isInsane ()) {
			textController.GetComponentInChildren<Text> ().text = "INSANE!";
			colorIndex = 0;
			particle.Emit (10);
		} else if (isPerfect ()) {
			colorIndex = 1;
			textController.GetComponentInChildren<Text> ().text = "PERFECT!";
		} else if (isGreat ()) {
			colorIndex = 2;
			textController.GetComponentInChildren<Text> ().text = "GREAT!";
		} else if (isGood ()) {
			colorIndex = 3;
			textController.GetComponentInChildren<Text> ().text = "GOOD!";
		} else if (isOk ()) {
			colorIndex = 4;
			textController.GetComponentInChildren<Text> ().text = "OK!";
		} else {
				textController.GetComponentInChildren<Text>().text="MEH!";
		}
		goldText.SetActive (false);
		Color baseColor = colors [colorIndex];
		Color newColor = new Color (baseColor.r, baseColor.g, baseColor.b);
		textController.color = newColor;
		GetComponent<Image>().color=newColor;

		// GOOD, OK and MEH only bring the ring back; the top three grades copy the frozen fill
		// onto the ring, refill and fade out the bar, and pulse the parent.
		if (colorIndex >=3) {
				innerCircle.GetComponent<Image> ().DOFade (1, 0.01f); 
			} else {
				float currentFill = GetComponent<Image> ().fillAmount;
				innerCircle.GetComponent<Image> ().fillAmount = currentFill;
				GetComponent<Image> ().fillAmount = 1f;
				innerCircle.GetComponent<Image> ().DOFade (1, 0.21f).SetDelay(0.21f);
				GetComponent<Image> ().DOFade (0, 1f); 
			
			int flashCount = 2;
			parent.transform.DOScale (new Vector3(parent.transform.localScale.x*1.4f, parent.transform.localScale.x*1.4f, 1), 0.21f).SetLoops(flashCount, LoopType.Yoyo); 
			}
	}
	// Update is called once per frame
	void Update () {
		// Hides the target ring once the fill passes below it while the bar drains.
		if(started && getCurrentFill()<greenPercent){
			innerCircle.SetActive (false);
		}
	}
	public float getCurrentFill(){
		return GetComponent<Image>().fillAmount;
	}

	public bool isInGreenArea(){
		return getCurrentFill() <= greenPercent;
	}

	public bool isOk(){
		return getCurrentFill() <= okPercent;
	}

	public bool isGood(){
		return getCurrentFill() <= goodPercent;
	}

	public bool isGreat(){
		return getCurrentFill() <= greatPercent;
	}

	public bool isPerfect(){
		return getCurrentFill() <= perfectPercent;
	}

	public bool isInsane(){
		return getCurrentFill() <= insanePercent;
	}

	public void showWait(){
		congratzText.GetComponentInChildren<Text> ().text = "WAIT!";
		congratzText.SetActive(true);
	}
	public void hideWait(){
		congratzText.SetActive(false);
	}
}
