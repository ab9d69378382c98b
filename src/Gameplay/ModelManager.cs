/*
 * Builds the list of settings modules for the abstract model manager. It keeps most of them in
 * public fields, so other code can reach them through Manager.Get<ModelManager>(), for example
 * .pricing.
 */
using UnityEngine;
using System.Collections.Generic;
using Common.Managers;

namespace Gameplay
{
public class ModelManager : AbstractModelManager 
{
	protected override int modelVersion {
		get {
			// Supplies a model version of 2 to the base AbstractModelManager.
			return 2;
		}
	}

	public IOSAppURLModule iOSAppURL;

	public AdsFreeModule adsFree;
	
	public TimeBasedRateUsReminderModule timeBasedRateUs;

	public SeeOtherGamesModule sog;
    
	public PricingModule pricing;

    public JobsBalanceModule jobsBalance;

    public UpgradesModule upgrades;

	public LeaderboardsModule leaderboards;


	protected override List<ModelModule> ConstructModelModules () 
	{
		// Each assignment inside the initializer fills a field while the list is being built; the
		// Tapjoy module goes only into the list.
		return new List<ModelModule>() {
			(adsFree = new AdsFreeModule()),
            (iOSAppURL = new IOSAppURLModule ()),
            (timeBasedRateUs = new TimeBasedRateUsReminderModule()),
			new TapjoyPlacementsModule(null),
            (sog = new SeeOtherGamesModule()),
			(pricing = new PricingModule()),
            (upgrades = new UpgradesModule()),
            (jobsBalance = new JobsBalanceModule()),
			(leaderboards = new LeaderboardsModule())
		};
	}
	

}
}
