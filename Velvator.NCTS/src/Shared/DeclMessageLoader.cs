/*
 * Loads the NCTS messages of one declaration on a background thread and hands the list to a
 * callback. Load starts the worker. DoWork picks the query by the document type passed to the
 * constructor and stores the result in _messageList. RunWorkerCompleted then passes that field to
 * MessagesLoaded. Set MessagesLoaded before calling Load, because when it is null both the results
 * and any error are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Velvator.Data;
using Velvator.Model;
using Telerik.Windows.Controls;

namespace Velvator.Shared
{
    public class DeclMessageLoader : IDisposable
    {
        private BackgroundWorker _bgWorker;

        private Action<List<NCTSMessage>> _messagesLoaded;
        /// <summary>
        /// Written on the worker thread and read in the completed handler; it keeps its last value
        /// between loads.
        /// </summary>
        private List<NCTSMessage> _messageList;

        private string _messageDocType;

        public DeclMessageLoader(string messageDocType)
        {
            _messageDocType = messageDocType;
            _bgWorker = new BackgroundWorker();
            _bgWorker.DoWork += new DoWorkEventHandler(_bgWorker_DoWork);
            _bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgWorker_RunWorkerCompleted);
        }

        public Action<List<NCTSMessage>> MessagesLoaded
        {
            get { return _messagesLoaded; }
            set { _messagesLoaded = value; }
        }

        private void _bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Type "01" filters on DID and "02" on DAID. Any other type runs no query, so the
            // completed handler passes whatever list the field held before, which is null on the
            // first load.
            if (this._messageDocType == "01")
            {
                LoadMessages(Convert.ToInt32(e.Argument));
            }
            if (this._messageDocType == "02")
            {
                LoadDeclArrivalMessages(Convert.ToInt32(e.Argument));
            }
            
        }

        private void _bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (MessagesLoaded != null)
            {
                // A failed query shows its error and passes null.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                MessagesLoaded(_messageList);
            }
        }

        public void Load(int id)
        {
            // BackgroundWorker throws InvalidOperationException if Load is called again before the
            // previous load has completed.
            _bgWorker.RunWorkerAsync(id);
        }

        private void LoadMessages(int did)
        {
            using (NCTSMessageRepository messageRepository = new NCTSMessageRepository())
            {
                try
                {
                    // Messages whose OperationType is "CONFIRM" are excluded. ToList runs the
                    // query inside the using block, before the repository is disposed.
                    _messageList = messageRepository.All.Where(m => m.DID == did && m.OperationType != "CONFIRM").ToList();
                }
                catch (Exception)
                {
                    // Clearing the field makes the callback receive null. Rethrowing lets the
                    // worker report the exception through e.Error.
                    _messageList = null;
                    throw;
                }
            }
        }

        private void LoadDeclArrivalMessages(int daid)
        {
            using (NCTSMessageRepository messageRepository = new NCTSMessageRepository())
            {
                try
                {
                    _messageList = messageRepository.All.Where(m => m.DAID == daid && m.OperationType != "CONFIRM").ToList();
                }
                catch (Exception)
                {
                    _messageList = null;
                    throw;
                }
            }
        }

        public void Dispose()
        {
            _bgWorker.Dispose();
        }
    }
}
