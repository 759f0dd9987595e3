/*
 * Localization keys for the ribbon tab, panel and button; Action.Prefix is formatted with an
 * action code, so plugin.user gives app.label.ribbon.plugin.user.
 */
namespace Qualelio.Client.BimLib.Revit.User.PluginConstants
{
    public static class Ribbon
    {
        public const string Name = "app.label.ribbon.tab.name";

        public static class Action
        {
            public const string Prefix = "app.label.ribbon.{0}";
            public const string User = "plugin.user";
        }

        public static class Panel
        {
            public const string Manufacturer = "app.label.ribbon.tab.panel.user";
        }
    }
}
