using UnityEngine;

public class WreckingBall : MonoBehaviour {

	public GameController gc;

	// Use this for initialization
	void Start () {
		
	}
	

	/// <summary>
	/// Called when the ball's animation ends, to hand control back to the game controller.
	/// </summary>
	public void onAnimEnded(){
		Debug.Log("Anim end: "+Time.time);
		gc.positionWreckingBall(true, false);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
