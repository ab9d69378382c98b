/*
 * The action from the start parameter is kept in a field and read only inside the ad's completion
 * callback, so the coin payout and the follow-up happen after the ad, not on the click. Without a
 * parameter of this type the popup still opens and simply pops itself once the ad is done.
 */
using System;
using Common.Managers;
using Common.Managers.States;
using Common.Managers.States.UI;
using GameUI;
using Gameplay;

namespace States
{
    public enum WatchAdsBehaviour
    {
        /// <summary>
        /// The only value; StartState never reads the behaviour field.
        /// </summary>
        DEFAULT
    }

    public class WatchXAdsPopUpStateStartParameter : StartParameter
    {
        public WatchAdsBehaviour behaviour;
        public Action doAfterWatchedAd;
    }

    /// <summary>
    /// Pays coins for a watched ad, then runs the caller's action, or closes itself when there is
    /// none.
    /// </summary>
    public class WatchXAdsPopUpState : BaseUIState<WatchXAdsPopUpStateConnector>
    {
        protected override bool hasBackgroundOverlay { get { return true; } }
        protected override TopBarController.TopBarMode topBarMode { get { return TopBarController.TopBarMode.BackAndCoins; } }

        private Action doAfterWatchedAd;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            WatchXAdsPopUpStateStartParameter startParameter = parameter as WatchXAdsPopUpStateStartParameter;
            doAfterWatchedAd = startParameter != null ? startParameter.doAfterWatchedAd : null;

            connector.watchButton.onClick.AddListener(OnWatch);
        }

        private void OnWatch()
        {
            Ads.ShowRewardedAd(delegate {
                // Coins are added before the action runs, so a follow-up that reads
                // GlobalData.coins already sees the reward.
                GlobalData.coins += Manager.Get<ModelManager>().pricing.CoinsForAd();

                if (doAfterWatchedAd != null)
                    doAfterWatchedAd();
                else
                    Manager.Get<StateMachineManager>().PopState();
            });
        }
    }
}
