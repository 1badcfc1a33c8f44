// Stand-in for the Telerik grid export: RadGridView.Export writes the shown columns' headers
// and the rows of the grid's (filtered) view as an HTML table, raising ElementExporting for
// each element so that a handler can set its HTML look.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Only Html here, while Telerik's ExportFormat also offers Csv, ExcelML and Text.
    /// </summary>
    public enum ExportFormat
    {
        Html
    }

    public enum ExportElement
    {
        Table,
        HeaderRow,
        HeaderCell,
        Row,
        Cell,
        FooterRow,
        GroupHeaderRow,
        GroupFooterRow
    }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        /// <summary>Text encoding of the output; UTF-8 when not set.</summary>
        public Encoding Encoding { get; set; }

        public bool ShowColumnHeaders { get; set; }

        /// <summary>Accepted; the stand-in grid has no column footers.</summary>
        public bool ShowColumnFooters { get; set; }

        /// <summary>Accepted; the stand-in grid has no groups.</summary>
        public bool ShowGroupFooters { get; set; }
    }

    /// <summary>HTML look of one exported element; what is left unset is not written.</summary>
    public class GridViewHtmlVisualExportParameters
    {
        public double? FontSize { get; set; }

        public FontWeight? FontWeight { get; set; }

        public FontFamily FontFamily { get; set; }

        public Color? Background { get; set; }

        public double? Height { get; set; }

        internal string ToStyle()
        {
            var style = new StringBuilder();
            if (FontSize.HasValue) style.AppendFormat("font-size:{0}px;", FontSize.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (FontWeight.HasValue) style.AppendFormat("font-weight:{0};", FontWeight.Value.ToOpenTypeWeight());
            if (FontFamily != null) style.AppendFormat("font-family:{0};", FontFamily.Source);
            if (Background.HasValue) style.AppendFormat("background-color:{0};", ToHtml(Background.Value));
            if (Height.HasValue) style.AppendFormat("height:{0}px;", Height.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            return style.Length == 0 ? "" : " style=\"" + WebUtility.HtmlEncode(style.ToString()) + "\"";
        }

        private static string ToHtml(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }
    }

    public class GridViewElementExportingEventArgs : EventArgs
    {
        public GridViewElementExportingEventArgs(ExportElement element, object visualParameters)
        {
            Element = element;
            VisualParameters = visualParameters;
        }

        public ExportElement Element { get; private set; }

        public object VisualParameters { get; private set; }
    }

    public partial class RadGridView
    {
        public event EventHandler<GridViewElementExportingEventArgs> ElementExporting;

        /// <summary>Writes the visible columns and the rows of Items as an HTML table to the stream,
        /// which is left open.</summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            List<DataGridColumn> columns = Columns.Where(c => c.Visibility == Visibility.Visible)
                .OrderBy(c => c.DisplayIndex).ToList();
            // options.Format is never read, so the output is always an HTML table, whereas
            // Telerik's Export writes whichever format the options name.
            using (var writer = new StreamWriter(stream, options.Encoding ?? Encoding.UTF8, 4096, true))
            {
                writer.Write("<table" + Exporting(ExportElement.Table) + ">");
                if (options.ShowColumnHeaders)
                {
                    WriteRow(writer, ExportElement.HeaderRow, ExportElement.HeaderCell, "th", columns,
                        c => c.Header == null ? "" : c.Header.ToString());
                }
                foreach (object item in Items)
                {
                    if (item == CollectionView.NewItemPlaceholder)
                    {
                        continue;
                    }
                    WriteRow(writer, ExportElement.Row, ExportElement.Cell, "td", columns, c => CellText(c, item));
                }
                writer.Write("</table>");
            }
        }

        private void WriteRow(StreamWriter writer, ExportElement rowElement, ExportElement cellElement, string cellTag,
            List<DataGridColumn> columns, Func<DataGridColumn, string> text)
        {
            writer.Write("<tr" + Exporting(rowElement) + ">");
            foreach (DataGridColumn column in columns)
            {
                writer.Write("<" + cellTag + Exporting(cellElement) + ">" + WebUtility.HtmlEncode(text(column)) + "</" + cellTag + ">");
            }
            writer.Write("</tr>");
        }

        /// <summary>Raises ElementExporting for one element and returns its style attribute.</summary>
        private string Exporting(ExportElement element)
        {
            var parameters = new GridViewHtmlVisualExportParameters();
            ElementExporting?.Invoke(this, new GridViewElementExportingEventArgs(element, parameters));
            return parameters.ToStyle();
        }

        private static string CellText(DataGridColumn column, object item)
        {
            var bound = column as DataGridBoundColumn;
            var binding = bound == null ? null : bound.Binding as Binding;
            if (binding == null)
            {
                return "";
            }
            object value = binding.Path == null || string.IsNullOrEmpty(binding.Path.Path)
                ? item
                : MemberAccess.GetValue(item, binding.Path.Path);
            if (value == null)
            {
                return "";
            }
            return string.IsNullOrEmpty(binding.StringFormat)
                ? Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture)
                : string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    binding.StringFormat.Contains("{") ? binding.StringFormat : "{0:" + binding.StringFormat + "}", value);
        }
    }
}
