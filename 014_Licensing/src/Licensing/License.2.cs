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
        EldaRex,
        LansaNo,
        // names of the other version's callers: 001 cube designer, 005 web viewer, 006 installer of the add-in
        BVD = JaldeRix,
        MeldeTra = EldaRex,
        JaldeRix_Excel = LansaNo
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
        EldaRexPremium,
        // states the other version's callers (001, 005, 006) test; Trial and TrialPeriodRunningOut are a valid trial
        Unknown,
        Valid,
        Tester,
        PersonalEdition,
        Concurrent_User,
        Global,
        Development,
        MeldeTra,
        Test = Tester,
        Trial = TrialLicenseValid,
        TrialPeriodRunningOut = TrialLicenseValid
    }
}
