using UnityEngine;
using DG.Tweening;

public class GameController : MonoBehaviour {
	public static bool IS_TUTORIAL=false;
	public static bool canUpgrade=false;
	public static int upgradeLevel=0;
	private static int totalFloors=4;
	private static int currentMoney=0;
	public WreckingBall wreckingBall;
	public float floorHeight=1f;
	private Vector3 ballStartPosition;

	// Use this for initialization
	void Start () {
		upgradeLevel=0;
		totalFloors=4;
		currentMoney=0;
		ballStartPosition=wreckingBall.transform.position;
		positionWreckingBall (true, false);
	}

	public static int getTotalFloors(){
		return totalFloors;
	}

	public static int getCurrentMoney(){
		return currentMoney;
	}

	public static void incrementMoney(int amount){
		currentMoney+=amount;
	}

	public void doUpgrade(){
		upgradeLevel++;
		totalFloors++;
	}

	/// <summary>
	/// Puts the ball at its start position or by the building's top floor, moving it there with a tween
	/// or at once; upgrading is allowed while the ball is at its start.
	/// </summary>
	public void positionWreckingBall(bool toStart, bool animated){
		Vector3 target = toStart ? ballStartPosition : new Vector3 (0, totalFloors*floorHeight, 0);
		canUpgrade=toStart;
		if (animated) {
			wreckingBall.transform.DOMove (target, 1f);
		} else {
			wreckingBall.transform.position = target;
		}
	}
}
