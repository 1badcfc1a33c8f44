/*
 * Shows the error entries of a stored message that belongs to a request or a query. Each public
 * loader queues its work on the UI dispatcher at Background priority and returns at once. The
 * lookup, any warning box and the new ErrorList therefore all come later on the UI thread. Each
 * message found is parsed from XML into translated NCTSErrorItem objects. These replace ErrorList
 * as a whole, and its setter notifies the bound view.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using Velvator.Data;
using Velvator.Model;
using Velvator.Shared;
using Velvator.ReferenceData;
using System.Xml.Linq;

namespace Velvator.ViewModels
{
    public class GMSErrorsVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData
    {
        #region Attributes

        private string _viewTitle = "";

        private ObservableCollection<NCTSErrorItem> _errorList;
       

        #endregion

        #region Initialize
        
        public GMSErrorsVM()
        {

        }
        #endregion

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

        public ObservableCollection<NCTSErrorItem> ErrorList
        {
            get {return _errorList;}
            set{_errorList = value;RaisePropertyChanged("ErrorList");}
        }

       
        #endregion

        #region Methods
        public void LoadErrors(string requestid)
        {
            // The repository query runs inside this callback, so it runs on the UI thread too and
            // holds that thread until it returns. The repository is disposed once the callback
            // ends.
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                               {
                                                   using (var db = new NCTSMessageRepository())
                                                   {
                                                       NCTSMessage message = db.GetMessageForACRequest(requestid, "ND906A", "RECEIVE");
                                                       // When no message is found, only a warning is shown
                                                       // and ErrorList keeps whatever the previous load put
                                                       // there.
                                                       if (message == null)
                                                       {
                                                           MessageBox.Show("Za zahtev ne postoji poruka o greškama!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                                                       }
                                                       else
                                                       {
                                                           KreirajListuGrešaka(message);
                                                       }
                                                   }
                                               }), DispatcherPriority.Background);
        }

        public void LoadErrorsForGQueryRequest(string requestid)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                using (var db = new NCTSMessageRepository())
                {
                    // Same flow as LoadErrors, but the message is looked up by query request. The
                    // only other difference is the warning text.
                    NCTSMessage message = db.GetMessageForGQueryRequest(requestid, "ND906A", "RECEIVE");
                    if (message == null)
                    {
                        MessageBox.Show("Za upit ne postoji poruka o greškama!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        KreirajListuGrešaka(message);
                    }
                }
            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Needs stored MessageData holding well-formed XML. XDocument.Parse throws otherwise, and
        /// the exception leaves this method inside the dispatcher callback.
        /// </summary>
        private void KreirajListuGrešaka(NCTSMessage message)
        {
            if (message.NCTSMessageData == null)
            {
                MessageBox.Show("Ne postoje sačuvani podaci za grešku!", "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            var reader = XDocument.Parse(message.NCTSMessageData.MessageData);
            // A new collection is assigned before the loop, so the view rebinds to it and then
            // sees each Add. A document with no Error elements yields an empty list.
            ErrorList = new ObservableCollection<NCTSErrorItem>();
            // Plain string names carry no XML namespace, so only un-namespaced Error elements at
            // any depth are matched.
            foreach (var error in reader.Descendants("Error"))
            {
                var errorItem = new NCTSErrorItem();
                // A missing child gives an empty string, not null. An Error with only Code and
                // Reason gets Pointer "" and OriginalValue "".
                string code = error.Element("Code") != null ? error.Element("Code").Value : "";
                string pointer = error.Element("Pointer") != null ? error.Element("Pointer").Value : "";
                string reason = error.Element("Reason") != null ? error.Element("Reason").Value : "";
                string orival = error.Element("OriginalValue") != null ? error.Element("OriginalValue").Value : "";
                // Code and Pointer pass through the shared catalog before display, while Reason
                // and OriginalValue are copied as they are.
                errorItem.Code = DocSettingsCatalog.Current.TranslateError(code, "NCTS");
                errorItem.Pointer = DocSettingsCatalog.Current.TranslateMessagePointer(pointer);
                errorItem.Reason = reason;
                errorItem.OriginalValue = orival;
                ErrorList.Add(errorItem);
            }
        }


        public void Dispose()
        { }
        #endregion

        #region Events
        public event EventHandler EndEdit;
        #endregion

        public Guid ViewID { get; set; }
    }
}
