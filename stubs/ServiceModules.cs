// Stand-ins for the model modules of the ad, store and promotion services that ModelManager builds:
// those services are not here, so the modules add no keys.
namespace Common.Managers
{
    public class AdsFreeModule : ModelModule { }

    public class IOSAppURLModule : ModelModule { }

    public class TimeBasedRateUsReminderModule : ModelModule { }

    public class SeeOtherGamesModule : ModelModule { }

    public class TapjoyPlacementsModule : ModelModule
    {
        public TapjoyPlacementsModule(string[] placements) { }
    }
}
