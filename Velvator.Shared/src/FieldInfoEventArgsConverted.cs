namespace Velvator.Shared
{
    /// <summary>
    /// Names the field that was entered or left (the converter parameter).
    /// </summary>
    public class FieldInfoEventArgsConverted
    {
        public string SenderFieldID { get; set; }
    }
}
