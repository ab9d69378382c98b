/*
 * Holds global game state. The job and scene fields live only in memory, while coins, jobs done,
 * vehicle, part counts and garages are read from and written to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Managers;

namespace Gameplay
{
	public static class GlobalData
	{
		public static Mechanic.RepairVehicleScene repairVehicleScene;
		public static List<Mechanic.Job> generatedJobs;

		public static Mechanic.Job currentJob;

		public static int coins
		{
			// With no saved value, the coin count comes from the pricing module's initial money
			// setting.
			get{ return PlayerPrefs.GetInt("coins", Manager.Get<ModelManager>().pricing.InitialMoney());}
			set{
				PlayerPrefs.SetInt("coins", value);
				// Every write also refreshes the top bar's coin display.
				Manager.Get<GameUI.CommonUIManager>().RefreshTopBarCoins(false);
			} 
		}

		public static int jobsDone
		{
			get{ return PlayerPrefs.GetInt("jobs.done", 0);}
			set{ 
				PlayerPrefs.SetInt("jobs.done", value);
			} 
		}

		public static int CurrentVehicle
		{
			get{ return PlayerPrefs.GetInt("vehicle", 0);}
			set{ PlayerPrefs.SetInt("vehicle", value);} 
		}

		#region Parts
		
		public static int PartCount(string partKey)
		{
			// Part counts are stored under the part key itself, with no prefix.
			return PlayerPrefs.GetInt(partKey, 0);
		}

		public static void AddPart(string partKey)
		{
			int count = PlayerPrefs.GetInt(partKey, 0);
			PlayerPrefs.SetInt(partKey, ++count);
		}

		public static void RemovePart(string partKey)
		{
			int count = PlayerPrefs.GetInt(partKey, 0);
			// Decrements with no lower bound, so removing from 0 stores -1.
			PlayerPrefs.SetInt(partKey, --count);
		}
		
		#endregion
		
		public static int currentGarage
		{
			get{ return PlayerPrefs.GetInt("garage", 0);}
			set{ PlayerPrefs.SetInt("garage", value);}
		}

		public static void UnlockGarage(int id)
		{
			// Unlock flags live under "garage" plus the id, apart from the "garage" key that holds
			// currentGarage.
			PlayerPrefs.SetInt("garage" + id, 1);
		}

		public static bool LockedGarage(int id)
		{
			return PlayerPrefs.GetInt("garage" + id, 0) == 0;
		}
	}
}
