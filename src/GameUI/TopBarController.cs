/*
 * Drives the top bar. RefreshButtons picks which of the back button, coin area and timer are
 * visible and stores the back callback. Back runs that callback or pops the state machine.
 * Add-coins pushes the watch-ads popup state and disables its button until a later RefreshButtons
 * runs while that popup is no longer current.
 */
using UnityEngine;
using Common.Managers;
using Common.GameUI;
using UnityEngine.UI;

namespace GameUI
{
	public class TopBarController : MonoBehaviour 
	{
		public delegate void OnReturnTransition();

		public enum TopBarMode { Back, BackAndCoins, BackAndTimer, All, Hidden, Coins }

		/// <summary>
		/// Null means back just pops the current state.
		/// </summary>
		private OnReturnTransition onReturnTransition;

		public Button backButton;

		public GameObject addCoinsGO;

		public Button addCoinsButton;

		public GameObject timerGO;

		public Text timer;

		public AnimatedTextCounter coinsCounter;
		
		private void Awake()
		{
			backButton.onClick.AddListener(OnReturn);
			addCoinsButton.onClick.AddListener(OnAddCoins);
		}

		public void RefreshButtons(TopBarMode mode, OnReturnTransition onReturnTransition)
		{
			this.onReturnTransition = onReturnTransition;
			// Re-enables add-coins only once the ads popup is gone, which undoes the disable made
			// in OnAddCoins.
			if (!Manager.Get<StateMachineManager>().IsCurrentStateA<States.WatchXAdsPopUpState>()) {
				addCoinsButton.interactable = true;
			}
			switch (mode) {
				case TopBarMode.Back:
					backButton.gameObject.SetActive(true);
					addCoinsGO.gameObject.SetActive(false);
					timerGO.gameObject.SetActive(false);		
					break;
				case TopBarMode.BackAndCoins:
					backButton.gameObject.SetActive(true);
					addCoinsGO.gameObject.SetActive(true);
					timerGO.gameObject.SetActive(false);		
					break;
				case TopBarMode.BackAndTimer:
					backButton.gameObject.SetActive(true);
					addCoinsGO.gameObject.SetActive(false);
					timerGO.gameObject.SetActive(true);		
					break;
				case TopBarMode.All:
					backButton.gameObject.SetActive(true);
					addCoinsGO.gameObject.SetActive(true);
					timerGO.gameObject.SetActive(true);		
					break;
				case TopBarMode.Coins:
					backButton.gameObject.SetActive(false);
					addCoinsGO.gameObject.SetActive(true);
					timerGO.gameObject.SetActive(false);		
					break;
				// Hidden, and any value not listed above, hides all three elements.
				default:
					backButton.gameObject.SetActive(false);
					addCoinsGO.gameObject.SetActive(false);
					timerGO.gameObject.SetActive(false);		
					break;
			}
		}

		public void RefreshCoins(bool immediate)
		{
			coinsCounter.AnimateTo(Gameplay.GlobalData.coins, immediate);
		}

		/// <summary>
		/// The time last written to the timer text, used to limit how often the text is rebuilt.
		/// </summary>
		private float shownTime;

		public void SetTime(float time)
		{
			// The text changes only when the new time differs from the shown one by more than one:
			// with 10 shown, 10.8 is skipped and 8.9 is written.
			if (Mathf.Abs(time - shownTime) > 1) {
				timer.text = Misc.TimeToString(time);
				shownTime = time;
			}
		}

		private void OnAddCoins()
		{
			// The state check stops a second tap from pushing the popup on top of itself.
			if (!Manager.Get<StateMachineManager>().IsCurrentStateA<States.WatchXAdsPopUpState>()) {
				Manager.Get<StateMachineManager>().PushState<States.WatchXAdsPopUpState>(null);
				addCoinsButton.interactable = false;
			}
		}

		private void OnReturn()
		{
			if (onReturnTransition == null) {
				Manager.Get<StateMachineManager>().PopState(); 
			} else {
				onReturnTransition();
			}
		}
	}
}
