/*
 * Edits the description and position mark of one declaration, chosen by DID, in a dialog. Save
 * checks Description against its DataAnnotations attributes, writes both values to the declaration
 * loaded from DeclarationRepository, passes the new description to SaveCallbackAction, and then
 * closes the dialog by ViewID. Cancel only closes the dialog. Validation results are stored in a
 * dictionary keyed by property name and exposed through IDataErrorInfo, so bound fields can show
 * the messages. ShowCodeList opens a code-list picker and uses reflection to write the chosen code
 * into a property of this view model.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using Velvator.Shared;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velvator.Data;
using CommonServiceLocator;
using Velvator.Model;
using Velvator.MasterData;
using System.ComponentModel;

#endregion

namespace Velvator.ViewModels
{
    public class DeclDescriptionVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
    {
        private readonly IUIViewService _uiService;

        private string _viewTitle = "";
        private string _lrn;
        private string _mrn;
        private string _description;
        private string _position;
        public event EventHandler EndEdit;


        public DeclDescriptionVM(int did)
        {
            InitializeCommands();
            DID = did;
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();

        }

        public RelayCommand SaveCommand { get; set; }
        public RelayCommand CancelCommand { get; set; }
        public RelayCommand<string> ShowCodeListCommand { get; set; }
        public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }

        /// <summary>
        /// Called with the new Description only after the repository save succeeds, and before the
        /// dialog is closed.
        /// </summary>
        public Action<string> SaveCallbackAction
        {
            get;
            set;
        }


        #region Properties

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        public int DID { get; set; }

        public string LRN
        {
            get { return _lrn; }
            set
            {
                _lrn = value;
                RaisePropertyChanged("LRN");
            }
        }

        public string MRN
        {
            get { return _mrn; }
            set
            {
                _mrn = value;
                RaisePropertyChanged("MRN");
            }
        }
      
        /// <summary>
        /// With AllowEmptyStrings false, null, empty and whitespace-only values all fail, so Save
        /// stops on any of them.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Opis je obavezan!")]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }

        public string Position
        {
            get { return _position; }
            set
            {
                _position = value;
                RaisePropertyChanged("Position");
            }
        }


        #endregion

        
        private void InitializeCommands()
        {
            SaveCommand = new RelayCommand(Save);
            CancelCommand = new RelayCommand(Cancel);
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
        }

        private void Save()
        {
            try
            {
                // If validation fails, Save returns with the dialog still open, and the bound
                // fields show the stored messages.
                if(!ValidateData())
                    return;
                
                using (var dr = new DeclarationRepository())
                {
                    // Both fields are written to one loaded entity and committed in a single Save
                    // call. Any exception, including one from the callback or from closing the
                    // dialog, is shown in a message box and leaves the dialog open.
                    var decl = dr.GetDeclarationFull(DID);
                    decl.Descr = Description;
                    decl.PositionMark = Position;
                    dr.Save(true);
                    
                    if (SaveCallbackAction != null)
                        SaveCallbackAction(Description);
                    
                    _uiService.CloseDialogView(ViewID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }


        private void ShowCodeList(string codelistKey)
        {
            try
            {
                // The key has the form "field#codelist". For example, "Position#X" gives fieldID
                // "Position" and codelist "X". With no '#', codelist is empty. A null key throws,
                // and the catch below reports it.
                var splitInfo = codelistKey.Split('#');
                var fieldID = splitInfo.Count() > 0 ? splitInfo[0] : "";
                var codelist = splitInfo.Count() > 1 ? splitInfo[1] : "";

                var cvm = new CodeListSelectionVM();
                cvm.SetupCodeList(codelist);
                // The description argument is ignored and only the code is stored. If the name
                // matches no public property, the selection is silently dropped.
                cvm.CodeSelected = delegate(string code, string desc)
                {
                    PropertyInfo prop = GetPropertyByName(ParsePropertyName(fieldID));
                    if (prop != null)
                        prop.SetValue(this, code, null);
                };

                _uiService.ShowDialogView<CodeListSelectionVM>("CodeListView",
                    cvm, ViewPosition.MiddleCenterOnActiveWorkspace, ViewLayout.ModalDialogEditView, ViewID, 0, 0);
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

       
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Return:
                    break;
            }
        }

        /// <summary>
        /// Returns the text before the first '#', or the whole string when there is none. For
        /// example, "Description#A" gives "Description".
        /// </summary>
        private string ParsePropertyName(string fieldID)
        {
            if (!fieldID.Contains("#"))
                return fieldID;
            else 
                return fieldID.Substring(0, fieldID.IndexOf("#"));
        }

        private PropertyInfo GetPropertyByName(string propName)
        {
            Type t = this.GetType();
            return t.GetProperty(propName);

        }

        private bool ValidateData()
        {
            ValidateProperty(Description, "Description");

            // An empty property name tells WPF bindings that every property changed, so they query
            // the indexer again and show or clear error messages.
            RaisePropertyChanged("");

            return _validationErrors.Count == 0;
        }

        private void ValidateProperty(object value, string propertyName)
        {
            // The old entry is removed first so that a valid value clears stale messages and the
            // Add below never hits a duplicate key.
            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> results = new List<ValidationResult>();
            var context = new ValidationContext(this, null, null) { MemberName = propertyName };

            if (!Validator.TryValidateProperty(value, context, results))
            {
                _validationErrors.Add(propertyName, new List<string>());
                foreach (var result in results)
                {
                    _validationErrors[propertyName].Add(result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Filled only by ValidateProperty and read by the indexer. A property with no entry counts
        /// as valid.
        /// </summary>
        readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

        private void Cancel()
        {
            _uiService.CloseDialogView(ViewID);
        }

        public void Dispose()
        {
        }

        #region IViewIdData Members

        public Guid ViewID
        {
            get; set;
        }

        #endregion



        /// <summary>
        /// Object-level errors are not reported. All messages come per property through the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // Unknown or empty names return null, which WPF treats as no error.
                if (string.IsNullOrEmpty(propertyName) ||
                    !_validationErrors.ContainsKey(propertyName))
                    return null;

                return ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        private string ExtractErrorMessages(ICollection<string> messages)
        {
            string result = "";

            foreach (string s in messages)
            {
                result += s + "\r\n";
            }

            // Messages are joined with CRLF. TrimEnd removes every trailing CR or LF character, so
            // ["A","B"] becomes "A\r\nB".
            return result.TrimEnd("\r\n".ToCharArray());
        }
    }
}
