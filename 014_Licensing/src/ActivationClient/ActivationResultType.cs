/*
 * Outcomes of an activation request to the licence server.
 */
namespace ActivationClient
{
    public enum ActivationResultType
    {
        ActivationOk,
        MachineNotRegistered,
        NoConnection,
        NoLicense,
        LicenseServerRestricted,
        NonexistentMIS,
        ActivationExpired,
        GracePeriodExpired,
        InternalError,
        CorrectReached
    }
}
