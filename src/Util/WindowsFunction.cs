using System;

namespace ElleLix.HistClient.Util
{
    public static class WindowsFunction
    {
        /// <summary>
        /// Returns 1 with the saved start position of the library's dialogs, taken from the
        /// settings "FormStartX" and "FormStartY"; any other value, when none is saved, keeps the
        /// form's own start position.
        /// </summary>
        [Obsolete("Dialogs should keep their own start position.")]
        public static int GetFormStartPosition(out int x, out int y)
        {
            x = y = 0;
            var settings = System.Configuration.ConfigurationManager.AppSettings;
            return int.TryParse(settings["FormStartX"], out x) && int.TryParse(settings["FormStartY"], out y) ? 1 : 0;
        }
    }
}
