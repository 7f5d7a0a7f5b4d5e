/*
 * Exposes two localized strings, each looked up by its own property name in the resource set tied
 * to this class.
 */
using System.Resources;

namespace Plugin.App.Wpf.Resources.Localization
{
    public static class Widget
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(Widget));

        public static string Tomorrow => ResourceManager.GetString(nameof(Tomorrow));

        public static string DayAfterTomorrow => ResourceManager.GetString(nameof(DayAfterTomorrow));
    }
}
