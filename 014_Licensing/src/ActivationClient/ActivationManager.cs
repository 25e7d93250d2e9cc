/*
 * Online activation of an installed licence key: asks the licence server for this machine's
 * activation, stores the answer and returns it as a ResultWrapper.
 */
using System;
using System.Diagnostics;

namespace ActivationClient
{
    public class ActivationManager
    {
        /// <summary>
        /// The product adapter that supplies the licence key and keeps the activation flag; every
        /// public method here reads or writes through it.
        /// </summary>
        private MicrochartsV3PM _ProductManager;
        private string _Product;

        /// <summary>
        /// When true, RunActivationLogic writes its outcome and message to Trace before returning.
        /// </summary>
        public bool TraceEnabled;

        public ActivationManager(MicrochartsV3PM pm, string product)
        {
            _ProductManager = pm;
            _Product = product;
        }

        public bool IsActivationComplete()
        {
            return _ProductManager.IsActivated;
        }

        public void DeleteLicense()
        {
            _ProductManager.DeleteLicense();
        }

        /// <summary>
        /// Returns a ResultWrapper typed as object so it fits
        /// ActivationProgressDialog.WorkFunction. An empty key gives NoLicense without contacting
        /// the server; a true answer from the server stores the activation and gives ActivationOk;
        /// a false answer gives MachineNotRegistered with the server's message.
        /// </summary>
        public object RunActivationLogic()
        {
            ResultWrapper result = new ResultWrapper();
            try
            {
                string key = _ProductManager.GetLicenseKey();
                if (key == string.Empty)
                {
                    result.ActivationResult = ActivationResultType.NoLicense;
                    return result;
                }

                string message;
                if (LicenseServer.ActivationServer.Activate(_Product, Environment.MachineName, key, out message))
                {
                    _ProductManager.IsActivated = true;
                    result.ActivationResult = ActivationResultType.ActivationOk;
                }
                else
                {
                    result.ActivationResult = ActivationResultType.MachineNotRegistered;
                    result.ErrorMessage = message;
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try, from reading the key or from the server call,
                // becomes NoConnection carrying the exception message, so none of them leaves the
                // method.
                result.ActivationResult = ActivationResultType.NoConnection;
                result.ErrorMessage = ex.Message;
            }
            // The trace runs on every path except the early NoLicense return.
            if (TraceEnabled)
            {
                Trace.WriteLine(_Product + " activation: " + result.ActivationResult + " " + result.ErrorMessage);
            }
            return result;
        }
    }
}
