namespace ElleLix.HistClient.Util
{
    public static class aaFormatUtilities
    {
        /// <summary>The date and time format the dialogs show a nominal time in.</summary>
        public const string NominalDateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
    }
}
