/*
 * Settings of one licensed product: the registry location of its key (company, user id, product)
 * and the length of its trial.
 */
namespace Licensing
{
    public class LicenseConfig
    {
        public string CompanyName;
        public string BenefitAdvisorUserId;
        public string ProductName;
        public string WebIdentification;
        public int TrialDaysAllowed;
        public int FreeDownloadDaysAllowed;
    }
}
