using System.Collections.Generic;
using Common.Model;
using Common.Utils;

namespace Common.Managers
{
    /// <summary>
    /// Builds the model modules with their defaults, then takes the tuned values of its model
    /// version from the tuning server.
    /// </summary>
    public abstract class AbstractModelManager : Manager
    {
        protected abstract int modelVersion { get; }

        private List<ModelModule> modules;
        private ModelDescription description = new ModelDescription();

        protected abstract List<ModelModule> ConstructModelModules();

        private void Awake()
        {
            modules = ConstructModelModules();
            foreach (ModelModule module in modules) {
                module.settings = description;
                module.FillModelDescription(description);
            }
        }

        private void Start()
        {
            TuningServer.DownloadModel(modelVersion, delegate (string json) {
                description.downloaded = JSONHelper.Deserialize<Dictionary<string, float>>(json);
                foreach (ModelModule module in modules)
                    module.OnModelDownloaded();
            });
        }
    }
}
