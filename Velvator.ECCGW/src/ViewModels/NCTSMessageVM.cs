/*
 * View model for a dialog that shows one stored NCTS message as indented XML. It takes the event
 * aggregator and UI view service from the service locator, sets a fixed title and exposes Message
 * for binding. A caller fills Message through LoadMessage with a message ID, which reads the
 * record from NCTSMessageRepository and reformats its XML.
 */
using System;
using System.Text;
using GalaSoft.MvvmLight;
using Velvator.Shared;
using System.ServiceModel;
using GalaSoft.MvvmLight.Command;
using CommonServiceLocator;
using System.Threading;
using GalaSoft.MvvmLight.Threading;
using Velvator.ECCGW;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using Velvator.Model;
using Velvator.Data;

namespace Velvator.ViewModels
{
    public class NCTSMessageVM : WorkspaceViewModel, IViewIdData
    {
        readonly IEventAggregator _eventAggregator;
        readonly IUIViewService _uiService;
        
        #region Constructor

        /// <summary>
        /// Konsturktor.
        /// </summary>
        public NCTSMessageVM()
        {
            InitializeCommands();
 
            // These lookups run after InitializeCommands, and the service locator must be
            // configured before this view model is built.
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
            SubscribeEventAggregator();
            ViewTitle = "XML razmenjene NCTS poruke";
        }
        #endregion
        
        /// <summary>
        /// Load ECC akcije
        /// </summary>
        public RelayCommand ViewLoadedCommand{get;set;}
        private void InitializeCommands()
        {
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void SubscribeEventAggregator()
        {
        }
        #region Item View Members

        private string _viewTitle;

        /// <summary>
        /// View ID of the view that shows this VM - mora biti 
        /// </summary>
        public Guid ViewID { get; set; }

        /// <summary>
        /// Naslov koji se prikazuje u View se bindu
        /// </summary>
        public string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }
        #endregion
  
        private string _Message;

        /// <summary>
        /// Formatirani XML poruke
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; RaisePropertyChanged("Message"); }
        }

        /// <summary>
        /// Sets Message to the stored XML, reindented, or to an empty string when the repository
        /// returns no record for the ID. The repository is disposed when the method returns,
        /// whichever branch runs.
        /// </summary>
        public void LoadMessage(int messageID)
        {
            using (NCTSMessageRepository repository = new NCTSMessageRepository())
            {

                NCTSMessageData msgData = repository.GetMessageData(messageID);
                if (msgData != null)
                {
                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // stored message refers to.
                    xDoc.XmlResolver = null;
                    // Malformed XML throws XmlException here, and Message keeps its previous
                    // value.
                    xDoc.LoadXml(msgData.MessageData);

                    StringBuilder sb = new StringBuilder();
                    System.IO.TextWriter tr = new System.IO.StringWriter(sb);
                    System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(tr);
                    // Indented formatting writes each child element on its own line, indented
                    // under its parent.
                    xw.Formatting = System.Xml.Formatting.Indented;
                    xDoc.Save(xw);
                    // Closing flushes the writer into sb. Reading sb before this could miss
                    // buffered output.
                    xw.Close();

                    Message = sb.ToString();
                }
                else
                {
                    Message = "";
                }
            }
        }

        void ViewLoaded()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new ThreadStart(() => {
            }),
                System.Windows.Threading.DispatcherPriority.Loaded);
        }


    }
}
