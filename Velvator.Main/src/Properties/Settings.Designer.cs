using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace Velvator.Properties
{
    /// <summary>
    /// Settings of the main module's assembly: the address of the EORI validation web service
    /// that the generated proxy in eu/europa/ec reads.
    /// </summary>
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.7.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DebuggerNonUserCode]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://ec.europa.eu/taxation_customs/dds2/eos/validation/services/validation")]
        public string Velvator_Main_eu_europa_ec_validation
        {
            get { return (string)this["Velvator_Main_eu_europa_ec_validation"]; }
        }
    }
}
