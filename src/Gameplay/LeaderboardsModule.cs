/*
 * Declares a leaderboards switch in the model settings with a default of 0 and reads it back as a
 * bool.
 */
using UnityEngine;
using Common.Managers;
using Common.Model;
using Common.Utils;
using Gameplay;

namespace Gameplay
{
public class LeaderboardsModule : ModelModule {		
	protected string keyLeaderboardsEnabled()
	{
		return "leaderboards.enabled";
	}
	
	public override void FillModelDescription(ModelDescription descriptions)
	{
		descriptions.AddDescription(keyLeaderboardsEnabled(), 0);
	}
	
	public override void OnModelDownloaded()
	{
	}
	
	public bool LeaderboardsEnabled()
	{
		// Only a value of exactly 1 enables leaderboards; any other number reads as off.
		return settings.GetInt(keyLeaderboardsEnabled()) == 1;
	}
}
}
