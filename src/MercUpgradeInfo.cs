/*
 * Confirmation panel for a mercenary upgrade: BuyMercUpgrade upgrades the mercenary whose number
 * the plate stored in the static soldier_number, shows lightning on it, then hides the panel.
 */
using UnityEngine;

public class MercUpgradeInfo : MonoBehaviour {

	private pplz pplz_controller;
	
	public static int soldier_number = 0;

	public void Start(){
		pplz_controller = GameObject.FindGameObjectWithTag("pplz").GetComponent<pplz>();
	}

	public void BuyMercUpgrade(){
		Mercenaries.RebornUpgradeSoldier (soldier_number);
		pplz_controller.ligthning_on_soldier_with_number (soldier_number);
		CloseMercUpgradeInfo ();
	}
	
	public void CloseMercUpgradeInfo(){
		gameObject.SetActive(false);
	}
	
}
