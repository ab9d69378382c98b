using UnityEngine;
using Common.Managers;
using Common.Model;
using Common.Utils;
using Gameplay;

namespace Gameplay
{
public class JobsBalanceModule : ModelModule {
	// 5. Jobs
	// Delivery time in minutes
	protected string keyDeliveryTime()
	{
		return "delivery.time";
	}
	// summarized part depths required to be at multiplier
	protected string keyPartsDepthSummarizedMultiplier()
	{
		return "parts.depth.summarized.multiplier";
	}
	// cap of jobs done
	protected string keyMaxJobsDoneCap()
	{
		return "jobs.done.cap";
	}
	// min reward for job
	protected string keyMinReward()
	{
		return "jobs.reward.min";
	}
	// max reward for job
	protected string keyMaxReward()
	{
		return "jobs.reward.max";
	}
	// % deviation to reward
	protected string keyRewardPercentDeviation()
	{
		return "jobs.reward.percent.deviation";
	}
	// min time for fix for job
	protected string keyMinTime()
	{
		return "jobs.time.min";
	}
	// max time for fix for job
	protected string keyMaxTime()
	{
		return "jobs.time.max";
	}
	// % deviation to time
	protected string keyTimePercentDeviation()
	{
		return "jobs.time.percent.deviation";
	}
	// count of jobs to choose multiplier
	protected string keyJobToChooseCountMultiplier()
	{
		return "jobs.choose.count";
	}
	// test drive distance
	protected string keyTestDriveDistance()
	{
		return "test.drive.distance";
	}
	// chance of destroying part if repaired with no tools
	protected string keyDestroyChance()
	{
		return "jobs.destroy.chance";
	}
	// chance of damaging part if repaired with no tools
	protected string keyDamageChance()
	{
		return "jobs.damage.chance";
	}
		
	/// <summary>
	/// These values are defaults used until tuned values are downloaded.
	/// </summary>
	public override void FillModelDescription(ModelDescription descriptions)
	{
		descriptions.AddDescription(keyDeliveryTime(), 25);
		descriptions.AddDescription(keyPartsDepthSummarizedMultiplier(), 20);
		descriptions.AddDescription(keyMaxJobsDoneCap(), 30);
		descriptions.AddDescription(keyMinReward(), 100);
		descriptions.AddDescription(keyMaxReward(), 500);
		descriptions.AddDescription(keyRewardPercentDeviation(), 20);
		descriptions.AddDescription(keyMinTime(), 180);
		descriptions.AddDescription(keyMaxTime(), 600);
		descriptions.AddDescription(keyTimePercentDeviation(), 10);
		descriptions.AddDescription(keyJobToChooseCountMultiplier(), 6);
		descriptions.AddDescription(keyTestDriveDistance(), 1000);
		// The default here is 0.4, while GetChanceOfDestroyingPart falls back to 0.04; the two
		// disagree by a factor of ten.
		descriptions.AddDescription(keyDestroyChance(), 0.4f);
		descriptions.AddDescription(keyDamageChance(), 0.3f);
	}
	
	public override void OnModelDownloaded()
	{

	}
	public int DeliveryTime()
	{
		return settings.GetInt(keyDeliveryTime());
	}
	
	public int PartsDepthSummarizedMultiplier()
	{
		return settings.GetInt(keyPartsDepthSummarizedMultiplier());
	}
	public int MaxJobsDoneCap()
	{
		return settings.GetInt(keyMaxJobsDoneCap());
	}

	public int MinReward()
	{
		return settings.GetInt(keyMinReward());
	}

	public int MaxReward()
	{
		return settings.GetInt(keyMaxReward());
	}

	public int PercentRewardDeviation()
	{
		return settings.GetInt(keyRewardPercentDeviation());
	}

	public int MinTime()
	{
		return settings.GetInt(keyMinTime());
	}

	public int MaxTime()
	{
		return settings.GetInt(keyMaxTime());
	}

	public int PercentTimeDeviation()
	{
		return settings.GetInt(keyTimePercentDeviation());
	}

	/// <summary>
	/// The first three jobs offer 1, 2 and 3 choices in turn, and from the fourth job on the tuned
	/// count is used, 6 by default.
	/// </summary>
	public int JobsToChooseCount()
	{
		if (GlobalData.jobsDone == 0)
			return 1;
		if (GlobalData.jobsDone == 1)
			return 2;
		if (GlobalData.jobsDone == 2)
			return 3;
		return settings.GetInt(keyJobToChooseCountMultiplier());
	}

	public int TestDriveDistance()
	{
		return settings.GetInt(keyTestDriveDistance());
	}

	public float GetChanceOfDestroyingPart()
	{
		return settings.GetFloat(keyDestroyChance(), 0.04f);
	}

	public float GetChanceOfDamagingPart()
	{
		return settings.GetFloat(keyDamageChance(), 0.3f);
	}



}
}
