using System;
using Common.Managers;
using Common.Utils;

namespace Gameplay
{
	public static class EndGameplay
	{
		/// <summary>
		/// Restores the game time, then runs onDone, or goes to the garage when there is none.
		/// </summary>
		public static void GoBackToGarage(Action onDone)
		{
			TimeScaleHelper.value = 1;
			if (onDone != null)
				onDone();
			else
				Manager.Get<StateMachineManager>().SetState<States.GarageState>();
		}
	}
}
