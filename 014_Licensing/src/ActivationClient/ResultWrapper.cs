/*
 * The result of one activation run, handed back through ActivationProgressDialog.Result.
 */
namespace ActivationClient
{
    public class ResultWrapper
    {
        public ActivationResultType ActivationResult;
        public FailureActionType FailureAction = FailureActionType.None;
        public string ErrorMessage = string.Empty;
    }
}
