/*
 * Renders a banner block for a portal module. The view component processes the incoming module
 * data, reads the position and style fields from its configuration, loads that position's ads for
 * the current application, orders them, and picks a layout name from the style before returning a
 * view. An empty settings class sits alongside it.
 */
using GALREVAN.AdsMng.Business;
using GALREVAN.PortalModules.Base.Business;
using GALREVAN.PortalModules.UiBanner.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.PortalModules.Banner
{
    public class ModuleSettings
    {
        public ModuleSettings() { }
    }
}

namespace GALREVAN.PortalModules.UiBanner.UiBanner
{
    public class UiBannerViewComponent : BaseModuleComponent
    {
        protected string ModuleName { get; } = "UiBanner";
        public readonly IAdsContentService _adsContentService;
        public UiBannerViewComponent(
        IServiceProvider serviceProvider,
        IPluginCatalog pluginCatalog,
        IPortalSettingService portalSettingService,
        TenantSettings tenantSetting,
        IAdsContentService adsContentService)
       : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {
            _adsContentService = adsContentService;
        }

        public override async Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            var viewModel = await this.Process(moduleViewModel);
            string position = GetMetaFieldValue(viewModel.ModuleConfig, "position", "");
            string style = GetMetaFieldValue(viewModel.ModuleConfig, "style", "");
            // The service takes a list of positions, so the single configured position, which may
            // be an empty string, is wrapped in a one-item list.
            var positions = new List<string>() { position };
            var allBanners = await _adsContentService.ListAllByPositionAsync(GetApplicationId(), positions);
            // Ascending by Order; LINQ OrderBy is stable, so ads with equal Order keep the
            // service's sequence.
            var listAds = allBanners.OrderBy(x => x.Order).ToList();
            // Horizontal is the fallback, so any style other than "AdsVertical", including an
            // empty one, yields "UiBannerHorizontal".
            var blockLayout = "UiBannerHorizontal";
            switch (style)
            {
                case "AdsVertical":
                    blockLayout = "UiBannerVertical";
                    break;
                case "AdsHorizontal":
                    blockLayout = "UiBannerHorizontal";
                    break;
                default:
                    break;
            }
            var model = new UiBannerViewModel
            {
                ListAds = listAds,
                Style = style,
                BlockLayout = blockLayout
            };
            // The file name is the module name plus "cs.html", giving "UiBannercs.html".
            string viewPath = this.GetViewPath(viewModel, ModuleName, ModuleName + "cs.html");
            return View(viewPath, model);
        }
    }
}
