namespace Velvator.Update
{
    /// <summary>
    /// One progress report of the update, handed from the worker thread to the view: a message of
    /// the given type, or for Indicator the scale and position of the progress bar.
    /// </summary>
    public class StatusInfo
    {
        public StatusMessageType MessageType { get; set; }
        public string Message { get; set; }
        public int IndicatorMaximum { get; set; }
        public int IndicatorValue { get; set; }
    }
}
