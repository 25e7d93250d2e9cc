using Licensing;

namespace BraneTia.Drawing
{
    /// <summary>
    /// Settings shared by all chart images: host kind, image resolution, and the licence state
    /// that decides whether charts are drawn at all.
    /// </summary>
    public class ImageSettings
    {
        private static ImageSettings instance_ = new ImageSettings();

        private bool isReportingServices_;
        private float imageResolutionDpiX_ = 96f;
        private float imageResolutionDpiY_ = 96f;
        private bool imageSizeRelativToDpiSettings_;
        private License license_;

        public static ImageSettings GetInstance()
        {
            return instance_;
        }

        public bool IsReportingServices { get { return isReportingServices_; } set { isReportingServices_ = value; } }
        public float ImageResolutionDpiX { get { return imageResolutionDpiX_; } set { imageResolutionDpiX_ = value; } }
        public float ImageResolutionDpiY { get { return imageResolutionDpiY_; } set { imageResolutionDpiY_ = value; } }
        public bool ImageSizeRelativToDpiSettings { get { return imageSizeRelativToDpiSettings_; } set { imageSizeRelativToDpiSettings_ = value; } }

        /// <summary>
        /// True unless the MicroCharts licence verifies as a licence or a running trial (no licence,
        /// expired trial, invalid key); charts are then left blank.
        /// </summary>
        public bool LicenseExpired()
        {
            if (license_ == null)
            {
                license_ = new License(LicenseProductType.MicroCharts);
            }
            switch (license_.verifyLicense2())
            {
                case LicenceType.NoLicense:
                case LicenceType.TrialLicenseExceeded:
                case LicenceType.TrialLicencePrevious:
                case LicenceType.GeneralError:
                case LicenceType.SecurityError:
                    return true;
                default:
                    return false;
            }
        }
    }
}
