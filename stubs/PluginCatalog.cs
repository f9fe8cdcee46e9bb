// Stand-in for the portal host's plugin framework (Weikio.PluginFramework.Abstractions is not served here).
namespace Weikio.PluginFramework.Abstractions
{
    public interface IPluginCatalog
    {
    }

    public class PluginCatalog : IPluginCatalog
    {
    }
}
