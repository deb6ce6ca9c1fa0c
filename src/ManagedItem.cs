/*
 * Shows a store entry as sold out or buyable. On every enable, Check reads the item's saved count
 * and swaps the buy button and item background for the sold-out button and background. Check is
 * public, so it can be called again to refresh the entry.
 */
using UnityEngine;

public class ManagedItem : MonoBehaviour
{
	public ManagedItems item;
	public UIButton bkgItem;
	public GameObject buttonBuy;
	public GameObject buttonSoldOut;
	public GameObject bkgSoldOut;
	
	private void OnEnable ()
	{
		Check ();
	}
	
	public void Check ()
	{
		// Any count of 1 or more counts as owned, unlike the menu's exact-1 mode check.
		if (GameFlowController.LoadData (item.ToString ()) >= 1 || Constants.isPaid) {
			GameFlowController.enableGO (buttonSoldOut, true);
			GameFlowController.enableGO (bkgSoldOut, true);
			
			GameFlowController.enableGO (buttonBuy, false);
			bkgItem.Hide (true);
		} else {		
			GameFlowController.enableGO (buttonSoldOut, false);
			GameFlowController.enableGO (bkgSoldOut, false);

			GameFlowController.enableGO (buttonBuy, true);
			bkgItem.Hide (false);
		}
	}
}
