/*
 * Holds the widgets of one part entry in the shop. SetState shows either the buy controls or the
 * unlock prompt with its lock overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using VehicleAssembly;

namespace GameUI
{
	public class PartShopItem : MonoBehaviour 
	{
		public Image partIcon;

		public Text partName;

		public Text owned;

		public GameObject canBuyGO;

		public GameObject needToUnlockGO;

		public GameObject lockGO;

		public Button button;

		public enum State
		{
			CAN_BUY,
			NEED_UPGRADE
		}

		public VehiclePartData vehiclePartData;
		
		public void SetState(State state)
		{
			// Each case sets all three objects, so a row reused from the other state needs no
			// reset.
			switch (state) {
				case State.CAN_BUY:
					canBuyGO.SetActive(true);
					needToUnlockGO.SetActive(false);
					lockGO.SetActive(false);
					break;
				case State.NEED_UPGRADE:
					canBuyGO.SetActive(false);
					needToUnlockGO.SetActive(true);
					lockGO.SetActive(true);
				break;
			}
		}
	}
}
