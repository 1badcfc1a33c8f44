/*
 * A WPF window that runs an update and shows its progress. The constructor builds an UpdateInit
 * from the two checkboxes and wires three callbacks: messages, progress and abort. After load,
 * Initialize runs on the dispatcher, and success enables Start. Start makes sure the VelvatorNCTS5
 * process is not running, then calls StartUpdateAsync. Incoming messages write to the report box,
 * the status line and per-item images. While Cancel is disabled, between UpdateStarted and
 * UpdateEnded, the window refuses to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Velvator.Update;
namespace Velvator.Update
{
    /// <summary>
    /// Interaction logic for UpdateView.xaml
    /// </summary>
    public partial class UpdateView : Window
    {
        public UpdateView()
        {
            InitializeComponent();
            gridWorkInfo.Visibility = System.Windows.Visibility.Hidden;
            startPanel.Visibility = System.Windows.Visibility.Hidden;

            // The initializer takes the checkbox states at construction; later toggles reach it
            // through SetDBCheck and SetCodeListCheck.
            _updateInitializer = new UpdateInit(chkBaza.IsChecked.GetValueOrDefault(),chkSifarnici.IsChecked.GetValueOrDefault());
            _updateInitializer.UpdateReportMessage = this.UpdateMessageReceved;
            _updateInitializer.UpdateProgressIndicator = this.StatusIndicatorEventReceived;
            _updateInitializer.Abort = this.UpdateAborted;
            // Start stays disabled until Initialize succeeds in Window_Loaded.
            cmdStart.IsEnabled = false;
            // Captured on the constructing thread, which is the thread that owns the window.
            _dispatcher = Dispatcher.CurrentDispatcher; 
        }

        private UpdateInit _updateInitializer;
       private Dispatcher _dispatcher;
       
        

        /// <summary>
        /// MessageConfirm is logged exactly like Message. Indicator and Abort have no case here, so
        /// messages of those types are ignored; progress and abort come through their own callbacks
        /// instead.
        /// </summary>
        private void UpdateMessageReceved(string message, StatusMessageType messageType)
        {
            switch (messageType)
            {
                case StatusMessageType.UpdateStart:
                    this.UpdateStarted(message);
                    break;

                case StatusMessageType.UpdateEnd:
                    this.UpdateEnded(message);
                    break;

                case StatusMessageType.SegmentStart:
                    this.SetSegmentStartMessage(message);
                    break;

                case StatusMessageType.SegmentEnd:
                    this.SetSegmentEndMessage(message);
                    break;

                case StatusMessageType.Message:
                    this.LogProgressMessage(message);
                    break;

                case StatusMessageType.ItemMessage:
                    this.LogItemProgressMessage(message);
                    break;

                case StatusMessageType.MessageConfirm:
                    this.LogProgressMessage(message);
                    break;

                case StatusMessageType.Error:
                    this.LogErrorMessage(message);
                    break;
                case StatusMessageType.ItemStart:
                    this.ItemStarted(message);
                    break;
                case StatusMessageType.ItemEnd:
                    this.ItemEnded(message);
                    break;
            }
        }

        /// <summary>
        /// A positive count sets the range and the position, so (10, 3) gives maximum 10 and value
        /// 3. The pair (0, 0) resets both to zero. Any other input, such as (-1, 5) or (0, 4),
        /// changes only the value and keeps the previous maximum.
        /// </summary>
        private void StatusIndicatorEventReceived(int indicatorCount,int indicatorValue)
        {
            if (indicatorCount > 0)
            {
                progressBar.Maximum = indicatorCount;
                progressBar.Value = indicatorValue;
            }
            else if (indicatorCount == 0 & indicatorValue == 0)
            {
                progressBar.Maximum = indicatorCount;
                progressBar.Value = indicatorValue;
            }
            else
                progressBar.Value = indicatorValue;
        }

        /// <summary>
        /// Shows the reason owned by this window, then shuts down the whole application rather than
        /// only this window.
        /// </summary>
        private void UpdateAborted(string message)
        {
            MessageBox.Show(this, message,
                      "Prekid ažuriranja!",MessageBoxButton.OK,MessageBoxImage.Warning);
         
            Application.Current.Shutdown();
        }


        /// <summary>
        /// Returns true when the update must not start. If no process is found it returns false.
        /// Yes kills the first matching process and returns false. No shows a notice and returns
        /// true. Cancel, or closing the dialog, returns true without a notice.
        /// </summary>
        private bool CheckAppRunning()
        {
            var appProcess = System.Diagnostics.Process.GetProcessesByName("VelvatorNCTS5").FirstOrDefault();
            bool abort = false;   
            if (appProcess != null)
            {
                abort = true;
                var result = MessageBox.Show(this, "Program Velvator NCTS - P5 mora biti zatvoren da bi ažuriranje bilo moguće.\r\nDa li želite da zatvorite program?",
                     "Potvrdi",MessageBoxButton.YesNoCancel,MessageBoxImage.Question);
                switch (result)
                {
                    case MessageBoxResult.No:

                        MessageBox.Show("Ažuriranje nije moguće!");
                        abort = true;
                        break;

                    case MessageBoxResult.Yes:

                        // Looked up again because the process may have exited while the dialog was
                        // open; the null check covers that case.
                        var runningProcess = System.Diagnostics.Process.GetProcessesByName("VelvatorNCTS5").FirstOrDefault();
                        if (runningProcess != null)
                            runningProcess.Kill();
                        abort = false;
                        break;
                }
            }
            
            return abort;
        }


        /// <summary>
        /// Disabling Cancel also makes Window_Closing refuse to close the window until UpdateEnded
        /// enables it again.
        /// </summary>
        private void UpdateStarted(string message)
        {
            this.txtReport.Focus();
            this.SetSegmentStartMessage(message);
            startPanel.Visibility = System.Windows.Visibility.Hidden;
            gridWorkInfo.Visibility = System.Windows.Visibility.Visible;
            cmdStart.IsEnabled = false;
            cmdCancel.IsEnabled = false;
        }

        /// <summary>
        /// Only Cancel is enabled again; Start stays disabled, so the same window cannot begin a
        /// second run.
        /// </summary>
        private void UpdateEnded(string message)
        {
            this.SetSegmentEndMessage(message);
            cmdCancel.IsEnabled = true;
        }

        /// <summary>
        /// For "X" the status line shows "X..." and the report gets "X...\n\r" through
        /// LogProgressMessage.
        /// </summary>
        private void SetSegmentStartMessage(string message)
        {
            this.txtStatusMessage.Text = message + "...";
            this.LogProgressMessage(message + "...\n");
        }

        /// <summary>
        /// For "X" the status line is cleared and the report gets "\rX!\n\r".
        /// </summary>
        private void SetSegmentEndMessage(string message)
        {
            this.txtStatusMessage.Text = "";
            this.LogProgressMessage("\r" + message + "!\n");
        }

        /// <summary>
        /// Adds a trailing "\r", unlike item messages, which are appended bare so that several can
        /// run together on one line.
        /// </summary>
        private void LogProgressMessage(string message)
        {
            this.LogItemProgressMessage(message + "\r");
            this.ScrolToEndOfReport();
        }

        private void LogItemProgressMessage(string message)
        {
            this.txtReport.AppendText(message);
            this.ScrolToEndOfReport();
        }

        /// <summary>
        /// Writes the same text to the report as a Message would; no separate error styling is
        /// applied.
        /// </summary>
        private void LogErrorMessage(string message)
        {
            this.txtReport.AppendText(message + "\r");
            this.ScrolToEndOfReport();
        }

        /// <summary>
        /// Item IDs "APP", "DATABASE" and "CODELISTS" select one of three status images; any other
        /// ID is ignored. The arrow image is loaded from its pack URI on each call.
        /// </summary>
        private void ItemStarted(string itemID)
        {
            var imgSrcConverter = new System.Windows.Media.ImageSourceConverter();
            var leftarrowImg = @"pack://application:,,,/Velvator.Update;component/Images/leftarrow16.png";
            var leftarrow = imgSrcConverter.ConvertFromString(leftarrowImg) as System.Windows.Media.ImageSource;

            switch (itemID)
            {
                case "APP":
                    imgFilesStatus.Source = leftarrow;
                    break;
                case "DATABASE":
                    imgDBStatus.Source = leftarrow;
                    break;
                case "CODELISTS":
                    imgCodelistStatus.Source = leftarrow;
                    break;
            }
        }

        /// <summary>
        /// Mirrors ItemStarted, swapping the same image for the check mark.
        /// </summary>
        private void ItemEnded(string itemID)
        {
            var imgSrcConverter = new System.Windows.Media.ImageSourceConverter();
            var checkImg = @"pack://application:,,,/Velvator.Update;component/Images/check2.16.png";
            var check = imgSrcConverter.ConvertFromString(checkImg) as System.Windows.Media.ImageSource;

            switch (itemID)
            {
                case "APP":
                    imgFilesStatus.Source = check;
                    break;
                case "DATABASE":
                    imgDBStatus.Source = check;
                    break;
                case "CODELISTS":
                    imgCodelistStatus.Source = check;
                    break;
            }
        }



        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            // BeginInvoke queues Initialize to run after this handler returns, so the window is
            // already showing while it works.
            this._dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {


                        if (this._updateInitializer.Initialize(this))
                        {
                            cmdStart.IsEnabled = true;
                            cmdCancel.IsEnabled = true;
                            initPanel.Visibility = System.Windows.Visibility.Hidden;
                            startPanel.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                            cmdStart.IsEnabled = false;
                    }
                    catch(System.Exception ex)
                    {
                        // After an exception, Start stays disabled from the constructor and the
                        // initial panel stays visible.
                        MessageBox.Show(ex.Message,"Upozorenje",MessageBoxButton.OK,MessageBoxImage.Warning);
                    }

                }));
        }

        private void cmdStart_Click(object sender, RoutedEventArgs e)
        {
            // The update starts only if no running instance blocks it or the user agreed to end
            // it.
            if (!this.CheckAppRunning())
            {

                if(this._updateInitializer != null)
                    this._updateInitializer.StartUpdateAsync();
            }
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel's enabled state doubles as the close guard during a run.
            if (!this.cmdCancel.IsEnabled)
                e.Cancel = true;
        }

        /// <summary>
        /// Moves the caret to the end and focuses the box before scrolling, so the view follows
        /// newly appended text.
        /// </summary>
        private void ScrolToEndOfReport()
        {
            this.txtReport.CaretPosition = this.txtReport.Document.ContentEnd;
            this.txtReport.Focus();
            this.txtReport.ScrollToEnd();
        }
     
        private void txtReport_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Check and uncheck both call the same setter, which reads the current state;
        /// GetValueOrDefault turns an indeterminate state into false.
        /// </summary>
        private void chkBaza_Checked(object sender, RoutedEventArgs e)
        {

           this.SetDBCheck();
        }

        private void chkSifarnici_Checked(object sender, RoutedEventArgs e)
        {

            this.SetCodeListCheck();
        }

        private void chkBaza_Unchecked(object sender, RoutedEventArgs e)
        {
            this.SetDBCheck();
        }

        private void chkSifarnici_Unchecked(object sender, RoutedEventArgs e)
        {

            this.SetCodeListCheck();
        }

        private void SetDBCheck()
        {
            // Checked handlers can run during InitializeComponent, before the constructor assigns
            // _updateInitializer, so a null initializer is skipped.
            if(this._updateInitializer != null)
            {
                this._updateInitializer.UpdateDB = chkBaza.IsChecked.GetValueOrDefault();
            }
        }

        private void SetCodeListCheck()
        {
            // Same guard as SetDBCheck, for events raised before the initializer exists.
            if (this._updateInitializer != null)
            {
                this._updateInitializer.UpdateCodeLists = chkSifarnici.IsChecked.GetValueOrDefault();
            }
        }
    }
}
