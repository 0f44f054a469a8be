/*
 * Shows the next upgrade cost, recomputed each frame from GameController's floor count, enables
 * the button only when money covers it, and on click pays and upgrades.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour {
	private int currentUpgradeCost;
	public GameObject gc;
	/// <summary>
	/// Filled in Start as 2, 3, 4, 6, 8, ...: from index 2 on, each entry is twice its index.
	/// </summary>
	private int[] runsForUpgrade=new int [100];
	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(onButtonClick);

		int baseCount = 1;
		for (int i = 0; i < 100; i++) {
		
			if (i >= 3) {
				baseCount += 2;
						} else {
				baseCount ++;
						}
			runsForUpgrade [i] = baseCount;
				}
	}

	// Update is called once per frame
	void Update () {
		int totalFloors=GameController.getTotalFloors ();
		// Index is totalFloors-4, so only 4 to 103 floors are valid; 4 floors gives
		// floor(1900*0.7895*2) = 3000.
		currentUpgradeCost=Mathf.FloorToInt(475*totalFloors*0.7895f*runsForUpgrade [totalFloors-4]);
		GetComponentInChildren<Text>().text=""+currentUpgradeCost;
		GetComponent<Button>().interactable=GameController.getCurrentMoney()>=currentUpgradeCost;
	}

	private void onButtonClick(){
		if (GameController.getCurrentMoney () >= currentUpgradeCost &&GameController.canUpgrade) {
			GameController.incrementMoney (-currentUpgradeCost);
			gc.GetComponent<GameController> ().doUpgrade ();
			currentUpgradeCost=(GameController.upgradeLevel+1)*3000;
			GetComponentInChildren<Text> ().text = "" + currentUpgradeCost;
			return;
		}
	}
}
