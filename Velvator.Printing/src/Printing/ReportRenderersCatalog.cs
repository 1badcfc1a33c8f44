/*
 * Maps report names to renderer types and creates a fresh renderer for a name on request. Current
 * lazily builds one shared catalog, though the public constructor also allows separate instances,
 * each of which fills its own map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Velvator.Printing
{
    public class ReportRenderersCatalog
    {
        private static ReportRenderersCatalog _renderersCatalog;
        private Dictionary<string, Type> _catalog;

        public static ReportRenderersCatalog Current
        {
            get
            {
                if (_renderersCatalog == null) _renderersCatalog = new ReportRenderersCatalog();
                return _renderersCatalog;
                
            }
        }


        public ReportRenderersCatalog()
        {
            CreateCatalog();
        }

        /// <summary>
        /// Returns a new instance on every call through the type's parameterless constructor, so no
        /// renderer is reused between prints. Lookup is case-sensitive, and an unknown name returns
        /// null, which callers must check.
        /// </summary>
        public BaseReportRenderer GetRenderer(string reportname)
        {
            BaseReportRenderer rendConstructor = null;
            if (_catalog.ContainsKey(reportname))
            {
                var renderType = _catalog[reportname];
                rendConstructor = Activator.CreateInstance(renderType) as BaseReportRenderer;
            }
            return rendConstructor;
        }


        /// <summary>
        /// Add throws ArgumentException on a repeated name, so each name may appear only once.
        /// These names are the strings callers pass to GetRenderer.
        /// </summary>
        private void CreateCatalog()
        {
            //Predefined reports
            if (_catalog == null) _catalog = new Dictionary<string, Type>();
            _catalog.Add("Declaration", typeof(NCTSDeclarationReportRenderer));
            _catalog.Add("DeclarationMRN", typeof(NCTSDeclarationReportRendererMRN));
            _catalog.Add("DeclarationSingle", typeof(NCTSDeclarationSingleReportRenderer));
            _catalog.Add("DeclarationSimple", typeof(NCTSDeclarationSimpleReportRenderer));
            _catalog.Add("DeclarationSingleSimple", typeof(NCTSDeclarationSingleSimpleReportRenderer));
            _catalog.Add("DeclarationDocuments", typeof(NCTSDeclarationDocumentsReportRenderer));
            _catalog.Add("DeclarationPrevRefs", typeof(NCTSDeclarationPrevRefsReportRenderer));
            _catalog.Add("DeclarationCosts", typeof(NCTSDeclarationCostsRenderer));
            _catalog.Add("DeclarationsList", typeof(NCTSDeclarationsListRenderer));
            _catalog.Add("GuaranteeUsage", typeof(GuaranteeUsageRenderer));
            _catalog.Add("ND045AConfirmation", typeof(ND045AConfirmationRenderer));
            
            
        }
    }
}
