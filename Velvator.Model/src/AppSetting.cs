/*
 * Settings row held entirely as strings. AppSettingMap defines its key, required fields, lengths
 * and table.
 */
namespace Velvator.Model
{
    public class AppSetting
    {
        public string ParameterID { get; set; }
        public string ParamName { get; set; }
        public string ParamDescr { get; set; }
        public string ParamValue { get; set; }
        public string ParamType { get; set; }
    }
}
