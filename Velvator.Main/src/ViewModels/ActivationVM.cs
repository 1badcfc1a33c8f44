/*
 * Drives the licence activation screen. When the view loads it restarts the application if the
 * shared context already reports activation. Otherwise it builds a serial number from a company
 * hash and the machine code, and prefills the five key boxes from "actv.key" when that file holds
 * exactly 25 characters. The user can paste a key from the clipboard, then run Activate. Activate
 * checks the format, validates groups 2–5 with SKGL, checks group 1 as a location code against the
 * company hash, and checks the machine. On success it writes all 25 characters to "actv.key" and
 * restarts.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Events;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.IO;
using SKGL;
using Velvator.Shared;
using System.Diagnostics;
using GalaSoft.MvvmLight.Threading;
using System.Text.RegularExpressions;

namespace Velvator.ViewModels
{
    /// <summary>
    /// Exported to MEF under the contract name "ActivationVM" as a ViewModelBase, with a Shared
    /// creation policy, so one instance serves every import from the same container.
    /// </summary>
    [Export("ActivationVM", typeof(ViewModelBase))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class ActivationVM : ViewModelBase
    {
        private IEventAggregator _eventAggregator;

        #region Properties

        /// <summary>
        /// Set only by LoadSerialNo in the form "&lt;companyHash&gt;-&lt;machineCode&gt;", and read
        /// by CopySerialNo.
        /// </summary>
        string _serialNo;
        public string SerialNo
        {
            get { return _serialNo; }
            set
            {
                _serialNo = value; RaisePropertyChanged("SerialNo");
            }
        }

        /// <summary>
        /// Group 1 is the location code: it is validated on its own through GetLocationID, is left
        /// out of ActivationKey and is written first into "actv.key".
        /// </summary>
        string _activationKey1 = "";
        public string ActivationKey1
        {
            get { return _activationKey1; }
            set { _activationKey1 = value; RaisePropertyChanged("ActivationKey1"); }
        }

        string _activationKey2 = "";
        public string ActivationKey2
        {
            get { return _activationKey2; }
            set { _activationKey2 = value; RaisePropertyChanged("ActivationKey2"); }
        }

        string _activationKey3 = "";
        public string ActivationKey3
        {
            get { return _activationKey3; }
            set { _activationKey3 = value; RaisePropertyChanged("ActivationKey3"); }
        }

        string _activationKey4 = "";
        public string ActivationKey4
        {
            get { return _activationKey4; }
            set { _activationKey4 = value; RaisePropertyChanged("ActivationKey4"); }
        }

        string _activationKey5 = "";

        public string ActivationKey5
        {
            get { return _activationKey5; }
            set { _activationKey5 = value; RaisePropertyChanged("ActivationKey5"); }
        }

        /// <summary>
        /// Joins groups 2–5 only, which is the key handed to SKGL Validate; with four 5-character
        /// groups this is 20 characters.
        /// </summary>
        public string ActivationKey
        {
            get
            {
                return _activationKey2 + _activationKey3 + _activationKey4 + _activationKey5;
            }
        }

        bool _canShowNext = false;
        public bool CanShowNext
        {
            get { return _canShowNext; }
            set
            {
                _canShowNext = value;
                RaisePropertyChanged("CanShowNext");
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// MEF supplies the event aggregator; the commands only wrap methods here, so nothing runs
        /// before the field is assigned.
        /// </summary>
        [ImportingConstructor]
        public ActivationVM(IEventAggregator eventAggregator)
        {
            InitializeCommands();
            _eventAggregator = eventAggregator;
        }

        #endregion

        #region Commands

        public RelayCommand ActivateCommand { get; set; }
        public RelayCommand CopySerialNoCommand { get; set; }
        public RelayCommand PasteActivationCodeCommand { get; set; }
        public RelayCommand ViewLoadedCommand { get; set; }

        private void InitializeCommands()
        {
            ActivateCommand = new RelayCommand(Activate);
            CopySerialNoCommand = new RelayCommand(CopySerialNo);
            PasteActivationCodeCommand = new RelayCommand(PasteActivationCode);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        #endregion

        #region Logic
        /// <summary>
        /// Entry point from ViewLoaded: an activated installation is restarted straight away, and
        /// only an unactivated one gets a serial number and prefilled key.
        /// </summary>
        private void LoadSettings()
        {
            if (Shared.ApplicationContext.Current.IsActivated)
            {
                RestartApp();
            }
            else
            {
                LoadSerialNo();
            }
        }

        private void LoadSerialNo()
        {
            // Queued on the UI dispatcher so the bound properties change on the UI thread after
            // the load handler returns; MvvmLight's DispatcherHelper must have been initialized or
            // UIDispatcher is null.
            DispatcherHelper.UIDispatcher.BeginInvoke(new System.Threading.ThreadStart(delegate
            {
                SerialKeyConfiguration serialKeyConfig = new SerialKeyConfiguration();
                string companyPropString = Shared.ApplicationContext.Current.CompanyData.CompanyTIN + Shared.ApplicationContext.Current.OrgUnitData.OUID;
                int machineCode = serialKeyConfig.MachineCode;
                // Hashes the company TIN joined with the org unit ID; Activate recomputes this
                // same value to check the location code, so both places must use the same inputs.
                int companyHash = serialKeyConfig.Get8BitHash(companyPropString, 10000);
                this.SerialNo = companyHash.ToString() + "-" + machineCode.ToString();

                // The relative path resolves against the process's current directory, the same one
                // Activate writes to.
                if (System.IO.File.Exists("actv.key"))
                {
                    string actvKey = System.IO.File.ReadAllText("actv.key");

                    // Only an exact 25-character file is split into five 5-character groups; any
                    // other length leaves the boxes as they are.
                    if (actvKey.Length == 25)
                    {
                        this.ActivationKey1 = actvKey.Substring(0, 5);
                        this.ActivationKey2 = actvKey.Substring(5, 5);
                        this.ActivationKey3 = actvKey.Substring(10, 5);
                        this.ActivationKey4 = actvKey.Substring(15, 5);
                        this.ActivationKey5 = actvKey.Substring(20, 5);
                    }
                }
            }));
        }

        private void Activate()
        {
            try
            {
                //1.
                if (this.ActivationKey.Length != 20 || _activationKey1.Length != 5)
                {
                    // Rejects the input unless groups 2–5 total 20 characters and group 1 is
                    // exactly 5; for example, a 4-character third group gives 19 and stops here.
                    MessageBox.Show("Neispravan format aktivacionog koda!", "Upozorenje",
                                         MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
                    return;
                }

                //2.
                Regex myRegex = new Regex(@"[A-Z\s]");
                Match myMatch = myRegex.Match(this.ActivationKey + _activationKey1);
                if (!myMatch.Success)
                {
                    MessageBox.Show("Neispravan format aktivacionog koda!", "Upozorenje",
                                         MessageBoxButton.OK,
                                         MessageBoxImage.Exclamation);
                    return;
                }

                string keyString = this.ActivationKey;

                // SKGL reads Key and secretPhase when IsValid is evaluated, so both must be set
                // first; the phrase has to be the one the keys were generated with.
                Validate validate = new Validate();
                validate.Key = keyString;
                validate.secretPhase = "SECRET_PHRASE_PLACEHOLDER";

                if (validate.IsValid)
                {
                    // Returns "" when the location code is invalid or throws, so the length check
                    // below also covers those failures.
                    string locationID = GetLocationID(_activationKey1);

                    SerialKeyConfiguration serialKeyConfig = new SerialKeyConfiguration();
                    string companyPropString = Shared.ApplicationContext.Current.CompanyData.CompanyTIN + Shared.ApplicationContext.Current.OrgUnitData.OUID;
                    int companyHash = serialKeyConfig.Get8BitHash(companyPropString, 10000);

                    // The location ID must be 6 characters and must start with the company hash
                    // text; for example, hash 1234 accepts "1234" followed by any two characters.
                    if (locationID.Length != 6 || locationID.Substring(0, 4) != companyHash.ToString())
                    {
                        MessageBox.Show("Neispravan lokacijski kod!", "Upozorenje",
                                             MessageBoxButton.OK,
                                             MessageBoxImage.Exclamation);
                        return;
                    }

                    // The machine check runs only after both the key and the location code have
                    // passed.
                    if (!validate.IsOnRightMachine)
                    {
                        MessageBox.Show("Neispravan aktivacioni kod za računar!", "Upozorenje",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Aktivacija završena!", "Upozorenje",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);

                        // The file is written as group 1 followed by groups 2–5, which is the
                        // 25-character layout LoadSerialNo splits back; the StreamWriter
                        // overwrites any existing file, and the finally block closes it even if
                        // Write throws.
                        StreamWriter file = new StreamWriter("actv.key");
                        try
                        {
                            file.Write(_activationKey1 + this.ActivationKey);
                        }
                        finally
                        {
                            file.Close();
                        }

                        // Runs only after the file has been written, so the new process starts
                        // with "actv.key" in place.
                        RestartApp();
                    }
                }
                else
                {
                    // For a key that fails validation, the wrong-machine message takes precedence
                    // over the generic invalid-key message.
                    if (!validate.IsOnRightMachine)
                    {
                        MessageBox.Show("Neispravan aktivacioni kod za računar!", "Upozorenje",
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);
                        return;
                    }

                    MessageBox.Show("Neispravan aktivacioni kod!", "Upozorenje",
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Exclamation);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, such as a failed file write or missing company data, ends up as
                // an error box instead of propagating to the command.
                MessageBox.Show(ex.Message, "Greška",
                                           MessageBoxButton.OK,
                                           MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Never throws: it returns the validated location ID, or "" for an invalid code or any
        /// exception.
        /// </summary>
        private string GetLocationID(string locationCode)
        {
            try
            {
                ValidateLocation validateLocation = new ValidateLocation();
                validateLocation.Key = locationCode;
                if (validateLocation.IsValid)
                {
                    return validateLocation.LocationID;
                }
                else
                {
                    return "";
                }

            }
            catch (Exception)
            {
                return "";
            }
        }

        private void CopySerialNo()
        {
            // Does nothing while SerialNo is still null, for example before the queued
            // LoadSerialNo callback has run.
            if (!String.IsNullOrEmpty(this.SerialNo))
            {
                Clipboard.SetText(this.SerialNo);
            }
        }

        private void PasteActivationCode()
        {
            // WPF returns an empty string when the clipboard has no text, which matches neither
            // branch below.
            string clipText = Clipboard.GetText();

            // Dashed form: 29 characters with exactly four dashes splits into five parts, e.g.
            // "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE". Misplaced dashes give uneven groups, which
            // Activate's length checks then reject.
            if (clipText.Length == 29 && clipText.Count(s => s.Equals('-')) == 4)
            {
                string[] strArray = clipText.Split('-');
                this.ActivationKey1 = strArray[0];
                this.ActivationKey2 = strArray[1];
                this.ActivationKey3 = strArray[2];
                this.ActivationKey4 = strArray[3];
                this.ActivationKey5 = strArray[4];
            }
            else if (clipText.Length == 25)
            {
                this.ActivationKey1 = clipText.Substring(0, 5);
                this.ActivationKey2 = clipText.Substring(5, 5);
                this.ActivationKey3 = clipText.Substring(10, 5);
                this.ActivationKey4 = clipText.Substring(15, 5);
                this.ActivationKey5 = clipText.Substring(20, 5);
            }
        }

        private void ViewLoaded()
        {
            LoadSettings();
        }

        private void RestartApp()
        {
            // Starts a new process from the application's resource assembly path, then shuts this
            // instance down.
            Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();
        }


        #endregion
    }
}
