using System.Drawing;
using System.IO;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The brand the product is shown under: its name from the setting "BrandName" and its images
    /// from the folder "Brand" beside this library.
    /// </summary>
    public class BrandHelper
    {
        public static readonly BrandHelper Instance = new BrandHelper();

        private BrandHelper()
        {
            BrandName = System.Configuration.ConfigurationManager.AppSettings["BrandName"] ?? "ElleLix";
        }

        public string BrandName { get; private set; }

        /// <summary>The brand's image of that file name, or null when the brand has none.</summary>
        public Image GetImage(string fileName)
        {
            string path = Path.Combine(aaUtilities.GetInstallFolder(), "Brand", fileName);
            return File.Exists(path) ? Image.FromFile(path) : null;
        }
    }
}
