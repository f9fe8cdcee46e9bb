/*
 * Renders a banner module from its stored configuration. It first resolves the module through
 * Process, then reads position, style, lazy-load, class name and delay settings from its meta
 * fields. It fetches the ads for that position in the current application and sorts them by Order.
 * It picks a layout name from the style and packs everything into a UiBannerViewModel for the
 * module's view.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.AdsMng.Business;
using GALREVAN.AdsMng.Business.Models;
using GALREVAN.Framework.MvcModules;
using GALREVAN.PortalModules.Base.Business;
using GALREVAN.PortalModules.UiBanner.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Weikio.PluginFramework.Abstractions;

namespace GALREVAN.PortalModules.UiBanner.Components
{
    public class UiBannerViewComponent : BaseModuleComponent
    {

        public readonly IAdsContentService _adsContentService;
        protected string ModuleName => "UiBanner";

        public UiBannerViewComponent(IServiceProvider serviceProvider,
        IPluginCatalog pluginCatalog,
        IPortalSettingService portalSettingService, TenantSettings tenantSetting, IAdsContentService adsContentService
       ) : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {
            this._adsContentService = adsContentService;
        }

        public override async Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            // Process must run first, because every setting below is read from its ModuleConfig.
            var viewModel = await Process(moduleViewModel);
            var position = GetMetaFieldValue(viewModel.ModuleConfig, "position", "");
            var style = GetMetaFieldValue(viewModel.ModuleConfig, "style", "");

            var isLazyLoadImg = GetMetaFieldValue(viewModel.ModuleConfig, "IsLazyLoadImg", "");

            var className = GetMetaFieldValue(viewModel.ModuleConfig, "BannerClassName", "");
            var delayTime = GetMetaFieldValue(viewModel.ModuleConfig, "DelayTime", "");



            // Only one position is requested, so every returned ad belongs to the configured slot.
            var ads = await _adsContentService.ListAllByPositionAsync(this.GetApplicationId(), new List<string> { position });
            // The sort is ascending, so an ad with Order 1 is shown before one with Order 5.
            var listAds = ads.OrderBy(x => x.Order).ToList();

            // Every style except "AdsVertical", including empty or unknown values, ends up with
            // the horizontal layout.
            string blocklayout = "UiBannerHorizontal";

            if (style == "AdsVertical")
            {
                blocklayout = "UiBannerVertical";
            }
            else if (style == "AdsHorizontal")
            {
                blocklayout = "UiBannerHorizontal";
            }

      


            var newModel = new UiBannerViewModel()
            {
                ListAds = listAds,
                Style = style,
                BlockLayout = blocklayout,
                ClassName= className,
                IsLazyLoadImg = !string.IsNullOrEmpty(isLazyLoadImg) ? (isLazyLoadImg == "true" ? true : false): false,
                DelayTime = int.TryParse(delayTime, out var delay) ? delay : 2000
            };

            // The view file name is the module name with "cs.html" appended, which gives
            // "UiBannercs.html".
            var moduleViewPath = this.GetViewPath(viewModel, this.ModuleName, this.ModuleName + "cs.html");
            return View(moduleViewPath, newModel);
        }
    }
}
