/*
 * Shows a two-button message popup whose texts and click handlers come entirely from three
 * configuration delegates in the start parameter. StartState hands each delegate its button and
 * text, then forces the three texts to refresh so the new settings show.
 */
using Common.Managers;
using Common.Managers.States.UI;
using Common.Managers.States;
using UnityEngine;
using GameUI;
using Common;
using Mechanic;
using UnityEngine.UI;
using Common.Utils;
using Gameplay;
using Common.GameUI;

namespace States
{
    public class TutorialPopUpStateStartParameter : Common.Managers.States.StartParameter
    {
        public delegate void ButtonConfiguration(Button button, TranslateText text);
        public delegate void TextConfiguration(TranslateText text);

        public ButtonConfiguration configureLeftButton;
        public ButtonConfiguration configureRightButton;
        public TextConfiguration configureMessage;
    }

    public class TutorialState : BaseUIState<TutorialStateConnector>
    {
        protected override bool hasBackground { get { return false; } }
        protected override bool hasBackgroundOverlay { get { return true; } }

        private TutorialPopUpStateStartParameter startParameter;
        
        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            startParameter = parameter as TutorialPopUpStateStartParameter;

            // All three delegates are called without checks, so the parameter must be a
            // TutorialPopUpStateStartParameter with each of them set.
            startParameter.configureLeftButton(connector.leftButton, connector.leftButtonText);
            startParameter.configureRightButton(connector.rightButton, connector.rightButtonText);
            startParameter.configureMessage(connector.message);

            connector.leftButtonText.ForceRefresh();
            connector.rightButtonText.ForceRefresh();
            connector.message.ForceRefresh();
        }

    }
}
