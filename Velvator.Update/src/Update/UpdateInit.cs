/*
 * Checks that this installation may be updated and then runs the update on a background thread.
 * Initialize reads the install folder from the registry, the database connection string from
 * connections.config and the company's TIN and OUID from the database, then checks the activation
 * key and the allowed TIN list, throwing on any failure. It must succeed before StartUpdateAsync,
 * because ConnString, AppPath and Features are filled only there. While the Updater runs, its
 * messages are passed through the worker's progress reports and sent to the three public
 * callbacks.
 */
using SKGL;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

using Microsoft.Win32;
using System.Xml.Linq;

namespace Velvator.Update
{
    public class UpdateInit
    {
        /// <summary>
        /// Configured and wired to the three handlers below in the constructor; one worker serves
        /// every StartUpdateAsync call.
        /// </summary>
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private static UpdateInit _updateInit;

        /// <summary>
        /// Both flags default to true and are handed unchanged to the Updater when the update
        /// starts.
        /// </summary>
        public UpdateInit(bool updateDB = true, bool updateCodeLists = true)
        {
            _backgroundWorker.WorkerReportsProgress = true;
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            _backgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;

            UpdateDB = updateDB;
            UpdateCodeLists = updateCodeLists;
        }

        /// <summary>
        /// Each step needs the one before it: company data is read through ConnString, and the
        /// activation check uses AppPath, CompanyTIN and OUID. The method returns true or throws,
        /// so callers never see false; inner messages are kept under a common prefix.
        /// </summary>
        public bool Initialize(Window owner)
        {
            try
            {
                AppPath = GetAppLocation();
                ConnString = GetConnString(AppPath);

                GetCompanyData();

                if (!CheckActivation())
                {
                    throw new Exception("Softver nije aktiviran ili nije ispravno aktiviran!\r\nAžuriranje nije moguće!");
                }

                if (!CheckUser())
                {
                    throw new Exception("Nemate pravo da koristite izmene. PIB[" + CompanyTIN + "]");
                }

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri inicijalizacji!\r\n" + ex.Message);
            }

        }

        /// <summary>
        /// These callbacks are called without a null check from the worker handlers, so all three
        /// must be assigned before StartUpdateAsync.
        /// </summary>
        public Action<string, StatusMessageType> UpdateReportMessage { get; set; }
        public Action<int, int> UpdateProgressIndicator { get; set; }
        public Action<string> Abort { get; set; }

        /// <summary>
        /// A call made while an update is still running is ignored rather than queued.
        /// </summary>
        public void StartUpdateAsync()
        {
            if (_backgroundWorker.IsBusy) return;
            _backgroundWorker.RunWorkerAsync();
        }

        protected string ConnString { get; set; }
        protected string AppPath { get; set; }
        /// <summary>
        /// Taken from the validated serial key in CheckActivation and passed to the Updater.
        /// </summary>
        protected bool[] Features { get; set; }
        protected string CompanyTIN { get; set; }
        protected string OUID { get; set; }

        public bool UpdateDB { get; set; }
        public bool UpdateCodeLists { get; set; }

        private string GetConnString(string apppath)
        {
            try
            {
                // The config file is expected directly in the install folder found by
                // GetAppLocation.
                XDocument xdoc = XDocument.Load(apppath + "\\connections.config");
                if (xdoc == null) return "";

                // Takes the first connectionStrings element and the first child named
                // "VelvatorDatabase". A missing element, or a child without a name attribute,
                // throws and is wrapped below.
                XElement element = xdoc.Descendants("connectionStrings").FirstOrDefault().Descendants().FirstOrDefault(d => d.Attribute("name").Value == "VelvatorDatabase");
                return element.Attributes().FirstOrDefault(a => a.Name == "connectionString").Value.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri čitanju ConnString-a!\r\n" + ex.Message);
            }
        }

        private string GetAppLocation()
        {
            try
            {
                // The key is opened read-only; a missing key falls back to the fixed default path,
                // and a missing Path value gives an empty string.
                RegistryKey registry_key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Digital solutions\\Velvator NCTS5", false);
                if (registry_key == null)
                {
                    registry_key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Digital solutions\\Velvator NCTS5", false);
                }

                if (registry_key != null)
                    return registry_key.GetValue("Path", "").ToString();

                return @"C:\Program Files (x86)\Digital solutions\Velvator NCTS-P5\";
            }
            catch (Exception ex)
            {
                throw new Exception("Greška pri čitanju instalacione putanje softvera!\r\n" + ex.Message);
            }

        }

        private void GetCompanyData()
        {
            using (var ur = new UpdateRepository(ConnString))
            {
                CompanyTIN = ur.GetCompanyTIN();
                OUID = ur.GetOUID();
            }
        }

        /// <summary>
        /// The key file holds a 5-character location code followed by a 20-character serial key.
        /// The serial key must validate and match this machine, and the first four characters of
        /// the decoded location ID must equal the hash of CompanyTIN plus OUID. Any exception
        /// yields false.
        /// </summary>
        private bool CheckActivation()
        {
            try
            {
                if (!File.Exists(AppPath + @"\actv.key")) return false;

                string key = File.ReadAllText(AppPath + @"\actv.key");

                Validate v = new Validate();
                // A key file shorter than 25 characters throws here and is caught, so it counts as
                // not activated.
                v.Key = key.Substring(5, 20);
                v.secretPhase = "SECRET_PHRASE_PLACEHOLDER";

                if (v.IsValid)
                {
                    string temp = GetLocationID(key.Substring(0, 5));
                    // When the location code is invalid, GetLocationID returns an empty string and
                    // this Substring throws, which also ends in false.
                    string locationcheck = temp.Substring(4, 2);
                    string signature = temp.Substring(0, 4);

                    // Features is stored before the signature check, so it is set even when
                    // activation then fails.
                    this.Features = v.Features;

                    SerialKeyConfiguration k = new SerialKeyConfiguration();
                    string text = CompanyTIN + OUID;
                    // The numeric hash is compared as text with the four-character signature.
                    if (k.Get8BitHash(text, 10000).ToString() == signature && v.IsOnRightMachine)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool CheckUser()
        {
            try
            {
                // The TIN must match one of these exact strings; there is no trimming or case
                // folding.
                if (CompanyTIN == "103309966" | CompanyTIN == "104305502" | CompanyTIN == "100002967" | CompanyTIN == "RS11111111" | CompanyTIN == "104409820" | CompanyTIN == "100281671" | CompanyTIN == "101107765" | CompanyTIN == "107515814" | CompanyTIN == "100521371" | CompanyTIN == "111696202" | CompanyTIN == "111326846" | CompanyTIN == "102048511" | CompanyTIN == "104752659" | CompanyTIN == "106516919")
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the decoded location ID, or an empty string when the code is invalid or
        /// validation throws.
        /// </summary>
        private string GetLocationID(string locationCode)
        {
            try
            {
                ValidateLocation vl = new ValidateLocation();
                vl.Key = locationCode;

                if (vl.IsValid)
                {
                    return vl.LocationID;
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Runs on the worker thread. Updater callbacks are routed through ReportProgress so that
        /// ProgressChanged raises the public callbacks on the thread that started the worker; the
        /// percentage is always 0 and the payload travels in UserState.
        /// </summary>
        private void StartUpdateInternal()
        {
            Updater up = new Updater(ConnString, AppPath, Features, UpdateDB, UpdateCodeLists);
            up.ProgressMessageRaise = (message, type) =>
             {
                 _backgroundWorker.ReportProgress(0, new StatusInfo { MessageType = type, Message = message });
             };
            up.ProgressIndicatorRaise = (maxvalue, value) =>
            {
                _backgroundWorker.ReportProgress(0, new StatusInfo { MessageType = StatusMessageType.Indicator, IndicatorMaximum = maxvalue, IndicatorValue = value });
            };
            up.AbortUpdate = message =>
            {
                // CancelAsync only sets the cancellation request; the abort message still goes out
                // as a separate report.
                _backgroundWorker.CancelAsync();
                _backgroundWorker.ReportProgress(0, new StatusInfo { Message = message, MessageType = StatusMessageType.Abort });
            };
            // Blocks the worker thread until the update returns or throws.
            up.StartUpdate();
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            StartUpdateInternal();
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception that escaped the update sends no end message: it is reported as an
            // abort instead.
            if (e.Error != null)
            {
                Abort(e.Error.Message);
            }
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is always a StatusInfo here, since only StartUpdateInternal reports
            // progress.
            StatusInfo info = e.UserState as StatusInfo;

            // Indicator and Abort reports have their own callbacks; every other message type goes
            // to UpdateReportMessage.
            if (info.MessageType == StatusMessageType.Indicator)
            {
                UpdateProgressIndicator(info.IndicatorMaximum, info.IndicatorValue);
            }
            else if (info.MessageType == StatusMessageType.Abort)
            {
                Abort(info.Message);
            }
            else
            {
                UpdateReportMessage(info.Message, info.MessageType);
            }
        }
    }

}
