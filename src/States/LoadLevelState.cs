/*
 * Runs a loading action handed over in the start parameter. The action is stored on start and run
 * on the state's first update, after which later updates do nothing.
 */
using System;
using Common.Managers.States;

namespace States
{
    public class LoadLevelStateStartParameter : StartParameter
    {
        public Action onLoadAction;
    }

    /// <summary>
    /// The loading screen: runs its load action once, on its first update.
    /// </summary>
    public class LoadLevelState : State
    {
        private Action onLoadAction;

        public override void StartState(StartParameter parameter)
        {
            base.StartState(parameter);

            // A parameter that is not a LoadLevelStateStartParameter fails here, while a null
            // onLoadAction just means nothing runs.
            onLoadAction = ((LoadLevelStateStartParameter)parameter).onLoadAction;
        }

        public override void UpdateState()
        {
            base.UpdateState();

            if (onLoadAction != null)
            {
                // The field is cleared before the call, so the action runs only once even if it
                // changes states or throws before returning.
                Action action = onLoadAction;
                onLoadAction = null;
                action();
            }
        }
    }
}
