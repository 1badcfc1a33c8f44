// Stand-in for the report viewer WinForms control. It shows which report and data sources it
// was given instead of the rendered report: no report renderer stands behind it. RefreshReport
// raises RenderingComplete (ReportError when no report definition is set or the subreport data
// fails), the report counts as one page, and print and export offer nothing.
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum PageCountMode
    {
        Estimate,
        Actual
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public enum ZoomMode
    {
        Percent,
        PageWidth,
        FullPage
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class ReportErrorEventArgs : EventArgs
    {
        public ReportErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

    public class PageNavigationEventArgs : CancelEventArgs
    {
        public PageNavigationEventArgs(int newPage)
        {
            NewPage = newPage;
        }

        public int NewPage { get; private set; }
    }

    public delegate void PageNavigationEventHandler(object sender, PageNavigationEventArgs e);

    public class ReportViewer : UserControl
    {
        private readonly Label _label = new Label { Dock = DockStyle.Fill };
        private PrinterSettings _printerSettings;
        private int _currentPage = 1;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ZoomPercent = 100;
            ShowToolBar = true;
            Controls.Add(_label);
        }

        public event RenderingCompleteEventHandler RenderingComplete;

        public event ReportErrorEventHandler ReportError;

        public event PageNavigationEventHandler PageNavigation;

        public LocalReport LocalReport { get; private set; }

        public PageCountMode PageCountMode { get; set; }

        public DisplayMode DisplayMode { get; private set; }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; }

        public bool ShowToolBar { get; set; }

        public PrinterSettings PrinterSettings
        {
            get { return _printerSettings ?? (_printerSettings = new PrinterSettings()); }
            set { _printerSettings = value; }
        }

        /// <summary>The page shown, from 1 to GetTotalPages(); setting it raises PageNavigation.</summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                if (value < 1 || value > GetTotalPages())
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                var args = new PageNavigationEventArgs(value);
                PageNavigation?.Invoke(this, args);
                if (!args.Cancel)
                {
                    _currentPage = value;
                }
            }
        }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        /// <summary>Without a renderer a report has one page.</summary>
        public int GetTotalPages()
        {
            return 1;
        }

        public void RefreshReport()
        {
            _currentPage = 1;
            try
            {
                if (!LocalReport.HasDefinition)
                {
                    throw new InvalidOperationException("Nije zadata definicija izveštaja.");
                }
                // Raises SubreportProcessing once per refresh, with an empty report path, even for
                // a report that has no subreports. The real LocalReport raises it for each
                // subreport it meets, with that subreport's path.
                LocalReport.ProcessSubreport();
            }
            catch (Exception ex)
            {
                // The message is shown whatever a ReportError handler sets in Handled. The real
                // viewer shows it only when no handler marks the error as handled.
                _label.Text = ex.Message;
                ReportError?.Invoke(this, new ReportErrorEventArgs(ex));
                return;
            }
            _label.Text = (LocalReport.DisplayName ?? LocalReport.ReportEmbeddedResource ?? LocalReport.ReportPath)
                + Environment.NewLine + string.Join(", ", LocalReport.DataSources.Select(d => d.Name));
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs());
        }

        /// <summary>Nothing rendered, so nothing to print.</summary>
        public DialogResult PrintDialog()
        {
            return DialogResult.Cancel;
        }

        /// <summary>Nothing rendered, so nothing to export.</summary>
        public DialogResult ExportDialog(RenderingExtension extension)
        {
            return DialogResult.Cancel;
        }
    }
}
