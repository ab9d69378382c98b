/*
 * Declares settings for each upgrade tool, keyed by a 1-based tool id: price, delivery time,
 * difficulty cap and instant-delivery price. FillModelDescription sizes these from the
 * UpgradesConfig under the scene's GameConfig, and the getters forward a default supplied by the
 * caller.
 */
using UnityEngine;
using Common.Managers;
using Common.Model;
using Common.Utils;
using Gameplay;

namespace Gameplay
{
public class UpgradesModule : ModelModule {
	protected string keyToolPrice(int id)
	{
		return "upgrades.price." + id;
	}
		
	protected string keyToolDeliveryTime(int id)
	{
		return "upgrades.delivery." + id;
	}

	protected string keyToolDifficultyCap(int id)
	{
		return "upgrades.difficulty." + id;
	}

	protected string keyToolGetItNowPrice(int id)
	{
		return "upgrades.getitnow.price." + id;
	}
    
    
	
	public override void FillModelDescription(ModelDescription descriptions)
	{
		var config = Object.FindObjectOfType<Mechanic.GameConfig>();
		var upgradesConfig = config.GetComponentInChildren<Mechanic.UpgradesConfig>();
		// Tool ids run from 1 to the number of tools, so id 0 is left for the default tool
		// registered after the loop.
		for (int i = 1; i <= upgradesConfig.Tools.Length; i++) {
			// Price defaults to id*100, delivery to id*30 and instant price to id*50: tool 2 gets
			// 200, 60 and 100.
			descriptions.AddDescription(keyToolPrice(i), i * 100);
			descriptions.AddDescription(keyToolDeliveryTime(i), i * 30);
			// The cap is id divided by one less than the tool count: with 4 tools, tool 1 gets
			// about 0.333 and tool 3 gets 1.0.
			descriptions.AddDescription(keyToolDifficultyCap(i), i / (float)(upgradesConfig.Tools.Length - 1));
			descriptions.AddDescription(keyToolGetItNowPrice(i), i * 50);
		}
        // Base description (for default tool)
        descriptions.AddDescription(keyToolDifficultyCap(0), 0.14f);
	}
	
	public override void OnModelDownloaded()
	{
		
	}
	
	/// <summary>
	/// The caller's default goes to the settings lookup together with the key.
	/// </summary>
	public int ToolPrice(int id, int defaultPrice)
	{
		return settings.GetInt(keyToolPrice(id), defaultPrice);
	}

	public int ToolDeliveryTime(int id, int defaultToolDeliveryTime)
	{
		return settings.GetInt(keyToolDeliveryTime(id), defaultToolDeliveryTime);
	}

	public float ToolDifficulty(int id, float defaultDifficulty)
	{
		return settings.GetFloat(keyToolDifficultyCap(id), defaultDifficulty);
	}

	public int ToolGetItNowPrice(int id, int defaultGetItNowPrice)
	{
		return settings.GetInt(keyToolGetItNowPrice(id), defaultGetItNowPrice);
	}
}
}
