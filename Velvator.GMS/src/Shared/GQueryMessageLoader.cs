/*
 * Fetches on a background thread the NCTS messages linked to one GQ request, skipping "CONFIRM"
 * operations, and reports them through the MessagesLoaded callback. Load hands the ID to a
 * BackgroundWorker. The query result lands in a shared field, and the completion handler later
 * passes that field to the callback. Nothing reaches the caller, not even an error message, unless
 * MessagesLoaded is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Velvator.Data;
using Velvator.Model;


namespace Velvator.Shared
{
    public class GQueryMessageLoader : IDisposable
    {
        private BackgroundWorker _bgWorker;
        /// <summary>
        /// Set on the worker thread, consumed in the completion handler and never reset, so it can
        /// carry over from an earlier call.
        /// </summary>
        private List<NCTSMessage> _messageList;

        public GQueryMessageLoader()
        {
            _bgWorker = new BackgroundWorker();
            _bgWorker.DoWork +=new DoWorkEventHandler(_bgWorker_DoWork);
            _bgWorker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(_bgWorker_RunWorkerCompleted);
        }

        public Action<List<NCTSMessage>> MessagesLoaded { get; set; }

        /// <summary>
        /// Executes off the UI thread. Query exceptions are captured by the worker and surface as
        /// e.Error in the completion handler.
        /// </summary>
        void  _bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadMessages(Convert.ToString(e.Argument));
        }

        private void _bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs even when the query threw, then showing the error and passing the previous
            // list or null.
            if (MessagesLoaded != null)
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                MessagesLoaded(_messageList);
            }
        }

        public void  Load(String requestID)
        {
 	        // Calling this while a load is still running makes BackgroundWorker throw
 	        // InvalidOperationException.
 	        _bgWorker.RunWorkerAsync(requestID);
        }

        private void LoadMessages(String requestID)
        {
            using (NCTSMessageRepository data = new NCTSMessageRepository())
            {
                _messageList = data.All.Where(m => 
                            m.GQRequestID == requestID && 
                            m.OperationType != "CONFIRM").ToList();
            }
        }

        public void Dispose()
        {
            _bgWorker.Dispose();
        }
    }
}
