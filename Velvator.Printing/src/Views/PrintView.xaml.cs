/*
 * Hosts a WinForms ReportViewer for print previews, with its own print, refresh, page, PDF export
 * and zoom controls. When the data context implements IPrintVM, the view hands its Print method to
 * the view model, which calls it with an IPrintData. Print looks up a renderer by report name and
 * renders into the viewer's LocalReport. When a page count is requested, it first renders into an
 * offscreen viewer and passes the counted pages on as a parameter. SetButtons and
 * DisplayNavigation keep the page buttons and the page label in step after each render and page
 * change.
 */
using Velvator.Printing;
using Velvator.Shared;
using System.ComponentModel.Composition;
using Microsoft.Reporting.WinForms;
using System.Windows;
using System;
using System.Drawing.Printing;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Velvator.Views
{
    /// <summary>
    /// Interaction logic for PrintView.xaml
    /// </summary>    
    [Export("PrintView", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    /// <summary>
    /// Dodaje se u Utility View plugin i koristi region Print.
    /// Sluzi za prikaz print pregleda/preview-a u report viewer kontroli.
    /// Treba obezbediti podesavanju Views.PrintViewDataTemplate koja treba mapirati
    /// Velvator.Shared.IPrintData tip na Velvator.Printing.PrintData tip
    /// </summary>
    public partial class PrintView : UserControl
    {
        public PrintView()
        {
            InitializeComponent();

            // These viewer events drive the custom toolbar: Load hides the built-in one,
            // RenderingComplete sets the first zoom and page state, and PageNavigation keeps the
            // buttons and label current.
            this.ReportViewer.Load += new EventHandler(ReportViewer_Load);
            this.ReportViewer.ReportError += new ReportErrorEventHandler(ReportViewer_ReportError);
            this.ReportViewer.RenderingComplete += new RenderingCompleteEventHandler(ReportViewer_RenderingComplete);
            this.ReportViewer.PageNavigation += new PageNavigationEventHandler(ReportViewer_PageNavigation);
            
            // Fills the zoom list without selecting an item, so RenderingComplete can recognise
            // the first render by SelectedItem being null.
            SetupZoomSelection();
        }

        private void ReportViewer_PageNavigation(object sender, PageNavigationEventArgs e)
        {
            //Setovati proper dugmad za novi page
            int i = this.ReportViewer.CurrentPage;
            // The page being navigated to decides which buttons are enabled and what the label
            // shows.
            SetButtons(e.NewPage);
            DisplayNavigation(e.NewPage);
        }

        /// <summary>
        /// Event handler postavlja zoom prilagodjen stranici
        /// </summary>
        private void ReportViewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Only the first render picks a zoom. Index 6 is the seventh option, "width", so the
            // page is fitted to the viewer width, and a zoom the user chooses later is kept on
            // later renders.
            if (ZoomOptions.SelectedItem == null)
            {
                ZoomOptions.SelectedIndex = 6;
            }
            // Each completed render treats the report as showing page 1, for example "1/4" for a
            // four-page report.
            SetButtons(1);
            DisplayNavigation(1);
        }

        private void ReportViewer_ReportError(object sender, ReportErrorEventArgs e)
        {
         
        }

        /// <summary>
        /// Event handler sakriva toolbar report viewer kontrole
        /// </summary>
        private void ReportViewer_Load(object sender, EventArgs e)
        {            
            // The built-in toolbar is hidden because this control supplies its own buttons for the
            // same actions.
            this.ReportViewer.ShowToolBar = false;
        }

        /// <summary>
        /// Metoda prikazuje pregled stampe.
        /// </summary>        
        private void Print(IPrintData printData)
        {
            // The renderer is chosen by printData.ReportName and is given the print data before
            // either branch renders with it.
            BaseReportRenderer renderer = ReportRenderersCatalog.Current.GetRenderer(printData.ReportName);
            renderer.PrintData = printData;

            if (printData.CalculatePageCount)
            {
                // A separate, never-shown viewer counts the pages. PageCountMode.Actual makes
                // GetTotalPages return the real total instead of an estimate, and PrintLayout
                // paginates the way the printed pages will be.
                ReportViewer rv = new ReportViewer();
                rv.PageCountMode = PageCountMode.Actual;
                rv.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);

                // Errors from this offscreen viewer are shown in a message box, since it has no
                // visible surface of its own.
                rv.ReportError += Rv_ReportError;                

                rv.RenderingComplete += (o, e) =>
                {
                    ReportViewer rp = o as ReportViewer;
                    int count = rp.GetTotalPages();

                    // The counted total is added to the same printData the renderer holds before
                    // the visible viewer renders; a three-page report, for example, adds
                    // ("pageCount", "3").
                    printData.Parameters.Add(new KeyValuePair<string, string>("pageCount", count.ToString()));
                    renderer.RenderReport(this.ReportViewer.LocalReport);
                    this.ReportViewer.LocalReport.DisplayName = printData.ReportFileName;
                    this.ReportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                    this.ReportViewer.Refresh();
                };

                // In this branch the visible viewer is rendered only from the callback above, once
                // the offscreen render completes.
                renderer.RenderReport(rv.LocalReport);
                rv.RefreshReport();


            }
            else
            {
                // Without page counting, the visible viewer is rendered directly, with the same
                // display name and print layout as the counting path.
                renderer.RenderReport(this.ReportViewer.LocalReport);

                this.ReportViewer.LocalReport.DisplayName = printData.ReportFileName;
                this.ReportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                this.ReportViewer.Refresh();
            }

            //Kada se pojavi greska A4 se period menja u 3 zagrade pa se svaki put mora postaviti na A4
            this.ReportViewer.PrinterSettings.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);
           
        }

        /// <summary>
        /// Handles errors of the offscreen page-counting viewer only, not those of the visible
        /// viewer.
        /// </summary>
        private void Rv_ReportError(object sender, ReportErrorEventArgs e)
        {
            string error = e.Exception.GetInnerExceptionMessage();
            MessageBox.Show(error, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void DisplayNavigation(int newPage)
        {
            // Shows the current page over the total, so page 2 of 5 reads "2/5".
            this.NavigationLabel.Text = newPage.ToString() + @"/" + this.ReportViewer.GetTotalPages();
        }

        private void SetButtons(int newPage)
        {
            // A one-page report disables both buttons. Otherwise page 1 disables Previous, the
            // last page disables Next, and any middle page enables both; with 5 pages, page 3
            // enables both.
            if (this.ReportViewer.GetTotalPages() == 1)
            {
                ButtonPrevious.IsEnabled = false;
                ButtonNext.IsEnabled = false;
            }
            else
            {
                if (newPage == 1)
                {
                    ButtonPrevious.IsEnabled = false;
                    ButtonNext.IsEnabled = true;
                }
                else if (newPage == this.ReportViewer.GetTotalPages())
                {
                    ButtonPrevious.IsEnabled = true;
                    ButtonNext.IsEnabled = false;
                }
                else
                {
                    ButtonPrevious.IsEnabled = true;
                    ButtonNext.IsEnabled = true;
                }
            }

        }

        private void SetupZoomSelection()
        {
            List<ZoomOption> zoomOptions = new List<ZoomOption>();

            // Option is the key matched in ZoomBox_SelectionChanged, so a new entry needs a
            // matching case there. The list order sets the index used in
            // ReportViewer_RenderingComplete.
            zoomOptions.Add(new ZoomOption() { Text = "25%", Option = "25" });
            zoomOptions.Add(new ZoomOption() { Text = "50%", Option = "50" });
            zoomOptions.Add(new ZoomOption() { Text = "100%", Option = "100" });
            zoomOptions.Add(new ZoomOption() { Text = "150%", Option = "150" });
            zoomOptions.Add(new ZoomOption() { Text = "300%", Option = "300" });
            zoomOptions.Add(new ZoomOption() { Text = "500%", Option = "500" });
            zoomOptions.Add(new ZoomOption() { Text = "Prilagodi širinu", Option = "width" });
            zoomOptions.Add(new ZoomOption() { Text = "Cela strana", Option = "full" });
            this.ZoomOptions.ItemsSource = zoomOptions;
        }

        /// <summary>
        /// Event handler za promenu data context-a. Ukoliko je novi tip IPrintVM
        /// postavlja delegat Print            
        /// </summary>
        private void UserControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Assigning the delegate lets the view model start a preview without holding a
            // reference to this view.
            if (e.NewValue is IPrintVM)
                (e.NewValue as IPrintVM).Print = Print;
        }

        private void RadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the viewer's own print dialog for the currently rendered report.
            this.ReportViewer.PrintDialog();
        }

        private void RefreshButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Re-renders the current LocalReport, and its RenderingComplete then resets the
            // buttons and label to page 1.
            this.ReportViewer.RefreshReport();
        }

        private void PrevButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The page stays in range because SetButtons disables Previous on page 1.
            this.ReportViewer.CurrentPage = this.ReportViewer.CurrentPage - 1;
            SetButtons(this.ReportViewer.CurrentPage);
            DisplayNavigation(this.ReportViewer.CurrentPage);


        }

        private void NextButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The page stays in range because SetButtons disables Next on the last page.
            this.ReportViewer.CurrentPage = this.ReportViewer.CurrentPage + 1;
            SetButtons(this.ReportViewer.CurrentPage);
            DisplayNavigation(this.ReportViewer.CurrentPage);

        }

        private void PDFButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Picks the PDF rendering extension from those the LocalReport lists, so the export
            // dialog opens set to PDF.
            RenderingExtension[] extensions = this.ReportViewer.LocalReport.ListRenderingExtensions();

            this.ReportViewer.ExportDialog(extensions.FirstOrDefault(ext => ext.Name == "PDF"));
        }

        /// <summary>
        /// Event handler postavlja na kontrolu zoom definisan u ZoomOptions
        /// </summary>
        private void ZoomBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ZoomOption opt = ZoomOptions.SelectedItem as ZoomOption;
            if (opt != null)
            {
                // Percent options set ZoomMode.Percent before ZoomPercent, "width" and "full" use
                // the viewer's fit modes, and an unknown Option changes nothing.
                switch (opt.Option)
                {
                    case "25":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 25;
                            break;
                        }
                    case "50":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 50;
                            break;
                        }
                    case "100":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 100;
                            break;
                        }
                    case "150":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 150;
                            break;
                        }
                    case "300":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 300;
                            break;
                        }
                    case "500":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.Percent;
                            this.ReportViewer.ZoomPercent = 500;
                            break;
                        }
                    case "width":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.PageWidth;
                            break;
                        }
                    case "full":
                        {
                            this.ReportViewer.ZoomMode = ZoomMode.FullPage;
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// One entry in the zoom list: Text is its label, and Option is the key that
    /// ZoomBox_SelectionChanged switches on.
    /// </summary>
    public class ZoomOption
    {
        public string Text { get; set; }
        public string Option { get; set; }
    }
}
