// Example host: does the portal's part for one module, UiBanner, with the stand-ins of stubs/.
using GALREVAN.AdsMng.Business;
using GALREVAN.PortalModules.Base.Business;
using GALREVAN.PortalModules.UiBanner.Components;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;
using Weikio.PluginFramework.Abstractions;

var builder = WebApplication.CreateBuilder(args);
var config = builder.Configuration;
builder.Services.AddControllersWithViews()
    .AddApplicationPart(typeof(UiBannerViewComponent).Assembly)
    .AddRazorRuntimeCompilation(o => o.FileProviders.Add(new PhysicalFileProvider(AppContext.BaseDirectory)));
builder.Services.AddSingleton(new TenantSettings { ApplicationId = config["ApplicationId"] });
builder.Services.AddSingleton<IAdsContentService>(
    new AdsContentService(Path.Combine(builder.Environment.ContentRootPath, config["BannersFile"])));
builder.Services.AddSingleton<IPluginCatalog, PluginCatalog>();
builder.Services.AddSingleton<IPortalSettingService, PortalSettingService>();
var app = builder.Build();
app.MapControllers();
app.Run();

public partial class Program { }

public class ModuleController : Controller
{
    // The portal hands a module its serialized view model; both components are named "UiBanner".
    [HttpGet("/")]
    public IActionResult Render(string moduleViewModel) =>
        ViewComponent(typeof(UiBannerViewComponent), new { moduleViewModel });
}
