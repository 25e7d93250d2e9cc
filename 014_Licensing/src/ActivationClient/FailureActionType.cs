/*
 * What a failed activation asks of the client; None when nothing is to be done.
 */
namespace ActivationClient
{
    public enum FailureActionType
    {
        None,
        FailureCausedDeactivationRequired,
        FailureDueToUpdateNeeded
    }
}
