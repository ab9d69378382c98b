using UnityEngine;
using Common.Managers;
using Common.Managers.States.UI;

namespace GameUI
{
	/// <summary>
	/// The UI that every state shares: canvas, top bar, background, overlay, and one connector
	/// prefab per UI state.
	/// </summary>
	public class CommonUIManager : Manager
	{
		public GameObject canvas;

		public TopBarController topBar;

		public GameObject background;

		public GameObject backgroundOverlay;

		public UIConnector[] connectors;

		private void Start()
		{
			RefreshTopBarCoins(false);
		}

		public void RefreshTopBarCoins(bool animated)
		{
			topBar.RefreshCoins(!animated);
		}
	}
}
