// Stand-in for the report viewer's local report: it holds the report definition name, data
// sources and parameters that the renderers (015 Printing) give it. No report is processed:
// there is no report renderer behind it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>An output format offered for export.</summary>
    public sealed class RenderingExtension
    {
        internal RenderingExtension(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameter> parameters, ReportDataSourceCollection dataSources)
        {
            ReportPath = reportPath;
            Parameters = new ReadOnlyCollection<ReportParameter>(parameters);
            DataSources = dataSources;
        }

        public string ReportPath { get; private set; }

        public ReadOnlyCollection<ReportParameter> Parameters { get; private set; }

        /// <summary>The handler adds the subreport's data sources here.</summary>
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> _parameters = new Dictionary<string, ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public event SubreportProcessingEventHandler SubreportProcessing;

        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public string DisplayName { get; set; }

        public ReportDataSourceCollection DataSources { get; private set; }

        /// <summary>Sets one parameter, replacing a value given earlier under the same name.</summary>
        public void SetParameters(ReportParameter parameter)
        {
            _parameters[parameter.Name] = parameter;
        }

        public RenderingExtension[] ListRenderingExtensions()
        {
            return new[] { new RenderingExtension("Excel"), new RenderingExtension("PDF"), new RenderingExtension("Word") };
        }

        internal bool HasDefinition
        {
            get { return !string.IsNullOrEmpty(ReportEmbeddedResource) || !string.IsNullOrEmpty(ReportPath); }
        }

        /// <summary>Asks the subscribers for the data of a subreport, as processing a report with
        /// subreports would.</summary>
        internal void ProcessSubreport()
        {
            SubreportProcessing?.Invoke(this, new SubreportProcessingEventArgs("", _parameters.Values.ToList(), new ReportDataSourceCollection()));
        }
    }
}
