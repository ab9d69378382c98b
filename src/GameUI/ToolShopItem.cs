/*
 * Holds the widgets of one tool entry in the upgrade shop, with its Tool set from code. SetState
 * picks which of the buy, lock and upgrade-required objects are visible.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameUI
{
	public class ToolShopItem : MonoBehaviour 
	{
		public Image toolIcon;

		public Text toolName;

		public GameObject canBuyGO;

		public GameObject lockGO;

		public GameObject upgradeRequiredGO;

		public Button button;

		[HideInInspector]
		public Tool tool;

		public enum State
		{
			CAN_BUY,
			/// <summary>
			/// CAN_BUY is 0, LOCKED is 2 and OWNED is 3, so any int cast into State has to use
			/// these values.
			/// </summary>
			LOCKED = 2,
			OWNED
		}

		public void SetState(State state)
		{
			switch (state) {
				case State.CAN_BUY:
					canBuyGO.SetActive(true);
					lockGO.SetActive(false);
					upgradeRequiredGO.SetActive(false);
					break;
				case State.LOCKED:
					canBuyGO.SetActive(false);
					lockGO.SetActive(true);
					upgradeRequiredGO.SetActive(true);
					break;
				// An owned tool hides all three objects, leaving only the icon, name and button.
				case State.OWNED:
					canBuyGO.SetActive(false);
					lockGO.SetActive(false);
					upgradeRequiredGO.SetActive(false);
					break;
			}
		}
	}
}
