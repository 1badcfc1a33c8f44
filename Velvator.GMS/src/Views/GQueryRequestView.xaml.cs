/*
 * Code-behind for a user control exported as "GQueryRequestView", with a new instance created for
 * each import. It ends edits in its controls when the view model raises EndEdit. Its Excel button
 * exports the gridUsages grid to a file the user picks, styling rows as they are written.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velvator.Controls;
using Velvator.Shared;
using System.Windows;
using System;
using System.Windows.Media;

namespace Velvator.Views
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("GQueryRequestView", typeof(UserControl))]
    public partial class GQueryRequestView : UserControl
    {
        public GQueryRequestView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hooks EndEdit only when the new data context implements IViewEditManagementViewModel;
        /// any other context is ignored.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //Subscribe to EndEdit event
            if (e.NewValue is IViewEditManagementViewModel)
            {
                ((IViewEditManagementViewModel)e.NewValue).EndEdit += new EventHandler(EndEditRequest);
            }
        }

        private void EndEditRequest(object sender, EventArgs e)
        {
            // Makes the controls finish pending edits when the view model asks.
            this.ControlsEndEdit();
        }

        public void ExportGrid(Telerik.Windows.Controls.RadGridView grid)
        {
            if (grid != null)
            {
                // Removing the handler before adding it keeps one ElementExporting handler,
                // however many times the grid is exported.
                grid.ElementExporting -= new EventHandler<Telerik.Windows.Controls.GridViewElementExportingEventArgs>(ElementExporting);
                grid.ElementExporting += new EventHandler<Telerik.Windows.Controls.GridViewElementExportingEventArgs>(ElementExporting);

                string extension = "xls";

                // The grid is written as HTML, while the file is given an .xls extension.
                Telerik.Windows.Controls.ExportFormat format = Telerik.Windows.Controls.ExportFormat.Html;
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.DefaultExt = extension;
                // The resulting filter reads "Excel files (*.xls)|*.xls|All files (*.*)|*.*", and
                // index 1 selects the first entry.
                dialog.Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", extension, "Excel");
                dialog.FilterIndex = 1;
                // ShowDialog returns a nullable bool; null is treated like cancel, and nothing is
                // written.
                if (dialog.ShowDialog() ?? false)
                {
                    using (System.IO.Stream stream = dialog.OpenFile())
                    {
                        Telerik.Windows.Controls.GridViewExportOptions exportOptions = new Telerik.Windows.Controls.GridViewExportOptions();
                        exportOptions.Format = format;
                        exportOptions.ShowColumnFooters = true;
                        exportOptions.ShowColumnHeaders = true;
                        exportOptions.ShowGroupFooters = true;
                        exportOptions.Encoding = System.Text.Encoding.Unicode;
                        grid.Export(stream, exportOptions);
                    }
                }
            }

        }

        /// <summary>
        /// Applies only to HTML export. Header, footer and group footer rows get bold text at size
        /// 20, and group header rows get Verdana on light gray at height 30; other rows keep the
        /// defaults.
        /// </summary>
        private void ElementExporting(object sender, Telerik.Windows.Controls.GridViewElementExportingEventArgs e)
        {
            if (e.VisualParameters is Telerik.Windows.Controls.GridViewHtmlVisualExportParameters)
            {
                Telerik.Windows.Controls.GridViewHtmlVisualExportParameters parameters = e.VisualParameters as Telerik.Windows.Controls.GridViewHtmlVisualExportParameters;
                if (e.Element == Telerik.Windows.Controls.ExportElement.HeaderRow || e.Element == Telerik.Windows.Controls.ExportElement.FooterRow || e.Element == Telerik.Windows.Controls.ExportElement.GroupFooterRow)
                {
                    parameters.FontSize = 20;
                    parameters.FontWeight = FontWeights.Bold;
                }
                else if (e.Element == Telerik.Windows.Controls.ExportElement.GroupHeaderRow)
                {
                    parameters.FontFamily = new FontFamily("Verdana");
                    parameters.Background = Colors.LightGray;
                    parameters.Height = 30;
                }
            }
        }

        private void Excel_Click(object sender, RoutedEventArgs e)
        {
            ExportGrid(this.gridUsages);
        }
    }
}
