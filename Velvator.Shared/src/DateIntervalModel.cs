namespace Velvator.Shared
{
    /// <summary>
    /// The date interval shared by the whole application (UIData.DateInterval).
    /// </summary>
    public class DateIntervalModel
    {
    }
}
