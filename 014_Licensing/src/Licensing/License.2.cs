/*
 * Enumerations naming the licensed products and every license state: absent, trial, edition tier,
 * upgrade or error.
 */
namespace Licensing
{
    public enum LicenseProductType
    {
        MicroCharts,
        ChartTamer,
        JaldeRix,
        EldaRex
    }

    public enum LicenceType
    {
        /// <summary>
        /// Only NoLicense is pinned, so later members count up from it (PremiumLicense is 8) and
        /// inserting one shifts every later value.
        /// </summary>
        NoLicense = 0,
        BasicLicense,
        ProfessionalLicense,					
        TrialLicenseValid,
        TrialLicenseExceeded,
        TrialLicencePrevious,
        GeneralError,
        SecurityError,
        PremiumLicense,
        UpgradeBasicToProfessional,
        UpgradeBasicToPremium,
        UpgradeProfessionalToPremium,
        ChartTamer,
        JaldeRixPremium,
        JaldeRixProfessional,
        JaldeRixDesigner,
        JaldeRixRuntime,
        EldaRexProfessional,
        EldaRexPremium
    }
}
