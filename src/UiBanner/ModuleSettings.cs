/*
 * Settings class for the UiBanner module that declares no members.
 */
using GALREVAN.Framework.MvcModules;

namespace GALREVAN.PortalModules.UiBanner
{
    public class ModuleSettings
    {
    }
}
