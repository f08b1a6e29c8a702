namespace ElleLix.HistClient.Util
{
    public class aaHistClientGlobalFunctions
    {
        /// <summary>The product version of this library.</summary>
        public string GetAFVersion()
        {
            return typeof(aaHistClientGlobalFunctions).Assembly.GetName().Version.ToString();
        }
    }
}
