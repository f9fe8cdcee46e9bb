// Stand-in for the portal host's module base (GALREVAN.Framework.MvcModules, GALREVAN.PortalModules.Base.Business).
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using GALREVAN.Framework.MvcModules;
using Microsoft.AspNetCore.Mvc;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.Framework.MvcModules
{
    public class ModuleViewModel
    {
        public Dictionary<string, string> ModuleConfig { get; set; } = new();
    }
}

namespace GALREVAN.PortalModules.Base.Business
{
    public interface IPortalSettingService
    {
    }

    public class PortalSettingService : IPortalSettingService
    {
    }

    public class TenantSettings
    {
        public string ApplicationId { get; set; }
    }

    public abstract class BaseModuleComponent : ViewComponent
    {
        private readonly TenantSettings _tenantSettings;

        protected BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog,
            IPortalSettingService portalSettingService, TenantSettings tenantSettings)
        {
            _tenantSettings = tenantSettings;
        }

        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);

        protected Task<ModuleViewModel> Process(string moduleViewModel) =>
            Task.FromResult(JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel));

        protected string GetMetaFieldValue(Dictionary<string, string> moduleConfig, string name, string defaultValue) =>
            moduleConfig.TryGetValue(name, out var value) ? value : defaultValue;

        protected string GetApplicationId() => _tenantSettings.ApplicationId;

        // Rooted, so MVC takes it as a path: the host serves the module's views from <module>/Views/.
        protected string GetViewPath<T>(T viewModel, string moduleName, string viewFileName) =>
            $"/{moduleName}/Views/{viewFileName}";
    }
}
