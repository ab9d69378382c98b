using Common.Model;

namespace Common.Managers
{
    /// <summary>
    /// One part of the tunable model: it adds its keys' defaults and reads its values from settings.
    /// </summary>
    public abstract class ModelModule
    {
        public ModelDescription settings;

        public virtual void FillModelDescription(ModelDescription descriptions)
        {
        }

        public virtual void OnModelDownloaded()
        {
        }
    }
}
