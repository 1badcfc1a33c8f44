/*
 * Updates an installed application in place, driven by a manifest named updatelist.xml. Program
 * files, modules and XSLT files are copied from local folders into the install path. SQL scripts
 * run against the database, and code-list XML files are loaded into it through UpdateRepository.
 * StartUpdate is the only public method and runs the work in a fixed order: read the manifest, run
 * the existence pre-check when the root Type attribute is 4, copy app files, modules and XSLT,
 * then run the database and code-list steps if the constructor enabled them. Failures inside the
 * steps go to LogError, which counts them so that ReportEnd can pick its final message. All
 * feedback goes out through three optional public delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.ComponentModel;

using Velvator.Data;
using Velvator.Shared;

namespace Velvator.Update
{
    /// <summary>
    /// Holds the settings and listener callbacks for update runs. Construct it with the paths and
    /// flags, assign whichever delegate fields are wanted, then call StartUpdate. An instance can
    /// be reused for a later run, because StartUpdate zeroes the error count before doing anything
    /// else.
    /// </summary>
    public class Updater
    {
        /// <summary>
        /// Passed unchanged to every UpdateRepository this class opens. ExecuteScript opens one
        /// repository per script file, and each code-list handler opens one of its own.
        /// </summary>
        private string _connString;
        /// <summary>
        /// Root folder of the installed application. App files are copied directly under it,
        /// modules go into its Modules folder and XSLT files into its XSLT folder. The type 4
        /// pre-check looks for already installed files here.
        /// </summary>
        private string _appPath;
        /// <summary>
        /// Per-module enable flags, indexed by the numeric module attribute of a ModuleFiles entry.
        /// Index 0 is never read, because module 0 is copied unconditionally. The array reference
        /// itself is stored, so changes the caller makes to the array are visible to later runs.
        /// </summary>
        private bool[] _features;
        /// <summary>
        /// Fixed at construction. When false, StartUpdate skips UpdateDB entirely, including its
        /// DATABASE ItemStart and ItemEnd messages.
        /// </summary>
        private readonly bool _updateDB;
        /// <summary>
        /// Fixed at construction. When false, StartUpdate skips UpdateCodeLists and its CODELISTS
        /// ItemStart and ItemEnd messages.
        /// </summary>
        private readonly bool _updateCodeLists;
        /// <summary>
        /// Counts the LogError calls in the current run. StartUpdate sets it to zero, and ReportEnd
        /// only tests it against zero, so the number itself is never reported to the listener.
        /// </summary>
        private int _errorCounter;

        /// <summary>
        /// Receives every text message together with its StatusMessageType. When no handler is
        /// assigned, every raiser checks for null first and the messages are simply dropped.
        /// </summary>
        public Action<string, StatusMessageType> ProgressMessageRaise;

        /// <summary>
        /// Receives (maximum, current) pairs for a progress bar. The app and module copy loops end
        /// with a (0, 0) pair. The code-list handlers pass this field straight into the repository
        /// methods, so those methods receive null when no handler is assigned.
        /// </summary>
        public Action<int, int> ProgressIndicatorRaise;

        /// <summary>
        /// Invoked only when the type 4 pre-check fails, and it gets the exception message.
        /// StartUpdate then returns at once, so the listener gets neither the start message nor the
        /// end message.
        /// </summary>
        public Action<string> AbortUpdate;

        /// <summary>
        /// Only stores its arguments. No file, folder or database is touched until StartUpdate
        /// runs.
        /// </summary>
        public Updater(string connString, string appPath, bool[] features, bool updateDB, bool updateCodeLists)
        {
            _connString = connString;
            _appPath = appPath;
            _features = features;
            _updateDB = updateDB;
            _updateCodeLists = updateCodeLists;
        }

        // Startovanje procesa ažuriranja
        public void StartUpdate()
        {
            // Reset first so that errors from an earlier run on the same instance cannot turn this
            // run's end message into the with-errors variant.
            _errorCounter = 0;

            // Null when the manifest could not be loaded; that failure has already been logged and
            // counted. Every later use in this method handles a null manifest: the type lookup
            // returns 0 and the step block is skipped.
            XDocument updateList = ReadUpdateList();

            // Provera fajlova za update
            int updateType = GetUpdateType(updateList);

            // Type 4 marks an update that may only replace files that are already installed.
            // Before anything is copied, every listed app file and module must already exist under
            // _appPath. Any other value skips this check, including 0 from a missing attribute or
            // a null manifest.
            if (updateType == 4)
            {
                // Both lists are checked before any copy starts, so a failed check leaves the
                // install untouched. A missing AppFiles or ModuleFiles section makes Element
                // return null, and the Descendants call then throws; that exception also lands in
                // this catch and aborts the run.
                try
                {
                    // Descendants matches File elements at any depth under AppFiles, not only
                    // direct children. UpdateApp builds its list with the same query, so the check
                    // and the copy see the same names.
                    IEnumerable<XElement> fileListApp = updateList.Root.Element("AppFiles").Descendants("File");

                    // Each element's text content is taken as a file name. It is resolved against
                    // _appPath here and against the local files folder during the copy.
                    List<string> appFilenames = fileListApp.Select(f => f.Value.ToString()).ToList();

                    // Stops at the first missing file by throwing WarningException, so the names
                    // after it are not examined.
                    CheckAppFilesForUpdate(appFilenames);

                    // Module names are checked without looking at the module attribute. A module
                    // disabled in _features must therefore still be installed for a type 4 update
                    // to go ahead.
                    IEnumerable<XElement> fileListModule = updateList.Root.Element("ModuleFiles").Descendants("File");

                    List<string> moduleFilenames = fileListModule.Select(f => f.Value.ToString()).ToList();

                    CheckModulesFilesForUpdate(moduleFilenames);
                }
                catch (Exception ex)
                {
                    // Abort only notifies the AbortUpdate listener. It does not call LogError, so
                    // a failed pre-check leaves _errorCounter unchanged.
                    Abort(ex.Message);
                    // Returning here skips ReportStart, every update step and ReportEnd.
                    return;
                }
            }

            // Sent even when the manifest failed to load, so in that case the listener still sees
            // a start message followed by the with-errors end message.
            ReportStart();

            // Each step below has its own try/catch. UpdateDB's script errors are also caught
            // inside ExecuteScript. A failing step is logged and the next step still runs.
            if (updateList != null)
            {
                // The APP group wraps three steps, and each of them logs its own failures. A
                // failed UpdateApp does not stop UpdateModules or UpdateXSLT from running, and the
                // APP end message is sent either way.
                SendItemStartMessage("APP");
                this.UpdateApp(updateList);
                this.UpdateModules(updateList);
                this.UpdateXSLT(updateList);
                SendItemEndMessage("APP");

                // Database scripts run only after all three file steps have been attempted.
                if (_updateDB)
                {
                    SendItemStartMessage("DATABASE");
                    this.UpdateDB(updateList);
                    SendItemEndMessage("DATABASE");
                }

                // The code-list step runs after the database scripts of the same run, and only
                // when the constructor enabled it.
                if (_updateCodeLists)
                {
                    SendItemStartMessage("CODELISTS");
                    this.UpdateCodeLists(updateList);
                    SendItemEndMessage("CODELISTS");
                }
            }

            // Runs whether the steps succeeded or failed. The wording depends only on whether any
            // LogError call happened since StartUpdate began.
            ReportEnd();

        }

        // Učitavanje XML fajla sa listom za ažuriranje
        private XDocument ReadUpdateList()
        {
            // XDocument.Load resolves this relative name against the process working directory,
            // not against _appPath. The same holds for the files, modules, xslt, dbscripts and
            // codelists folders used later, so the updater has to run from the folder that holds
            // them all.
            try
            {
                XDocument updateList = XDocument.Load("updatelist.xml");
                return updateList;
            }
            catch (Exception ex)
            {
                // A missing file, an access failure and malformed XML all end here. Each counts as
                // one error, reported with the text GetInnerExceptionMessage returns.
                LogError(ex.GetInnerExceptionMessage());
                // Null tells StartUpdate to skip the pre-check and every update step.
                return null;
            }
        }

        // Proverava tip ažuriranja
        // Ukoliko u XML fajlu za listu za ažuriranje stoji Type="4", pre ažuriranja se proverava
        // da li fajlovi koji se ažuriraju postoje na serveru
        private int GetUpdateType(XDocument updatelist)
        {
            // A null manifest and a manifest without a Type attribute both lead to 0, so neither
            // one triggers the pre-check.
            XAttribute updateType = updatelist == null ? null : updatelist.Root.Attribute("Type");
            // The attribute text must be an integer, because Convert.ToInt32 throws on anything
            // else and this call runs outside any try in StartUpdate. Example: Type="4" returns 4
            // and enables the pre-check, while Type="2" returns 2 and skips it.
            return updateType == null ? 0 : Convert.ToInt32(updateType.Value);
        }

        // Ažuriranje programskih fajlova
        private void UpdateApp(XDocument updatelist)
        {
            // Any exception ends the whole app step at the point where it occurs, whether it comes
            // from a missing AppFiles section or from a failing copy. Files copied before it stay
            // in their new state.
            try
            {
                // Pribavljanje informacija iz XML fajla
                SendSegmentStartMessage("Otpočelo ažuriranje programskih fajlova");
                // When the manifest has no AppFiles element, Element returns null and Descendants
                // throws before any file is touched.
                IEnumerable<XElement> fileListApp = updatelist.Root.Element("AppFiles").Descendants("File");
                // Produces the plain list of names. The same list shape is produced for the type 4
                // pre-check.
                List<string> fileNames = fileListApp.Select(f => f.Value.ToString()).ToList();

                // Backup fajlova
                this.BackupAppFiles();
                // Kopiranje fajlova
                this.CopyAppFiles(fileNames);
                // Reached only when every listed name was processed without an exception. Names
                // whose source file is missing do not count as failures.
                SendSegmentEndMessage("Završeno ažuriranje programskih fajlova");
            }
            catch (Exception ex)
            {
                // On this path the segment end message is never sent, so the listener sees a
                // segment start followed by an Error message.
                LogError(ex.GetInnerExceptionMessage());
            }
        }

        // Ažuriranje modula
        private void UpdateModules(XDocument updatelist)
        {
            // A missing ModuleFiles section, a bad module attribute or a failing copy all end the
            // module step here. Modules copied before the failure stay in place.
            try
            {
                // Pribavljanje informacija iz XML fajla
                SendSegmentStartMessage("Otpočelo ažuriranje modula");
                // The entries stay as XElements rather than plain names, because CopyModuleFiles
                // needs each entry's module attribute as well as its text.
                IEnumerable<XElement> fileListModules = updatelist.Root.Element("ModuleFiles").Descendants("File");

                // Kopiranje fajlova
                this.CopyModuleFiles(fileListModules.ToList());
                // Sent only when the loop finished without an exception.
                SendSegmentEndMessage("Završeno ažuriranje modula");
            }
            catch (Exception ex)
            {
                // Logged and counted. UpdateXSLT still runs after this.
                LogError(ex.GetInnerExceptionMessage());
            }
        }

        // Backup App fajlova
        private void BackupAppFiles()
        {
        }

        // Kopiranje app fajlova
        private void CopyAppFiles(List<string> filenames)
        {
            // Opens the progress range at 0 out of the list's count. An empty list sends (0, 0)
            // twice and copies nothing.
            UpdateProgressIndicator(filenames.Count, 0);
            // The counter is the 1-based position in the list and advances for every name, copied
            // or not, so the bar follows list position rather than the number of copies. Example:
            // three names with the second missing locally send (3, 0), (3, 1), (3, 3), then (0,
            // 0).
            int cntr = 1;
            foreach (string filename in filenames)
            {
                // A name missing from the local files folder is skipped with no message and no
                // error count. In the copy below, Path.Combine keeps the name under _appPath
                // unless the name itself is rooted. File.Copy throws if the target folder does not
                // exist, and that throw ends the app step.
                if (File.Exists("files//" + filename))
                {
                    // The third argument overwrites the installed file.
                    File.Copy("files//" + filename, Path.Combine(_appPath, filename), true);
                    // Sent for each copied file, just before that file's progress pair.
                    SendStatusMessage("Uspešno ažuriran programski fajl: " + filename);
                    UpdateProgressIndicator(filenames.Count, cntr);
                }

                // Advances even for skipped names, which keeps the progress value equal to the
                // position in the list.
                cntr++;
            }

            // Resets the bar after the loop. An exception inside the loop skips this reset,
            // because the catch sits in UpdateApp, outside this method.
            UpdateProgressIndicator(0, 0);
        }

        // Kopiranje modula
        private void CopyModuleFiles(List<XElement> fileList)
        {
            // The maximum counts every entry, including modules that turn out to be disabled and
            // are skipped.
            UpdateProgressIndicator(fileList.Count, 0);
            // Unlike the app loop, this counter does not advance for disabled modules, because
            // continue jumps past cntr++. It does advance for enabled entries whose source is
            // missing. Example: entries with module 0, 2, 0 and _features[2] false send (3, 0),
            // (3, 1), (3, 2), (0, 0).
            int cntr = 1;
            foreach (XElement fileDetails in fileList)
            {
                // Every File entry under ModuleFiles needs a numeric module attribute. Without
                // one, Attribute returns null and reading Value throws; a non-numeric value makes
                // Convert throw. Either way the rest of the module step ends in UpdateModules'
                // catch.
                int moduleDir = Convert.ToInt32(fileDetails.Attribute("module").Value);

                // Module 0 marks a file that is always installed, whatever _features holds.
                if (moduleDir != 0)
                {
                    // The attribute must be a valid index into _features. A negative value or one
                    // at or beyond the array length throws IndexOutOfRangeException, which ends
                    // the module step like any other failure.
                    var moduleEnabled = _features[moduleDir];
                    // A disabled module is skipped with no status message and no progress update.
                    if (!moduleEnabled) continue;
                }

                // The source is the local modules folder and the destination is the Modules folder
                // under _appPath. That folder must already exist for File.Copy to succeed.
                if (File.Exists("modules//" + fileDetails.Value))
                {
                    // The true argument overwrites the installed module, matching the app file
                    // copy.
                    File.Copy("modules//" + fileDetails.Value, _appPath + "//Modules//" + fileDetails.Value, true);
                    SendStatusMessage("Uspešno ažuriran programski modul: " + fileDetails.Value);
                    // Sends the position among enabled entries. See the worked example at the
                    // counter.
                    UpdateProgressIndicator(fileList.Count, cntr);
                }
                
                // Reached for enabled entries only, whether or not their source file existed.
                cntr++;
            }

            // Resets the bar once every entry has been handled.
            UpdateProgressIndicator(0, 0);
        }

        /// <summary>
        /// Used only for type 4 updates. It checks the installed copy under _appPath, not the
        /// source in the files folder, so a name missing locally still passes here and is later
        /// skipped by CopyAppFiles.
        /// </summary>
        private void CheckAppFilesForUpdate(List<string> filenames)
        {
            // An empty list passes without throwing.
            foreach (string filename in filenames)
            {
                // Ukoliko neki fajl koji je na listi za ažuriranje ne postoji na serveru, prekida se ažuriranje
                if (!File.Exists(Path.Combine(_appPath, filename)))
                {
                    // StartUpdate forwards this exception's message unchanged to AbortUpdate.
                    // Nothing is logged or counted.
                    throw new WarningException("Ne postoje fajlovi koje je potrebno ažurirati!" + "\r\n" + "Ova izmena je namenjena isključivo za ažuriranje postojećih fajlova.");
                }
            }
        }

        /// <summary>
        /// Applies the same rule as the app check, but against the Modules folder under _appPath.
        /// It receives names only and ignores the module attribute, so every listed module must be
        /// installed, enabled or not.
        /// </summary>
        private void CheckModulesFilesForUpdate(List<string> filenames)
        {
            // An empty list passes without throwing.
            foreach (string filename in filenames)
            {
                // Ukoliko postoja makar jedan modul koji je na listi za ažuriranje ne postoji na serveru, prekida se ažuriranje
                if (!File.Exists(_appPath + "//Modules//" + filename))
                {
                    // Thrown at the first missing module, so the names after it are not checked.
                    throw new WarningException("Ne postoje moduli koje je potrebno ažurirati!" + "\r\n" + "Ova izmena je namenjena isključivo za ažuriranje postojećih modula.");
                }
            }
        }
    
        // Vraćanje datoteka u prethodno stanje u slučaju greške
        private void RollbackAppFiles()
        {
        }
        
        // Ažuriranje XSLT fajlova
        private void UpdateXSLT(XDocument updatelist)
        {
            // Follows the same structure as UpdateApp, using the XSLTFiles section and the local
            // xslt folder. A manifest without an XSLTFiles section produces a logged error here
            // even when it ships no XSLT changes.
            try
            {
                // Pribavljanje informacija iz XML fajla
                SendSegmentStartMessage("Otpočelo ažuriranje XSLT fajlova");
                // A missing XSLTFiles element makes Element return null, and the Descendants call
                // throws into the catch below.
                IEnumerable<XElement> fileListApp = updatelist.Root.Element("XSLTFiles").Descendants("File");
                // Only the text of each File element is kept; XSLT entries have no module filter.
                List<string> fileNames = fileListApp.Select(f => f.Value.ToString()).ToList();

                // Backup fajlova
                this.BackupAppFiles();
                // Kopiranje fajlova
                this.CopyXSLTFiles(fileNames);
                // Sent only when every XSLT name was processed without an exception.
                SendSegmentEndMessage("Završeno ažuriranje XSLT fajlova");
            }
            catch (Exception ex)
            {
                // Logged and counted. The database and code-list steps still run when they are
                // enabled.
                LogError(ex.GetInnerExceptionMessage());
            }
        }

        // Kopiranje XSLT fajlova
        private void CopyXSLTFiles(List<string> filenames)
        {
            // Opens the range at 0 out of the list's count. The counter below follows the same
            // list-position rule as in CopyAppFiles.
            UpdateProgressIndicator(filenames.Count, 0);
            // The 1-based position in the list. It advances for every name, including names
            // skipped as missing.
            int cntr = 1;
            foreach (string filename in filenames)
            {
                // The destination is the XSLT folder under _appPath, which must already exist. A
                // name missing from the local xslt folder is skipped without a message.
                if (File.Exists("xslt//" + filename))
                {
                    File.Copy("xslt//" + filename, _appPath + "//XSLT//" + filename, true);
                    SendStatusMessage("Uspešno ažuriran XSLT fajl: " + filename);
                    // Sent after each successful copy, with that file's position in the list.
                    UpdateProgressIndicator(filenames.Count, cntr);
                }

                cntr++;
            }
        }

        // Ažuriranje baze podataka
        private void UpdateDB(XDocument updatelist)
        {
            // Sent before the DBScripts lookup, so a missing section shows a segment start
            // followed by an Error, with no segment end.
            SendSegmentStartMessage("Otpočelo ažuriranje strukture baze podataka...");

            // A missing DBScripts section is logged, and no script runs. The code lists and
            // ReportEnd still follow.
            List<string> filenames;
            // Only the lookup of the section is guarded here. The loop relies on ExecuteScript to
            // catch failures inside each script.
            try
            {
                IEnumerable<XElement> filelistDBScripts = updatelist.Root.Element("DBScripts").Descendants("File");
                // Scripts later run one at a time in manifest order.
                filenames = filelistDBScripts.Select(f => f.Value.ToString()).ToList();
            }
            catch (Exception ex)
            {
                LogError(ex.GetInnerExceptionMessage());
                // Returning skips every script and the segment end message. StartUpdate then moves
                // on to the code lists, if enabled.
                return;
            }

            int cntr = 1;
            foreach (string filename in filenames)
            {
                // Script names missing from the local dbscripts folder are skipped with no message
                // and no error.
                if (File.Exists("dbscripts//" + filename))
                {
                    SendStatusMessage("Izvršavanje SQL skripta " + filename + "...");
                    // ExecuteScript catches and logs its own failures, so one failing script does
                    // not stop the scripts listed after it.
                    this.ExecuteScript("dbscripts//" + filename);
                    SendStatusMessage("Završeno izvršavanje SQL skripta " + filename + " - OK -");
                }

                cntr++;
            }

            // Reached after every listed script has been attempted, whether or not any of them
            // logged an error.
            SendSegmentEndMessage("Završeno ažuriranje strukture baze podataka.");
        }

        // Procesiranje skripta za ažuriranje database
        private void ExecuteScript(string filename)
        {
            // Reads the whole script, splits it into commands on the pipe character and runs them
            // in order over one repository. A failure at any point is logged and counted, and
            // control returns to UpdateDB.
            try
            {
                // The path is relative to the working directory; UpdateDB builds it with the
                // dbscripts folder prefix.
                StreamReader sr = new StreamReader(filename);
                string sqlString;
                sqlString = sr.ReadToEnd();

                // The pipe character separates commands, so no command can contain a literal pipe.
                // Example: the text "A|B|" splits into three parts, "A", "B" and an empty string.
                // Every part, the empty one included, is passed to ExecuteSQL.
                string[] numberOfCommands = sqlString.Split('|');

                // The maximum is the number of parts after the split, so a script without any pipe
                // counts as one command.
                UpdateProgressIndicator(numberOfCommands.Count(), 0);
                int intCounter = 1;

                // One repository built from _connString serves every command in this script. The
                // using block disposes it when the loop ends or throws.
                using (UpdateRepository repo = new UpdateRepository(_connString))
                {
                    foreach (string command in numberOfCommands)
                    {
                        // Each command is bracketed by an ItemMessage before it and a
                        // MessageConfirm after it, so the listener can pair a command with its
                        // outcome. When ExecuteSQL throws, that command gets no confirmation.
                        SendItemMessage("Izvršavanje komande: " + intCounter.ToString());
                        repo.ExecuteSQL(command);
                        // Sends the 1-based position, so the last command of an n-part script
                        // reports (n, n).
                        UpdateProgressIndicator(numberOfCommands.Count(), intCounter);
                        SendMessageConfirmation("- OK -");
                        intCounter++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing command stops the rest of this script. Commands that already ran are
                // not reversed by this method.
                LogError(ex.GetInnerExceptionMessage());
            }
            
        }

        // ažuriranje šifarnika
        private void UpdateCodeLists(XDocument updatelist)
        {
            // One try covers all code lists. The first exception stops every code list listed
            // after it, whether it comes from a missing file, bad XML, a missing element or the
            // repository.
            try
            {
                SendSegmentStartMessage("Otpočelo ažuriranje šifarnika...");
                // Entries are handled in manifest order. Each entry's text is a file name inside
                // the local codelists folder.
                IEnumerable<XElement> filelistCodeLists = updatelist.Root.Element("CodeLists").Descendants("File");

                foreach (XElement fileDetails in filelistCodeLists)
                {
                    // Every File entry needs an id attribute; a missing one makes Value throw and
                    // ends the whole step. Ids are matched case-sensitively, and an id with no
                    // matching case falls through the switch with no message and no error.
                    switch (fileDetails.Attribute("id").Value)
                    {
                        // In each case the id selects one handler, and that handler expects its
                        // own root and item element names inside the file. The id, the handler and
                        // the file's layout must all agree.
                        case "AdditionalInformation":
                            this.UpdateAdditionalInformation(fileDetails.Value.ToString());
                            break;

                        case "AdditionalReference":
                            this.UpdateAdditionalReference(fileDetails.Value.ToString());
                            break;

                        case "AuthorisationTypeDeparture":
                            this.UpdateAuthorisationTypeDeparture(fileDetails.Value.ToString());
                            break;

                        // The handler name differs slightly from the repository method it calls,
                        // UpdateCmmdCode.
                        case "CmmdCode":
                            this.UpdateCmmdCodes(fileDetails.Value.ToString());
                            break;

                        case "CommTransitCountry":
                            this.UpdateCommTransitCountry(fileDetails.Value.ToString());
                            break;

                        case "CommTransitNonEU":
                            this.UpdateCommTransitNonEU(fileDetails.Value.ToString());
                            break;

                        case "Country":
                            this.UpdateCountries(fileDetails.Value.ToString());
                            break;

                        case "Currency":
                            this.UpdateCurrencies(fileDetails.Value.ToString());
                            break;

                        // The customs office handler reads eight child elements per item rather
                        // than the usual Code and Descr pair.
                        case "CustomsOffice":
                            this.UpdateCustomsOffices(fileDetails.Value.ToString());
                            break;

                        case "DeclarationType":
                            this.UpdateDeclarationTypes(fileDetails.Value.ToString());
                            break;

                        case "DeclarationTypeAdditional":
                            this.UpdateDeclarationTypesAdditional(fileDetails.Value.ToString());
                            break;

                        case "DeclarationTypeItemLevel":
                            this.UpdateDeclarationTypeItemLevel(fileDetails.Value.ToString());
                            break;

                        // Doc fields, doc manuals and doc rules use their own field sets instead
                        // of Code and Descr.
                        case "DocField":
                            this.UpdateDocFields(fileDetails.Value.ToString());
                            break;

                        case "DocManual":
                            this.UpdateDocManuals(fileDetails.Value.ToString());
                            break;

                        case "DocRule":
                            this.UpdateDocRules(fileDetails.Value.ToString());
                            break;

                        case "DocType":
                            this.UpdateDocTypes(fileDetails.Value.ToString());
                            break;

                        case "FuncErrorCode":
                            this.UpdateFuncErrorCodes(fileDetails.Value.ToString());
                            break;

                        // Guarantee types carry an extra Regime child element.
                        case "GuaranteeType":
                            this.UpdateGuaranteeTypes(fileDetails.Value.ToString());
                            break;

                        case "IncidentCode":
                            this.UpdateIncidentCodes(fileDetails.Value.ToString());
                            break;

                        case "IncidentIdentification":
                            this.UpdateIncidentIdentifications(fileDetails.Value.ToString());
                            break;

                        case "Language":
                            this.UpdateLanguages(fileDetails.Value.ToString());
                            break;

                        case "LocationType":
                            this.UpdateLocationTypes(fileDetails.Value.ToString());
                            break;

                        case "MeansOfTransport":
                            this.UpdateMeansOfTransports(fileDetails.Value.ToString());
                            break;

                        case "MeasurementUnit":
                            this.UpdateMeasurementUnit(fileDetails.Value.ToString());
                            break;

                        case "MethodOfPayment":
                            this.UpdateMethodOfPayments(fileDetails.Value.ToString());
                            break;

                        case "NotificationType":
                            this.UpdateNotificationTypes(fileDetails.Value.ToString());
                            break;

                        case "PackageCode":
                            this.UpdatePackageCodes(fileDetails.Value.ToString());
                            break;

                        case "PrevDocType":
                            this.UpdatePrevDocTypes(fileDetails.Value.ToString());
                            break;

                        case "QualifierOfTheIdentification":
                            this.UpdateQualifierOfTheIdentifications(fileDetails.Value.ToString());
                            break;

                        case "RepType":
                            this.UpdateRepTypes(fileDetails.Value.ToString());
                            break;

                        case "SCIndicator":
                            this.UpdateSCIndicators(fileDetails.Value.ToString());
                            break;

                        case "SpecMnt":
                            this.UpdateSpecMnts(fileDetails.Value.ToString());
                            break;

                        case "TrafficType":
                            this.UpdateTrafficTypes(fileDetails.Value.ToString());
                            break;

                        case "TransportDocType":
                            this.UpdateTransportDocTypes(fileDetails.Value.ToString());
                            break;

                        case "UNDG":
                            this.UpdateUNDGs(fileDetails.Value.ToString());
                            break;

                        case "UnLocode":
                            this.UpdateUnLocodes(fileDetails.Value.ToString());
                            break;

                        case "WasteMaterial":
                            this.UpdateWasteMaterials(fileDetails.Value.ToString());
                            break;

                        // Placement in the switch has no effect on order. Entries run in the order
                        // the manifest lists them.
                        case "AuthorisationTypeDestination":
                            this.UpdateAuthorisationTypeDestinations(fileDetails.Value.ToString());
                            break;

                    }
                }

                // Not sent when any handler threw, because the catch skips it.
                SendSegmentEndMessage("Završeno ažuriranje šifarnika.");
            }
            catch (Exception ex)
            {
                // Logged and counted once, however many code lists were still left to process.
                LogError(ex.GetInnerExceptionMessage());
            }
        }

        #region Metode za ažuriranje šifarnika preko ALL
        /// <summary>
        /// Every handler in this region has the same shape: announce, load the named file from
        /// codelists, open a repository, map each item element to an entity, hand the list and the
        /// progress delegate to the repository, then confirm. Load and mapping failures escape to
        /// UpdateCodeLists' single catch.
        /// </summary>
        private void UpdateAdditionalInformation(string filename)
        {
            SendStatusMessage("Ažuriranje dodatnih informacija...");
            // Loaded before the repository is opened, so a missing or malformed file fails without
            // touching the database.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                // Element finds the root only when it is named AdditionalInformations; otherwise
                // it returns null and the Descendants call throws. Item elements are matched at
                // any depth below the root.
                IEnumerable<XElement> universalList = universalListXML.Element("AdditionalInformations").Descendants("AdditionalInformation");
                // Select is lazy, so the Code and Descr lookups run during ToList below. An item
                // missing either child throws there, before the repository call, so nothing from
                // this list reaches the repository.
                IEnumerable<AdditionalInformation> updateList = universalList.Select(i => new AdditionalInformation() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                // The repository receives the caller's progress delegate as it is, which may be
                // null.
                repo.UpdateAdditionalInformation(updateList.ToList(), ProgressIndicatorRaise);
            }

            // Sent only when loading, mapping and the repository call all returned normally.
            SendStatusMessage("- OK -\r");
        }

        private void UpdateAdditionalReference(string filename)
        {
            SendStatusMessage("Ažuriranje dodatnih referenci...");
            // The file must have an AdditionalReferences root holding AdditionalReference items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("AdditionalReferences").Descendants("AdditionalReference");
                // Mapping runs inside ToList on the next line, so a missing Code or Descr child
                // throws before the repository is called.
                IEnumerable<AdditionalReference> updateList = universalList.Select(i => new AdditionalReference() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateAdditionalReference(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateAuthorisationTypeDeparture(string filename)
        {
            SendStatusMessage("Ažuriranje tipova odobrenja za polazak...");
            // The file must have an AuthorisationTypeDepartures root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("AuthorisationTypeDepartures").Descendants("AuthorisationTypeDeparture");
                // Each item needs both Code and Descr children. Their text is taken as is, with no
                // trimming.
                IEnumerable<AuthorisationTypeDeparture> updateList = universalList.Select(i => new AuthorisationTypeDeparture() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateAuthorisationTypeDeparture(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCmmdCodes(string filename)
        {
            SendStatusMessage("Ažuriranje tarifnih brojeva...");
            // The file must have a CmmdCodes root holding CmmdCode items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("CmmdCodes").Descendants("CmmdCode");
                IEnumerable<CmmdCode> updateList = universalList.Select(i => new CmmdCode() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                // The repository method name is singular while the handler's name is plural.
                repo.UpdateCmmdCode(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCommTransitCountry(string filename)
        {
            SendStatusMessage("Ažuriranje zemalja tranzita...");
            // The file must have a CommTransitCountries root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("CommTransitCountries").Descendants("CommTransitCountry");
                IEnumerable<CommTransitCountry> updateList = universalList.Select(i => new CommTransitCountry() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateCommTransitCountry(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCommTransitNonEU(string filename)
        {
            SendStatusMessage("Ažuriranje zemalja tranzita van EU...");
            // The file must have a CommTransitNonEUs root holding CommTransitNonEU items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("CommTransitNonEUs").Descendants("CommTransitNonEU");
                IEnumerable<CommTransitNonEU> updateList = universalList.Select(i => new CommTransitNonEU() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateCommTransitNonEU(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCountries(string filename)
        {
            SendStatusMessage("Ažuriranje zemalja...");
            // The file must have a Countries root holding Country items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("Countries").Descendants("Country");
                IEnumerable<Country> updateList = universalList.Select(i => new Country() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateCountry(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCurrencies(string filename)
        {
            SendStatusMessage("Ažuriranje valuta...");
            // The file must have a Currencies root holding Currency items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("Currencies").Descendants("Currency");
                IEnumerable<Currency> updateList = universalList.Select(i => new Currency() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateCurrency(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateCustomsOffices(string filename)
        {
            SendStatusMessage("Ažuriranje carinskih ispostava...");
            // The file must have a CustomsOffices root holding CustomsOffice items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("CustomsOffices").Descendants("CustomsOffice");
                // All eight children, Code, Descr, Address, PostCode, City, Country, Email and
                // SupCO, must be present in every item. An empty element gives an empty string,
                // but a missing one throws during ToList.
                IEnumerable<CustomsOffice> updateList = universalList.Select(i => new CustomsOffice() { Code = i.Element("Code").Value.ToString(), 
                    Descr = i.Element("Descr").Value.ToString(), Address = i.Element("Address").Value.ToString(), 
                    PostCode = i.Element("PostCode").Value.ToString(), City = i.Element("City").Value.ToString(),
                    Country = i.Element("Country").Value.ToString(), Email = i.Element("Email").Value.ToString(),
                    SupCO = i.Element("SupCO").Value.ToString()
                });
                // Runs only after every office has been mapped successfully.
                repo.UpdateCustomsOffice(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDeclarationTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova deklaracije...");
            // The file must have a DeclarationTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DeclarationTypes").Descendants("DeclarationType");
                IEnumerable<DeclarationType> updateList = universalList.Select(i => new DeclarationType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateDeclarationType(updateList.ToList(), ProgressIndicatorRaise);
            }
            
            SendStatusMessage("- OK -\r");
        }

        private void UpdateDeclarationTypesAdditional(string filename)
        {
            SendStatusMessage("Ažuriranje dodatnih tipova deklaracije...");
            // The file must have a DeclarationTypeAdditionals root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DeclarationTypeAdditionals").Descendants("DeclarationTypeAdditional");
                IEnumerable<DeclarationTypeAdditional> updateList = universalList.Select(i => new DeclarationTypeAdditional() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateDeclarationTypeAdditional(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDeclarationTypeItemLevel(string filename)
        {
            SendStatusMessage("Ažuriranje tipova deklaracije na nivou stavke...");
            // The file must have a DeclarationTypeItemLevels root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DeclarationTypeItemLevels").Descendants("DeclarationTypeItemLevel");
                IEnumerable<DeclarationTypeItemLevel> updateList = universalList.Select(i => new DeclarationTypeItemLevel() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateDeclarationTypeItemLevel(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDocFields(string filename)
        {
            SendStatusMessage("Ažuriranje polja deklaracije...");
            // The file must have a DocFields root holding DocField items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DocFields").Descendants("DocField");
                // Each item needs DocID, FieldName, FieldDescr and Language children. It has no
                // Code or Descr pair.
                IEnumerable<DocField> updateList = universalList.Select(i => new DocField()
                {
                    DocID = i.Element("DocID").Value.ToString(), FieldName = i.Element("FieldName").Value.ToString(),
                    FieldDescr = i.Element("FieldDescr").Value.ToString(), Language = i.Element("Language").Value.ToString()
                });
                repo.UpdateDocField(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDocManuals(string filename)
        {
            SendStatusMessage("Ažuriranje uputstava za popunjavanje deklaracije...");
            // The file must have a DocManuals root holding DocManual items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DocManuals").Descendants("DocManual");
                // Six children are required per item. IsRequired is read as text and stored as a
                // string, with no conversion to a boolean.
                IEnumerable<DocManual> updateList = universalList.Select(i => new DocManual()
                {
                    DocID = i.Element("DocID").Value.ToString(), FieldName = i.Element("FieldName").Value.ToString(),
                    FieldRules = i.Element("FieldRules").Value.ToString(), IsRequired = i.Element("IsRequired").Value.ToString(),
                    FieldTitle = i.Element("FieldTitle").Value.ToString(), Descr = i.Element("Descr").Value.ToString()
                });
                repo.UpdateDocManual(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDocRules(string filename)
        {
            SendStatusMessage("Ažuriranje pravila za popunjavanje deklaracije...");
            // The file must have a DocRules root holding DocRule items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DocRules").Descendants("DocRule");
                // Each item needs RuleCode, RuleDomain, RuleDescrOrig and RuleDescr children.
                IEnumerable<DocRule> updateList = universalList.Select(i => new DocRule()
                {
                    RuleCode = i.Element("RuleCode").Value.ToString(), RuleDomain = i.Element("RuleDomain").Value.ToString(),
                    RuleDescrOrig = i.Element("RuleDescrOrig").Value.ToString(), RuleDescr = i.Element("RuleDescr").Value.ToString()
                });
                repo.UpdateDocRule(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateDocTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova deklaracije (DocType)...");
            // The file must have a DocTypes root holding DocType items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("DocTypes").Descendants("DocType");
                IEnumerable<DocType> updateList = universalList.Select(i => new DocType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateDocType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateFuncErrorCodes(string filename)
        {
            SendStatusMessage("Ažuriranje funkcionalnih grešaka (FuncErrorCode)...");
            // The file must have a FuncErrorCodes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("FuncErrorCodes").Descendants("FuncErrorCode");
                IEnumerable<FuncErrorCode> updateList = universalList.Select(i => new FuncErrorCode() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateFuncErrorCode(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateGuaranteeTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova garancije (GuaranteeType)...");
            // The file must have a GuaranteeTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("GuaranteeTypes").Descendants("GuaranteeType");
                // Besides Code and Descr, every item needs a Regime child, or the mapping throws.
                IEnumerable<GuaranteeType> updateList = universalList.Select(i => new GuaranteeType() { Code = i.Element("Code").Value.ToString(), 
                    Descr = i.Element("Descr").Value.ToString(), Regime = i.Element("Regime").Value.ToString() });
                repo.UpdateGuaranteeType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateIncidentCodes(string filename)
        {
            SendStatusMessage("Ažuriranje incidenata (IncidentCode)...");
            // The file must have an IncidentCodes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("IncidentCodes").Descendants("IncidentCode");
                IEnumerable<IncidentCode> updateList = universalList.Select(i => new IncidentCode() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateIncidentCode(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateIncidentIdentifications(string filename)
        {
            SendStatusMessage("Ažuriranje identifikacija incidenata (IncidentIdentification)...");
            // The file must have an IncidentIdentifications root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("IncidentIdentifications").Descendants("IncidentIdentification");
                IEnumerable<IncidentIdentification> updateList = universalList.Select(i => new IncidentIdentification() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateIncidentIdentification(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateLanguages(string filename)
        {
            SendStatusMessage("Ažuriranje jezika (Language)...");
            // The file must have a Languages root holding Language items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("Languages").Descendants("Language");
                IEnumerable<Language> updateList = universalList.Select(i => new Language() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateLanguage(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateLocationTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova lokacija (LocationType)...");
            // The file must have a LocationTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("LocationTypes").Descendants("LocationType");
                IEnumerable<LocationType> updateList = universalList.Select(i => new LocationType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateLocationType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateMeansOfTransports(string filename)
        {
            SendStatusMessage("Ažuriranje vrsta prevoza (MeansOfTransport)...");
            // The file must have a MeansOfTransports root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("MeansOfTransports").Descendants("MeansOfTransport");
                IEnumerable<MeansOfTransport> updateList = universalList.Select(i => new MeansOfTransport() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateMeansOfTransport(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateMeasurementUnit(string filename)
        {
            SendStatusMessage("Ažuriranje mernih jedinica (MeasurementUnit)...");
            // The file must have a MeasurementUnits root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("MeasurementUnits").Descendants("MeasurementUnit");
                IEnumerable<MeasurementUnit> updateList = universalList.Select(i => new MeasurementUnit() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateMeasurementUnit(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateMethodOfPayments(string filename)
        {
            SendStatusMessage("Ažuriranje načina plaćanja (MethodOfPayment)...");
            // The file must have a MethodOfPayments root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("MethodOfPayments").Descendants("MethodOfPayment");
                IEnumerable<MethodOfPayment> updateList = universalList.Select(i => new MethodOfPayment() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateMethodOfPayment(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateNotificationTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova notifikacija (NotificationType)...");
            // The file must have a NotificationTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("NotificationTypes").Descendants("NotificationType");
                IEnumerable<NotificationType> updateList = universalList.Select(i => new NotificationType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateNotificationType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdatePackageCodes(string filename)
        {
            SendStatusMessage("Ažuriranje vrsta pakovanja (PackageCode)...");
            // The file must have a PackageCodes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("PackageCodes").Descendants("PackageCode");
                IEnumerable<PackageCode> updateList = universalList.Select(i => new PackageCode() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdatePackageCode(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdatePrevDocTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova prethodnih dokumenata (PrevDocType)...");
            // The file must have a PrevDocTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("PrevDocTypes").Descendants("PrevDocType");
                IEnumerable<PrevDocType> updateList = universalList.Select(i => new PrevDocType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdatePrevDocType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateQualifierOfTheIdentifications(string filename)
        {
            SendStatusMessage("Ažuriranje kvalifikatora identifikacije (QualifierOfTheIdentification)...");
            // The file must have a QualifierOfTheIdentifications root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("QualifierOfTheIdentifications").Descendants("QualifierOfTheIdentification");
                IEnumerable<QualifierOfTheIdentification> updateList = universalList.Select(i => new QualifierOfTheIdentification() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateQualifierOfTheIdentification(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateRepTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova predstavnika (RepType)...");
            // The file must have a RepTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("RepTypes").Descendants("RepType");
                IEnumerable<RepType> updateList = universalList.Select(i => new RepType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateRepType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateSCIndicators(string filename)
        {
            SendStatusMessage("Ažuriranje indikatora bezbednosti (SCIndicator)...");
            // The file must have an SCIndicators root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("SCIndicators").Descendants("SCIndicator");
                IEnumerable<SCIndicator> updateList = universalList.Select(i => new SCIndicator() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateSCIndicator(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateSpecMnts(string filename)
        {
            SendStatusMessage("Ažuriranje specijalnih mera (SpecMnt)...");
            // The file must have a SpecMnts root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("SpecMnts").Descendants("SpecMnt");
                IEnumerable<SpecMnt> updateList = universalList.Select(i => new SpecMnt() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateSpecMnt(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateTrafficTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova transporta (TrafficType)...");
            // The file must have a TrafficTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("TrafficTypes").Descendants("TrafficType");
                IEnumerable<TrafficType> updateList = universalList.Select(i => new TrafficType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateTrafficType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateTransportDocTypes(string filename)
        {
            SendStatusMessage("Ažuriranje tipova transportnih dokumenata (TransportDocType)...");
            // The file must have a TransportDocTypes root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("TransportDocTypes").Descendants("TransportDocType");
                IEnumerable<TransportDocType> updateList = universalList.Select(i => new TransportDocType() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateTransportDocType(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateUNDGs(string filename)
        {
            SendStatusMessage("Ažuriranje UNDG (UNDG)...");
            // The file must have a UNDGs root holding UNDG items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("UNDGs").Descendants("UNDG");
                IEnumerable<UNDG> updateList = universalList.Select(i => new UNDG() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateUNDG(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateUnLocodes(string filename)
        {
            SendStatusMessage("Ažuriranje UN Locode (UnLocode)...");
            // The file must have an UnLocodes root holding UnLocode items.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("UnLocodes").Descendants("UnLocode");
                IEnumerable<UnLocode> updateList = universalList.Select(i => new UnLocode() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateUnLocode(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateWasteMaterials(string filename)
        {
            SendStatusMessage("Ažuriranje vrsta otpada (WasteMaterial)...");
            // The file must have a WasteMaterials root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("WasteMaterials").Descendants("WasteMaterial");
                IEnumerable<WasteMaterial> updateList = universalList.Select(i => new WasteMaterial() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                repo.UpdateWasteMaterial(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        private void UpdateAuthorisationTypeDestinations(string filename)
        {
            SendStatusMessage("Ažuriranje tipova odobrenja za odredište (AuthorisationTypeDestination)...");
            // The file must have an AuthorisationTypeDestinations root.
            XDocument universalListXML = XDocument.Load("codelists//" + filename);

            using (UpdateRepository repo = new UpdateRepository(_connString))
            {
                IEnumerable<XElement> universalList = universalListXML.Element("AuthorisationTypeDestinations").Descendants("AuthorisationTypeDestination");
                IEnumerable<AuthorisationTypeDestination> updateList = universalList.Select(i => new AuthorisationTypeDestination() { Code = i.Element("Code").Value.ToString(), Descr = i.Element("Descr").Value.ToString() });
                // The same progress delegate goes to every repository call in this region.
                repo.UpdateAuthorisationTypeDestination(updateList.ToList(), ProgressIndicatorRaise);
            }

            SendStatusMessage("- OK -\r");
        }

        #endregion


        #region Raisers

        // Signalizira prekid ažuriranja
        private void Abort(string message)
        {
            // When no listener is assigned, an aborted run produces no message at all, since
            // StartUpdate also skips ReportStart and ReportEnd on that path.
            if (AbortUpdate != null)
            {
                AbortUpdate(message);
            }
        }
        
        // Signalizira početak ažuriranja
        private void ReportStart()
        {
            // Marks the start of the run, before the first ItemStart. It is sent even when the
            // manifest failed to load.
            if (ProgressMessageRaise != null)
            {
                ProgressMessageRaise("Početak ažuriranja...", StatusMessageType.UpdateStart);
            }
        }

        // Signalizira završetak ažuriranja
        private void ReportEnd()
        {
            // The empty initial value is always replaced by one of the two branches below.
            string endMessage = "";
            // Zero means no LogError call in this run. One error and fifty errors produce the same
            // with-errors message.
            if(_errorCounter == 0)
            {
                endMessage = "Ažuriranje završeno!";
            }
            else
            {
                endMessage = "Ažuriranje završeno, postoje greške!";
            }

            if (ProgressMessageRaise != null)
            {
                ProgressMessageRaise(endMessage, StatusMessageType.UpdateEnd);
            }
        }

        // Signalizira poruku o izvršavanju akcije
        private void SendStatusMessage(string message)
        {
            if (ProgressMessageRaise != null)
            {
                // Used for per-file and per-script progress lines, and for the code-list
                // announcements and confirmations.
                ProgressMessageRaise(message, StatusMessageType.Message);
            }
        }

        // Signalizira poruku pre obavljanja operacije
        private void SendItemMessage(string message)
        {
            // Paired with SendMessageConfirmation, and used for individual SQL commands in
            // ExecuteScript.
            if (ProgressMessageRaise != null)
            {
                ProgressMessageRaise(message, StatusMessageType.ItemMessage);
            }
        }

        // Signalizira poruku nakon obavljanja operacije
        private void SendMessageConfirmation(string message)
        {
            if (ProgressMessageRaise != null)
            {
                // Follows an ItemMessage only when the command ran without an exception.
                ProgressMessageRaise(message, StatusMessageType.MessageConfirm);
            }
        }

        // Označava početak ažuriranja segmenta
        private void SendSegmentStartMessage(string message)
        {
            if (ProgressMessageRaise != null)
            {
                // Segments mark the steps inside a group: app, modules, XSLT, database and code
                // lists.
                ProgressMessageRaise(message, StatusMessageType.SegmentStart);
            }
        }

        // Označava kraj ažuriranja segmenta
        private void SendSegmentEndMessage(string message)
        {
            if (ProgressMessageRaise != null)
            {
                // A step that fails partway through sends an Error instead of this message.
                ProgressMessageRaise(message, StatusMessageType.SegmentEnd);
            }
        }

        // Označava početak rada
        private void SendItemStartMessage(string message)
        {
            if (ProgressMessageRaise != null)
            {
                // Groups are APP, DATABASE and CODELISTS. Each one wraps one or more segments.
                ProgressMessageRaise(message, StatusMessageType.ItemStart);
            }
        }

        // Označava kraj rada
        private void SendItemEndMessage(string message)
        {
            // Sent even when the steps inside the group failed, because those steps catch their
            // own errors.
            if (ProgressMessageRaise != null)
            {
                ProgressMessageRaise(message, StatusMessageType.ItemEnd);
            }
        }

        // Signalizira grešku u obavljanju nekog posla
        private void LogError(string errorMessage)
        {
            // The count is raised before the null check, so errors still turn ReportEnd's message
            // into the with-errors form when nobody is listening.
            _errorCounter++;
            if (ProgressMessageRaise != null)
            {
                ProgressMessageRaise(errorMessage, StatusMessageType.Error);
            }
        }

        // Ažurira progres bar
        private void UpdateProgressIndicator(int maxvalue, int value)
        {
            // The code-list handlers do not pass through this null check; they hand the raw field
            // to the repository.
            if (ProgressIndicatorRaise != null)
            {
                ProgressIndicatorRaise(maxvalue, value);
            }
        }
        #endregion
    }
}
