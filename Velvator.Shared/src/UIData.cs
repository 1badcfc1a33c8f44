/*
 * Holds one application-wide date interval in a static property.
 */
namespace Velvator.Shared
{
    public class UIData
    {
        public static DateIntervalModel DateInterval { get; set; }
    }
}
