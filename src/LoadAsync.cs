/*
 * Waits for a completion check, polled in Update, then runs an action once. The overloads build
 * that check from one or several async operations, all of which must be done, and each new Load
 * replaces any pending check and action. Load<T> instead switches to the loading state, whose load
 * action then sets state T with the given parameter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Common;
using Common.Managers;
using Common.Managers.States;

public class LoadAsync : MonoBehaviourSingleton<LoadAsync>
{
    System.Func<bool> isOperationDone;
    System.Action doAfter;

    public void Load(AsyncOperation async, System.Action doAfter)
    {
        // A null operation never counts as done, so doAfter does not run while it stays null.
        isOperationDone = () => { return async != null && async.isDone; };
        Load(isOperationDone, doAfter);
    }

    public void Load(System.Action doAfter, params AsyncOperation[] async)
    {
        // Every operation must be non-null and done; a single null entry holds back doAfter.
        isOperationDone = () => { return async.All(a => { return a != null && a.isDone; }); };
        Load(isOperationDone, doAfter);
    }

    public void Load(System.Func<bool> isDone, System.Action doAfter)
    {
        isOperationDone = isDone;
        this.doAfter = doAfter;
    }

    public void Load<T>(StartParameter parameter = null) where T : State
    {
        Manager.Get<StateMachineManager>().SetState<States.LoadLevelState>(
            new States.LoadLevelStateStartParameter { onLoadAction = delegate {
                Manager.Get<StateMachineManager>().SetState<T>(parameter); }
                }
        );
    }

    void Update()
    {
        if (isOperationDone != null && isOperationDone())
        {
            System.Action action = doAfter;

            // Cleared before running, so doAfter fires once per Load and may start another.
            isOperationDone = null;
            doAfter = null;

            if (action != null)
            {
                action();
            }
        }
    }
}
