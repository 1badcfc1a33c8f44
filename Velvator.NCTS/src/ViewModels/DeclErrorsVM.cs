/*
 * Shows the error list of a received ND906A message. LoadErrors or LoadErrorsForArrivalNotice
 * fetches the message for a declaration or an arrival notice, ShowErrors checks it, and the static
 * ReadErrors turns its XML into NCTSErrorItem rows. The code and pointer texts are translated
 * through DocSettingsCatalog. Each load replaces ErrorList as a whole.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Linq;
using Velvator.Data;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;

namespace Velvator.ViewModels
{
    /// <summary>
    /// The errors of the ND906A message received for a declaration or an arrival notice.
    /// </summary>
    public class DeclErrorsVM : WorkspaceViewModel, IViewIdData
    {
        private string _viewTitle = "";
        /// <summary>
        /// Starts as an empty collection, so the bound list has something to show before any load.
        /// </summary>
        private ObservableCollection<NCTSErrorItem> _errorList = new ObservableCollection<NCTSErrorItem>();

        public Guid ViewID { get; set; }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        public ObservableCollection<NCTSErrorItem> ErrorList
        {
            get { return _errorList; }
            set { _errorList = value; RaisePropertyChanged("ErrorList"); }
        }

        public void LoadErrors(int did)
        {
            using (var db = new NCTSMessageRepository())
            {
                ShowErrors(db.GetMessageForDeclaration(did, "ND906A", "RECEIVE"));
            }
        }

        public void LoadErrorsForArrivalNotice(int daid)
        {
            using (var db = new NCTSMessageRepository())
            {
                ShowErrors(db.GetMessageForDeclarationArrival(daid, "ND906A", "RECEIVE"));
            }
        }

        private void ShowErrors(NCTSMessage message)
        {
            // Without a message or its data, a warning appears and ErrorList keeps whatever it
            // held before.
            if (message == null || message.NCTSMessageData == null)
            {
                MessageBox.Show("Ne postoji poruka o greškama!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            ErrorList = ReadErrors(message.NCTSMessageData.MessageData);
        }

        /// <summary>
        /// Every Error element of the message, its code and pointer translated.
        /// </summary>
        public static ObservableCollection<NCTSErrorItem> ReadErrors(string messageData)
        {
            var errors = new ObservableCollection<NCTSErrorItem>();
            // Descendants("Error") matches only elements named Error with no XML namespace, at any
            // depth. Malformed XML makes Parse throw, and nothing here catches it.
            foreach (XElement error in XDocument.Parse(messageData).Descendants("Error"))
            {
                // A missing child element casts to a null string, which is replaced by an empty
                // one: an Error holding only a Code gets empty Reason and OriginalValue, and its
                // Pointer is translated from an empty string.
                errors.Add(new NCTSErrorItem
                {
                    Code = DocSettingsCatalog.Current.TranslateError((string)error.Element("Code") ?? "", "NCTS"),
                    Pointer = DocSettingsCatalog.Current.TranslateMessagePointer((string)error.Element("Pointer") ?? ""),
                    Reason = (string)error.Element("Reason") ?? "",
                    OriginalValue = (string)error.Element("OriginalValue") ?? ""
                });
            }
            return errors;
        }
    }
}
