using Common.Managers;
using Common.Managers.States.UI;
using UnityEngine;
using GameUI;
using Mechanic;
using Gameplay;

namespace States
{
    /// <summary>
    /// A screen of a job in progress: the top bar's timer shows the job's time left.
    /// </summary>
    public class GameplayState<TConnector> : BaseUIState<TConnector> where TConnector : UIConnector
    {
        public override void UpdateState()
        {
            base.UpdateState();

            Job job = GlobalData.currentJob;
            Manager.Get<CommonUIManager>().topBar.SetTime(job.time - (Time.time - job.startTime));
        }
    }
}
