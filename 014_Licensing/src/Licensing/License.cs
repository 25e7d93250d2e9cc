/*
 * Decides which licence the current user holds. It reads an encrypted key and encrypted trial
 * start times from the current user's registry hive, decrypts them with Crypto and maps key
 * prefixes to a LicenceType. The constructors choose the registry path segments from the product
 * type and create an ActivationManager bound back to this instance. Every verify method starts
 * with checkRegistryKey: an empty value means no key, a lone dot is treated as trial state, and
 * anything else goes to verifyKey. RegisterLicenseKey and storeRegistryKey write the key and trial
 * start, and Activate runs the server check inside a progress dialog.
 */
using System;
using ActivationClient;
using System.Windows.Forms;
using Microsoft.Win32;

using Licensing.Dialog;



namespace Licensing
{
    public class License
    {
        /// <summary>
        /// Static and copied into each ActivationManager only inside the constructors, so changing
        /// it later does not reach instances already built.
        /// </summary>
        public static bool traceEnabled = false;
        /// <summary>
        /// Read by ShowMessage when activation reports no connection.
        /// </summary>
        internal bool warningShown = false;
        /// <summary>
        /// Set only by verifyKey, from characters 2–3 of the decrypted key, in the product branch
        /// that parses expiry; otherwise it stays default(DateTime).
        /// </summary>
        private DateTime _ExpireDate;
        private int _DaysRemaining;
        /// <summary>
        /// Concurrent-user count decoded by GetConcurrentUsers from character 4 of the decrypted
        /// key; it is 0 until such a key has been verified.
        /// </summary>
        private int _Concurrent = 0;

        private ActivationClient.ActivationManager _ActivationManager;

        /// <summary>
        /// Last computed licence state, written by RegisterLicenseKey, Activate, SetLicenceType and
        /// every verify method except verifyLicense2.
        /// </summary>
        private LicenceType _LicenceType;
        private string _hostName = string.Empty;
        /// <summary>
        /// Three-character checksum taken from characters 5–7 of the decrypted key and compared
        /// against HostName.
        /// </summary>
        private string _hash = string.Empty;
        /// <summary>
        /// Starts true and is recalculated only when both the key checksum and HostName are
        /// non-empty, so an unset HostName leaves it true.
        /// </summary>
        private bool _IsMachineValid = true;
        private LicenseProductType _LicenseProductType = LicenseProductType.MicroCharts;
        /// <summary>
        /// Root of the per-product trial counter; the enum name of the product type is appended to
        /// it to form the key that holds the DownloadCounter value.
        /// </summary>
        private string _productRegistryName = @"HKEY_CURRENT_USER\Software\Contoso Labs\Trial";
        /// <summary>
        /// Null until verifyKey decrypts a key of at least eight characters. It is then true when
        /// characters 6–7 are "SE", and the server-debug prefixes also force it true.
        /// </summary>
        private bool? _IsServer = null;

        /// <summary>
        /// Shared by reference: GetConfig hands out this same object, so edits made by callers
        /// change the registry paths and trial limits used here.
        /// </summary>
        private LicenseConfig _LicenseSettings;

        /// <summary>
        /// Sets up the configuration for the default product type and starts _DaysRemaining at the
        /// full trial allowance until a verify call reads the registry. It then binds the
        /// ActivationManager to this instance through an object built from it.
        /// </summary>
        public License()
        {
            this._LicenseSettings = new LicenseConfig();
            this._LicenseSettings.CompanyName = "Contoso Labs";
            this._LicenseSettings.BenefitAdvisorUserId = "MicroCharts3.0";
            this._LicenseSettings.ProductName = "MicroCharts";
            this._LicenseSettings.TrialDaysAllowed = 30;
            this._LicenseSettings.FreeDownloadDaysAllowed = 5;
            this._LicenseSettings.WebIdentification = String.Empty;

            this.SetTrialDaysLeft(_LicenseSettings.TrialDaysAllowed);


            // Unlike the other constructor, this one passes the wrapper a plain name rather than a
            // registry sub-path.
            _ActivationManager = new ActivationManager(new MicrochartsV3PM(this, "MicroCharts"), "MicroCharts");
            _ActivationManager.TraceEnabled = traceEnabled;
        }



        /// <summary>
        /// Fills in the configuration for each product type. CompanyName, BenefitAdvisorUserId and
        /// ProductName become the three segments under HKEY_CURRENT_USER\Software that every
        /// registry read and write uses, so changing them moves where keys are looked up.
        /// </summary>
        public License(LicenseProductType productType)
        {

            _LicenseProductType = productType;

            this._LicenseSettings = new LicenseConfig();
            this._LicenseSettings.CompanyName = "Contoso Labs";


            if (_LicenseProductType == LicenseProductType.MicroCharts)
            {
                this._LicenseSettings.BenefitAdvisorUserId = "MicroCharts3.0";
                this._LicenseSettings.ProductName = "MicroCharts";
            }
            else if (_LicenseProductType == LicenseProductType.ChartTamer)
            {
                this._LicenseSettings.BenefitAdvisorUserId = "ChartTamer";
                this._LicenseSettings.ProductName = "ChartTamer";

                _productRegistryName = @"HKEY_CURRENT_USER\Software\Contoso Labs\Trial";

            }
            else if (_LicenseProductType == LicenseProductType.JaldeRix)
            {
                this._LicenseSettings.BenefitAdvisorUserId = "JaldeRix";
                this._LicenseSettings.ProductName = "JaldeRix";

                _productRegistryName = @"HKEY_CURRENT_USER\Software\Contoso Labs\Trial";
            }
            else if (_LicenseProductType == LicenseProductType.EldaRex)
            {
                this._LicenseSettings.BenefitAdvisorUserId = "EldaRex";
                this._LicenseSettings.ProductName = "JaldeRix";

                _productRegistryName = @"HKEY_CURRENT_USER\Software\Contoso Labs\Trial";
            }
            else if (_LicenseProductType == LicenseProductType.LansaNo)
            {
                this._LicenseSettings.BenefitAdvisorUserId = "LansaNo";
                this._LicenseSettings.ProductName = "LansaNo";
            }

            // The trial and free-download allowances are the same for every product type;
            // verifyLicense(int, bool) can raise TrialDaysAllowed later.
            this._LicenseSettings.TrialDaysAllowed = 30;
            this._LicenseSettings.FreeDownloadDaysAllowed = 5;
            this._LicenseSettings.WebIdentification = String.Empty;

            this.SetTrialDaysLeft(_LicenseSettings.TrialDaysAllowed);

            // The wrapper receives the same path as GetFullRegistryPath, minus the hive name.
            _ActivationManager = new ActivationManager(
                new MicrochartsV3PM(this, @"Software\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName),
                "MicroCharts");
            _ActivationManager.TraceEnabled = traceEnabled;
        }

        #region Public Properties
        public DateTime ExpireDate
        {
            get { return _ExpireDate; }
        }

        public int ConcurrentUsers
        {
            get { return _Concurrent; }
        }

        /// <summary>
        /// Must be set before verifyKey for the machine check to run; it is summed by CompareHash
        /// and matched against the checksum embedded in the key.
        /// </summary>
        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        public bool IsMachineValid
        {
            get { return _IsMachineValid; }
        }


        #endregion

        #region Internal methods and properties
        internal ActivationClient.ActivationManager GetActivationManager()
        {
            return _ActivationManager;
        }

        internal LicenseProductType GetProductType()
        {
            return _LicenseProductType;
        }

        internal int GetTrialDaysLeft()
        {
            return _DaysRemaining;
        }

        /// <summary>
        /// Only updates the cached value; the registry is not touched, and the next verify call
        /// overwrites the value from GetTrialDaysFromRegistry.
        /// </summary>
        internal void SetTrialDaysLeft(int days)
        {
            _DaysRemaining = days;
        }

        internal LicenceType GetLicenceType()
        {
            return _LicenceType;
        }

        internal void SetLicenceType(LicenceType licenceType)
        {
            _LicenceType = licenceType;
        }

        internal LicenseConfig GetConfig()
        {
            return _LicenseSettings;
        }

        /// <summary>
        /// Replaces the shared config object, so later registry paths and trial limits come from
        /// the new one. The ActivationManager built in the constructor keeps the path it was given.
        /// </summary>
        internal void SetConfig(LicenseConfig config)
        {
            _LicenseSettings = config;
        }
        #endregion




        /// <summary>
        /// Same path that checkRegistryKey, GetTrialDaysFromRegistry and storeRegistryKey each
        /// build inline, so all four must change together if the layout changes.
        /// </summary>
        public string GetFullRegistryPath()
        {
            return @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName;
        }

        /// <summary>
        /// Parent of GetFullRegistryPath, without the ProductName segment.
        /// </summary>
        public string GetRegistryPath()
        {
            return @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId;
        }



        /// <summary>
        /// Blocks on a modal LicensingDialog. It returns the licence type of the object the dialog
        /// hands back after closing, which is not necessarily the value set before the call.
        /// </summary>
        internal LicenceType ShowLicensingDialog()
        {
            LicensingDialog lD = new LicensingDialog();
            lD.SetLicense(this);
            lD.LicenseProductType = _LicenseProductType;
            lD.ShowDialog();
            return lD.GetLicense().GetLicenceType();
        }
        /// <summary>
        /// Runs ActivationManager.RunActivationLogic inside a modal progress dialog and acts on the
        /// ResultWrapper it produces. A cancelled dialog leaves the licence state untouched.
        /// </summary>
        internal void Activate(bool forceMessage)
        {
            using (ActivationProgressDialog activationProgressDialog = new ActivationProgressDialog())
            {
                activationProgressDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                activationProgressDialog.Work = new ActivationProgressDialog.WorkFunction(this._ActivationManager.RunActivationLogic);
                activationProgressDialog.ShowDialog();
                if (activationProgressDialog.Cancelled)
                {
                    return;
                }
                // The cast throws if the work function returns anything other than a
                // ResultWrapper. The verify overloads catch that as GeneralError, but
                // RegisterLicenseKey passes it on to its caller.
                ResultWrapper result = (ResultWrapper)activationProgressDialog.Result;

                // Expiry results are shown only when forceMessage is true; every other result
                // reaches ShowMessage, which itself stays silent for some result types.
                if ((result.ActivationResult != ActivationResultType.ActivationExpired &&
                    result.ActivationResult != ActivationResultType.GracePeriodExpired) ||
                    forceMessage)
                {
                    ShowMessage(result);
                }

                // Clears both the in-memory type and the stored licence through the manager;
                // ShowMessage has already shown the message for this failure.
                if (result.FailureAction == FailureActionType.FailureCausedDeactivationRequired)
                {
                    _LicenceType = LicenceType.NoLicense;
                    _ActivationManager.DeleteLicense();
                }
            }
        }

        /// <summary>
        /// Checked the license internally, no dialog to user will be showed
        /// </summary>
        /// <returns></returns>
        public LicenceType verifyLicense2()
        {
            // Reads only and leaves _LicenceType and _DaysRemaining unchanged, although verifyKey
            // still updates the fields derived from the key.
            LicenceType lType = LicenceType.NoLicense;


            string RegKey = string.Empty;
            int len = 0;
            lType = LicenceType.NoLicense;			
            // If checkRegistryKey throws, RegKey stays empty and the result is NoLicense, whereas
            // the other verify methods report SecurityError or GeneralError.
            try
            {
                RegKey = checkRegistryKey();
                len = GetTrialDaysFromRegistry();
            }
            catch { }

            if (RegKey == string.Empty)
            {
                lType = LicenceType.NoLicense;
            }
            else if (RegKey == ".")
            {
                // A negative day count maps to NoLicense here rather than TrialLicenseExceeded; a
                // count of 0 still counts as a valid trial.
                if (len < 0)
                {
                    lType = LicenceType.NoLicense;
                }
                else
                {
                    lType = LicenceType.TrialLicenseValid;
                }
            }
            else
            {
                lType = verifyKey(RegKey);


                // Upgrade keys report the tier they upgrade to; for example, an upgrade-to-premium
                // key returns PremiumLicense.
                if (lType == LicenceType.UpgradeBasicToPremium ||
                    lType == LicenceType.UpgradeProfessionalToPremium)
                {
                    lType = LicenceType.PremiumLicense;
                }
                else if (lType == LicenceType.UpgradeBasicToProfessional)
                {
                    lType = LicenceType.ProfessionalLicense;
                }

            }

            return lType;
        }

        /// <summary>
        /// Silent variant used when suppressLicensingUI is true. It makes the same decisions as
        /// verifyLicense(bool) but never opens LicensingDialog, though it can still ask to activate
        /// and show activation messages.
        /// </summary>
        private LicenceType verifyLicense()
        {
            try
            {
                string RegKey = checkRegistryKey();
                // _DaysRemaining is refreshed even when a full key is present, so GetTrialDaysLeft
                // reflects the registry after every call.
                _DaysRemaining = GetTrialDaysFromRegistry();
                if (RegKey == string.Empty)
                {
                    _LicenceType = LicenceType.NoLicense;
                    return _LicenceType;
                }

                if (RegKey == ".")
                {
                    // For trials, a count below 0 means exceeded; 0 and above is valid, whether or
                    // not it falls within FreeDownloadDaysAllowed.
                    if (_DaysRemaining < 0)
                    {
                        _LicenceType = LicenceType.TrialLicenseExceeded;
                        return _LicenceType;
                    }

                    if (_DaysRemaining <= _LicenseSettings.FreeDownloadDaysAllowed)
                    {
                        _LicenceType = LicenceType.TrialLicenseValid;
                        return _LicenceType;
                    }

                    _LicenceType = LicenceType.TrialLicenseValid;
                    return _LicenceType;
                }
                else
                {
                    _LicenceType = verifyKey(RegKey);


                    // Each paid type prompts for activation only while the manager reports
                    // activation as incomplete and the user answers Yes. Activate(true) may reset
                    // _LicenceType to NoLicense, which the second switch then leaves alone.
                    switch (_LicenceType)
                    {
                        case LicenceType.BasicLicense:
                        case LicenceType.ProfessionalLicense:
                        case LicenceType.PremiumLicense:
                        case LicenceType.UpgradeBasicToProfessional:
                        case LicenceType.UpgradeBasicToPremium:
                        case LicenceType.UpgradeProfessionalToPremium:
                        case LicenceType.ChartTamer:
                        case LicenceType.JaldeRixPremium:
                        case LicenceType.JaldeRixProfessional:
                        case LicenceType.JaldeRixDesigner:
                        case LicenceType.JaldeRixRuntime:
                            if (!_ActivationManager.IsActivationComplete() && ConfirmActivation())
                            {
                                Activate(true);
                            }
                            break;

                    }

                    // The collapse runs after activation, so the activation step sees the upgrade
                    // type while the caller gets the target tier.
                    switch (_LicenceType)
                    {
                        case LicenceType.UpgradeBasicToPremium:                            
                        case LicenceType.UpgradeProfessionalToPremium:
                            _LicenceType = LicenceType.PremiumLicense;
                            break;
                        case LicenceType.UpgradeBasicToProfessional:
                            _LicenceType = LicenceType.ProfessionalLicense;
                            break;
                    }
                    return _LicenceType;
                }
            }
            catch (System.Security.SecurityException)
            {
                _LicenceType = LicenceType.SecurityError;
                return _LicenceType;
            }
            catch (Exception)
            {
                _LicenceType = LicenceType.GeneralError;
                return _LicenceType;
            }
        }

        /// <summary>
        /// A positive extendedTrialPeriodDays is added to TrialDaysAllowed on the shared config and
        /// stays there, so calling twice with 10 on a 30-day allowance gives 50. Zero or negative
        /// values change nothing.
        /// </summary>
        public LicenceType verifyLicense(int extendedTrialPeriodDays, bool suppressLicensingUI)
        {
            if (extendedTrialPeriodDays > 0)
            {

                LicenseConfig LS = GetConfig();
                LS.TrialDaysAllowed = LS.TrialDaysAllowed + extendedTrialPeriodDays;


            }


            if (suppressLicensingUI)
            {
                return verifyLicense();
            }
            else
            {
                // UI path with ShowDialogAlways false, so the dialog appears only for a missing
                // key, an exceeded trial, a trial within the free-download days or an unrecognised
                // key.
                return verifyLicense(false);
            }
        }
        /// <summary>
        /// Register the license with the license key passed and be called from where uses the license.dll
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <returns>LicenceType</returns>
        public LicenceType RegisterLicenseKey(string licenseKey)
        {
            // Dashes are removed first, so "AB-CD" and "ABCD" register the same way; a null key
            // throws here.
            licenseKey = licenseKey.Replace("-", string.Empty);

            // The stored form ends in "@", and verifyKey is given exactly that form, so the check
            // matches what later verify calls read back from the registry.
            LicenceType _type = verifyKey(licenseKey.ToString() + "@");
            // Only a recognised key is written; a rejected key leaves the registry and
            // _LicenceType unchanged and is returned as NoLicense.
            if (_type != LicenceType.NoLicense)
            {
                // Registry write failures inside storeRegistryKey are not caught here and reach
                // the caller.
                storeRegistryKey(licenseKey.ToString() + "@");
                _LicenceType = _type;

                if (!_ActivationManager.IsActivationComplete() && ConfirmActivation())
                {
                    Activate(true);
                }
            }
            // Returns the raw verifyKey result, so upgrade types are not collapsed here as they
            // are in the verify methods.
            return _type;
        }



        /// <summary>
        /// Interactive check with the same classification as the silent verifyLicense. For a
        /// missing key, an exceeded trial, a trial within FreeDownloadDaysAllowed or an
        /// unrecognised key, it opens LicensingDialog and returns the dialog's outcome instead.
        /// </summary>
        public LicenceType verifyLicense(bool ShowDialogAlways)
        {
            try
            {
                string RegKey = checkRegistryKey();
                 _DaysRemaining = GetTrialDaysFromRegistry();
                if (RegKey == string.Empty)
                {
                    _LicenceType = LicenceType.NoLicense;
                    return ShowLicensingDialog();
                }

                if (RegKey == ".")
                {
                    if (_DaysRemaining < 0)
                    {
                        _LicenceType = LicenceType.TrialLicenseExceeded;
                        return ShowLicensingDialog();

                    }

                    // Example: with FreeDownloadDaysAllowed at 5, a count of 5 opens the dialog on
                    // every call, while 6 returns TrialLicenseValid silently unless
                    // ShowDialogAlways is set.
                    if (_DaysRemaining <= _LicenseSettings.FreeDownloadDaysAllowed)
                    {
                        _LicenceType = LicenceType.TrialLicenseValid;
                        return ShowLicensingDialog();
                    }

                    _LicenceType = LicenceType.TrialLicenseValid;
                    if (ShowDialogAlways) return ShowLicensingDialog();
                    return _LicenceType;
                }
                else
                {
                    _LicenceType = verifyKey(RegKey);


                    switch (_LicenceType)
                    {
                        case LicenceType.BasicLicense:
                        case LicenceType.ProfessionalLicense:
                        case LicenceType.PremiumLicense:
                        case LicenceType.UpgradeBasicToProfessional:
                        case LicenceType.UpgradeBasicToPremium:
                        case LicenceType.UpgradeProfessionalToPremium:
                        case LicenceType.ChartTamer:
                        case LicenceType.JaldeRixPremium:
                        case LicenceType.JaldeRixProfessional:
                        case LicenceType.JaldeRixDesigner:
                        case LicenceType.JaldeRixRuntime:
                            if (!_ActivationManager.IsActivationComplete() && ConfirmActivation())
                            {
                                Activate(true);
                            }
                            break;

                        // An unrecognised or undecryptable key falls back to the dialog before the
                        // upgrade collapse runs.
                        case LicenceType.NoLicense:
                            return ShowLicensingDialog();


                    }

                    switch (_LicenceType)
                    {
                        case LicenceType.UpgradeBasicToPremium:                            
                        case LicenceType.UpgradeProfessionalToPremium:
                            _LicenceType = LicenceType.PremiumLicense;
                            break;
                        case LicenceType.UpgradeBasicToProfessional:
                            _LicenceType = LicenceType.ProfessionalLicense;
                            break;
                    }

                    // ShowDialogAlways still opens the dialog after activation for a recognised
                    // key, and the dialog's answer replaces the collapsed type.
                    if (ShowDialogAlways) return ShowLicensingDialog();
                    return _LicenceType;
                }
            }
            catch (System.Security.SecurityException)
            {
                _LicenceType = LicenceType.SecurityError;
                return _LicenceType;
            }
            catch (Exception)
            {
                _LicenceType = LicenceType.GeneralError;
                return _LicenceType;
            }
        }

        /// <summary>
        /// Label used in message boxes; product types without a branch below keep the default
        /// label.
        /// </summary>
        private string GetProductNameForUI()
        {
            string productName = "MicroCharts3.0";

            if (_LicenseProductType == LicenseProductType.ChartTamer)
            {
                productName = "ChartTamer";
            }

            if (_LicenseProductType == LicenseProductType.JaldeRix)
            {
                productName = "JaldeRix";
            }
            if (_LicenseProductType == LicenseProductType.EldaRex)
            {
                productName = "EldaRex";
            }

            return productName;
        }

        /// <summary>
        /// Maps the activation result to a message box; InternalError, ActivationOk and unlisted
        /// results show nothing at this stage.
        /// </summary>
        private void ShowMessage(ResultWrapper result)
        {
            string ProductName = GetProductNameForUI();

            switch (result.ActivationResult)
            {
                case ActivationResultType.MachineNotRegistered:
                    MessageBox.Show("Failed to activate product. Machine has not been registered.", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                case ActivationResultType.NoConnection:
                    if (this.warningShown)
                    {
                        MessageBox.Show("Activation wasn't performed due to lack of internet connection (this is not a problem)", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("Activation wasn't performed due to lack of internet connection (this is not a problem)", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;

                case ActivationResultType.NoLicense:
                    MessageBox.Show("Failed to activate product. No license is installed.", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                case ActivationResultType.LicenseServerRestricted:
                    MessageBox.Show("Activation does not match with the Activation count restriction in the license.", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    break;

                case ActivationResultType.NonexistentMIS:
                    MessageBox.Show("Activation in the MIS client connection is not a registered MIS server.", "Activation Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;

                case ActivationResultType.ActivationExpired:
                case ActivationResultType.GracePeriodExpired:
                    MessageBox.Show(ProductName + " has expired. Please contact Contoso Labs on (02) 5550 0100 or sales@contoso.example", "Expired", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;


                case ActivationResultType.InternalError:
                    break;

                case ActivationResultType.CorrectReached:
                    // This case goes through HandledExceptionManager rather than MessageBox.Show.
                    UnhandledExceptionManager.HandledExceptionManager.MessageBox("No further license correct attempts are allowed", "License Update", "Recheck license", MessageBoxButtons.OK, MessageBoxIcon.Warning, UnhandledExceptionManager.HandledExceptionManager.UserErrorDefaultButton.CancelButton);
                    break;
                case ActivationResultType.ActivationOk:
                    break;
                default:
                    break;
            }

            // verification messages
            if (result.FailureAction == FailureActionType.FailureCausedDeactivationRequired ||
                result.FailureAction == FailureActionType.FailureDueToUpdateNeeded)
            {
                // Shown in addition to any result message, so one activation run can produce two
                // boxes; the text is whatever ErrorMessage the result carries.
                MessageBox.Show(result.ErrorMessage, "License Verification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only an explicit Yes returns true and lets the callers run Activate.
        /// </summary>
        internal bool ConfirmActivation()
        {
            string ProductName = GetProductNameForUI();
            DialogResult dialogResult = MessageBox.Show(ProductName + " needs to check in with license server" + Environment.NewLine + "Would you like to check now", "License verification", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            bool result = dialogResult == DialogResult.Yes;
            return result;
        }

        /// <summary>
        /// use to check the trial registry key only
        /// </summary>
        /// <returns></returns>
        internal int GetTrialDaysFromRegistry()
        {
            // The devToken value holds the trial start as an encrypted DateTime.ToBinary string
            // under the product's full registry path.
            string strRegistryPath = @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName;
            string dateTimeVal = Convert.ToString(Registry.GetValue(strRegistryPath, "devToken", string.Empty));

          
            if (dateTimeVal != string.Empty)
            {
                try
                {
                    dateTimeVal = GetDecryptedDateTime(dateTimeVal);
                    // Example: with TrialDaysAllowed at 30 and a start 12.7 days ago, the elapsed
                    // days truncate to 12, so l is 18. If the product counter gives 15, the
                    // smaller value, 15, is returned.
                    DateTime startTime = DateTime.FromBinary(Convert.ToInt64(dateTimeVal));
                    TimeSpan ts = DateTime.Now.Subtract(startTime);
                    int l = _LicenseSettings.TrialDaysAllowed - (int)ts.TotalDays;
                    int ll = GetRemainingTrialDays();
                    if (ll >= l) return l;
                    return ll;
                }
                catch
                {
                    // Any decrypt or parse failure returns -1, which verifyLicense treats as an
                    // exceeded trial and verifyLicense2 as NoLicense.
                    return -1;
                }
            }
            else
            {
                int ll = GetRemainingTrialDays();
                // 999 is GetRemainingTrialDays's marker for no readable counter; with neither
                // value present, the full allowance is reported.
                if(ll==999)
                return _LicenseSettings.TrialDaysAllowed;
                return ll;
                
            }
        }

        /// <summary>
        /// Reads the per-product DownloadCounter, whose key path is _productRegistryName with the
        /// enum name appended directly, and returns the days left from that start time.
        /// </summary>
        internal int GetRemainingTrialDays()
        {
            try
            {
                string key = _productRegistryName;
                string dateTimeVal = Convert.ToString(Registry.GetValue(key + _LicenseProductType.ToString(), "DownloadCounter", string.Empty));
                if (dateTimeVal == string.Empty)
                {
                    // 999 tells GetTrialDaysFromRegistry the counter is missing; the catch below
                    // returns it for any failure as well.
                    return 999;
                }

                dateTimeVal = GetDecryptedDateTime(dateTimeVal);
                DateTime startTime = DateTime.FromBinary(Convert.ToInt64(dateTimeVal));
                TimeSpan ts = DateTime.Now.Subtract(startTime);
                // A start time in the future yields the full allowance rather than more than it.
                if (ts.TotalDays <= 0)
                {
                    return _LicenseSettings.TrialDaysAllowed;
                }

                return _LicenseSettings.TrialDaysAllowed - (int)ts.TotalDays;
            }
            catch (Exception)
            {
                return 999;
            }
        }


        /// <returns>string of the license</returns>
        public string checkRegistryKey()
        {

            // Returns the stored key in its "@"-terminated form, or a lone dot for trial state. A
            // missing key or value gives an empty string, because Convert.ToString turns null into
            // empty.
            string strRegistryPath = @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName;
            return Convert.ToString(Registry.GetValue(strRegistryPath, "access", string.Empty));
        }

        /// <summary>
        /// Each helper builds a fresh Crypto per call, and the same pair protects both the trial
        /// timestamps and the licence keys.
        /// </summary>
        private string GetEncryptedDateTime(string encryptString)
        {
            Crypto Decryption = new Crypto();
            return Decryption.EncryptString(encryptString);

        }

        private string GetDecryptedDateTime(string DecryptString)
        {
            Crypto Decryption = new Crypto();
            return Decryption.DecryptString(DecryptString);
          
        }

        /// <summary>
        /// Store the registry key value based on license key
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <returns>currently its not fixed what the value it returns but it can used to store different values and return it</returns>
        public int storeRegistryKey(string licenseKey)
        {
            // read old one 
            DateTime dtOld = DateTime.Now;
            // Reads the product's existing trial start so that the earliest known time is kept.
            string daysTick = Convert.ToString(Registry.GetValue(_productRegistryName + _LicenseProductType.ToString(), "DownloadCounter", string.Empty));

            DateTime dtOldest = dtOld;
            if (daysTick != string.Empty)
            {
                try
                {
                    daysTick = GetDecryptedDateTime(daysTick);
                    dtOldest = DateTime.FromBinary(Convert.ToInt64(daysTick));
                }
                catch { }
            }
            // Example: a counter from 10 days ago is earlier than now, so re-registering keeps a
            // trial start 10 days back instead of restarting it. An unreadable counter falls back
            // to now.
            if (dtOldest < dtOld) dtOld = dtOldest;

            // created trial 
            string daysTick2 = GetEncryptedDateTime(dtOld.ToBinary().ToString());

            string strRegistryPath = @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName;
            // These writes sit outside any try, so registry failures propagate to the caller.
            Microsoft.Win32.Registry.SetValue(strRegistryPath, "access", licenseKey);
            strRegistryPath = @"HKEY_CURRENT_USER\Software" + @"\" + this._LicenseSettings.CompanyName + @"\" + this._LicenseSettings.BenefitAdvisorUserId + @"\" + this._LicenseSettings.ProductName;
            Microsoft.Win32.Registry.SetValue(strRegistryPath, "devToken", daysTick2);

            // store a copy of the trial counter associated with the specific product
            try
            {
                // The counter is created only when absent, so an existing one is never
                // overwritten; failures in this step are ignored.
                if (Convert.ToString(Registry.GetValue(_productRegistryName + _LicenseProductType.ToString(), "DownloadCounter", string.Empty)) == string.Empty)
                {
                    Registry.SetValue(_productRegistryName + _LicenseProductType.ToString(), "DownloadCounter", daysTick2);
                }
            }
            catch { }
          
            // Always 0.
            return 0;
        }


        /// <summary>
        /// Returns null until verifyKey has run on a key long enough to read the server marker.
        /// </summary>
        internal bool? GetSecondaryCheck()
        {
            return _IsServer;
        }

        /// <summary>
        /// This function verifies the key from the license.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>It returns the type of license, basic, professional or Premium</returns>
        public LicenceType verifyKey(string key)
        {
            try
            {
                // A key that fails decryption or is shorter than eight characters throws and ends
                // in NoLicense from the catch below.
                string decrypKey = GetDecryptedDateTime(key);

                // Set before the product checks, so every key that gets this far updates the flag,
                // even one that is then rejected.
                _IsServer = decrypKey.Substring(6, 2) == "SE";

                

                if (_LicenseProductType == LicenseProductType.ChartTamer)
                {
                    if (decrypKey.StartsWith("DEMOCT216"))
                        return LicenceType.ChartTamer;
                    return LicenceType.NoLicense;
                }

                // Prefixes are tested in order, and the first match returns.
                if (_LicenseProductType == LicenseProductType.MicroCharts)
                {
                    if (decrypKey.StartsWith("ADV212B"))
                        return LicenceType.BasicLicense;

                    if (decrypKey.StartsWith("ADV212P") || decrypKey.StartsWith("ADV212PSE"))
                        return LicenceType.ProfessionalLicense;

                    if (decrypKey.StartsWith("ADV212PPS"))
                        return LicenceType.PremiumLicense;

                    if (decrypKey.StartsWith("ADV212UBP"))
                        return LicenceType.UpgradeBasicToProfessional;

                    if (decrypKey.StartsWith("ADV212UBPR"))
                        return LicenceType.UpgradeBasicToPremium;

                    if (decrypKey.StartsWith("ADV212UPPR"))
                        return LicenceType.UpgradeProfessionalToPremium;
                }

                if (_LicenseProductType == LicenseProductType.JaldeRix)
                {
                    if (decrypKey.StartsWith("BCPREMIUM1"))
                        return LicenceType.JaldeRixPremium;

                    if (decrypKey.StartsWith("BCPRO1"))
                        return LicenceType.JaldeRixProfessional;

                    if (decrypKey.StartsWith("BCDESIGNER1"))
                        return LicenceType.JaldeRixDesigner;

                    if (decrypKey.StartsWith("BCRUNTIME1"))
                        return LicenceType.JaldeRixRuntime;

                    if (decrypKey.StartsWith("ADV212UBPR"))
                        return LicenceType.UpgradeBasicToPremium;

                    if (decrypKey.StartsWith("ADV212UPPR"))
                        return LicenceType.UpgradeProfessionalToPremium;
                }

                // Matches here do not return: each matching test overwrites bType, so the last
                // matching prefix wins, and the fixed-position fields below are read whatever the
                // prefix.
                if (_LicenseProductType == LicenseProductType.EldaRex)
                {
                    LicenceType bType = LicenceType.NoLicense;
                    if (decrypKey.StartsWith("BWEBPREMIUM"))
                    {
                        bType = LicenceType.EldaRexPremium;
                    }
                    if (decrypKey.StartsWith("BWEBPRO"))
                    {
                        bType = LicenceType.EldaRexProfessional;
                    }
                    if (decrypKey.StartsWith("BWEB_SERVER-DEBUG-PREMIUM"))
                    {
                        _IsServer = true;
                        bType = LicenceType.EldaRexPremium;
                    }
                    if (decrypKey.StartsWith("BWEB_SERVER-DEBUG-PROFESSIONAL"))
                    {
                        _IsServer = true;
                        bType = LicenceType.EldaRexProfessional;
                    }

                    // Layout read here: characters 2–3 hold the expiry, 4 the concurrency code and
                    // 5–7 the host checksum. A shorter key, or an expiry the parser rejects,
                    // throws and gives NoLicense.
                    _ExpireDate = ExpireStringToDate(decrypKey.Substring(2, 2));
                    _Concurrent = GetConcurrentUsers(decrypKey.Substring(4, 1));
                    _hash = decrypKey.Substring(5, 3);

                    // The machine check runs only when HostName was set before this call;
                    // otherwise IsMachineValid keeps its previous value.
                    if (!string.IsNullOrEmpty(_hash) && !string.IsNullOrEmpty(_hostName))
                    {
                        _IsMachineValid = CompareHash(_hostName, _hash);
                    }



                    return bType;
                }

                // Product types without a branch, and keys that match no prefix in the branches
                // that return on a match, end here.
                return LicenceType.NoLicense;
            }
            catch (Exception)
            {
                return LicenceType.NoLicense;
            }
        }

        /// <summary>
        /// Uppercases the value, then sums each character's code minus the code of '0' and pads the
        /// sum to at least three digits. Example: "ab" becomes "AB", 17 + 18 = 35, giving "035";
        /// sums of 1000 or more produce four digits.
        /// </summary>
        public string GetHash(string value)
        {
            value = value.ToUpper();
            int total = 0;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                int x = ((int)c) - (int)'0';
                total += x;
            }
            return string.Format("{0:000}", total);
        }

        /// <summary>
        /// Recomputes the GetHash sum for value and compares it as text with hash. A blank hash
        /// always passes, and a null value or hash throws.
        /// </summary>
        public bool CompareHash(string value, string hash)
        {
            int total = 0;
            value = value.ToUpper();
            if (string.IsNullOrEmpty(hash.Trim()))
            {
                return true;
            }
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                int x = ((int)c) - (int)'0';
                total += x;
            }

            if (string.Format("{0:000}", total) == hash)
            {
                return true;
            }
            else
                return false;
        }

        public DateTime ExpireStringToDate(string value)
        {
            // An empty or whitespace value, or "00", means no expiry and yields a fixed far-future
            // date.
            if (string.IsNullOrEmpty(value.Trim()) || value == "00")
            {
                return new DateTime(2050, 1, 1);
            }
            // Each character is one hex digit: first the month, then the year offset from the
            // code's base year. Example: "C4" gives month 12 and offset 4; a month digit of 0 or
            // above C makes the DateTime constructor throw.
            int month = int.Parse(value.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
            int year = 2010 + int.Parse(value.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
            return new DateTime(year, month, 1);
        }

        /// <summary>
        /// Inverse of ExpireStringToDate: month 3 with a year 5 past the base gives "35". Offsets
        /// above 15 produce two hex digits and no longer fit the two-character field.
        /// </summary>
        public string ExpireDateToString(int year, int month)
        {
            year = year - 2010;
            return string.Format("{0:X}{1:X}", month, year);

        }

        /// <summary>
        /// Reads the concurrency code from one character: B to N map to rising counts, and any
        /// other value, including A or a lower-case letter, gives 10000.
        /// </summary>
        public int GetConcurrentUsers(string value)
        {
            switch (value)
            {
                case "B":
                    return 1;
                case "C":
                    return 2;
                case "D":
                    return 3;
                case "E":
                    return 4;
                case "F":
                    return 5;
                case "G":
                    return 10;
                case "H":
                    return 15;
                case "I":
                    return 20;
                case "J":
                    return 25;
                case "K":
                    return 50;
                case "L":
                    return 100;
                case "M":
                    return 250;
                case "N":
                    return 500;
                default:
                    return 10000;
            }
        }


    }
}
