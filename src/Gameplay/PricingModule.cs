/*
 * Declares the price and coin settings: their keys, their default values in FillModelDescription
 * and typed getters that read them from settings. Garage price entries come from the GameConfig
 * found in the scene, one for each garage.
 */
using UnityEngine;
using Common.Managers;
using Common.Model;
using Common.Utils;
using Gameplay;

namespace Gameplay
{
public class PricingModule : ModelModule {
	// Garage price
	protected string keyGaragePrice(int id)
	{
		return "price.garage." + id;
	}
	// Analyze price
	protected string keyAnalizePrice()
	{
		// The key spelling must stay as it is to match the stored setting.
		return "price.analize";
	}
	// 5. Jobs
	// Count of coins received for each ad after completing job
	protected string keyCoinsForAd()
	{
		return "ad.coins";
	}
		
	// Coins given when game first launch
	protected string keyInitialMoney()
	{
		return "coins.start";
	}

	// Part prices
	protected string keyPartPriceMultiplier()
	{
		return "part.price.multiplier";
	}

	// GetItNow price 
	protected string keyGetItNowPrice()
	{
		return "part.instant.delivery.price";
	}
    
    
	
	public override void FillModelDescription(ModelDescription descriptions)
	{
		// Registers the default for each key; the getters below read the values through settings.
		descriptions.AddDescription(keyCoinsForAd(), 600);
		descriptions.AddDescription(keyAnalizePrice(), 600);
		descriptions.AddDescription(keyInitialMoney(), 500);
		descriptions.AddDescription(keyPartPriceMultiplier(), 1.0f);
		descriptions.AddDescription(keyGetItNowPrice(), 100);
		// Describing the model needs a GameConfig object in the loaded scene.
		var config = Object.FindObjectOfType<Mechanic.GameConfig>();
		for (int i = 0; i < config.garageDetails.Length; i++)
			descriptions.AddDescription(keyGaragePrice(i), 1000 * i);
	}
	
	public override void OnModelDownloaded()
	{
		
	}
	
	/// <summary>
	/// The getters take no defaults of their own and rely on the values registered above.
	/// </summary>
	public int CoinsForAd()
	{
        return settings.GetInt(keyCoinsForAd());
	}

	public int GaragePrice(int id)
	{
		return settings.GetInt(keyGaragePrice(id));
	}

	public int AnalizePrice()
	{
		return settings.GetInt(keyAnalizePrice());
	}

	public int InitialMoney()
	{
		return settings.GetInt(keyInitialMoney());
	}

	public float GetPartPriceMultiplier()
	{
		return settings.GetFloat(keyPartPriceMultiplier());
	}

	public int GetItNowPrice()
	{
		return settings.GetInt(keyGetItNowPrice());
	}
}
}
