using System.Linq;
using GameUI;

namespace Common.Managers.States.UI
{
    /// <summary>
    /// A state shown through its connector, made from CommonUIManager's prefab on start and
    /// destroyed on finish. Background, overlay and top bar follow its properties on start and
    /// again on unfreeze, since a popup above may have changed them.
    /// </summary>
    public class BaseUIState<TConnector> : State where TConnector : UIConnector
    {
        protected TConnector connector;

        protected virtual bool hasBackground { get { return false; } }
        protected virtual bool hasBackgroundOverlay { get { return false; } }
        protected virtual TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.Hidden; } }
        protected virtual TopBarController.OnReturnTransition topBarOnReturnTransition { get { return null; } }

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            CommonUIManager ui = Manager.Get<CommonUIManager>();
            TConnector prefab = (TConnector)ui.connectors.First(c => c.GetType() == typeof(TConnector));
            connector = Instantiate(prefab, ui.canvas.transform, false);
            ShowUI();
        }

        public override void UnfreezeState()
        {
            base.UnfreezeState();
            ShowUI();
        }

        public override void FinishState()
        {
            base.FinishState();
            Destroy(connector.gameObject);
        }

        private void ShowUI()
        {
            CommonUIManager ui = Manager.Get<CommonUIManager>();
            ui.background.SetActive(hasBackground);
            ui.backgroundOverlay.SetActive(hasBackgroundOverlay);
            ui.topBar.RefreshButtons(topBarMode, topBarOnReturnTransition);
        }
    }
}
