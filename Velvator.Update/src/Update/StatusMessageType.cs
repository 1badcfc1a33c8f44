/*
 * Lists the kinds of status message an update run reports, numbered from zero in declared order;
 * UpdateView's message handler picks a display action for each kind.
 */
using System.IO.Compression;
using System.Net.Mail;
using System.Windows;
using Microsoft.Win32;

using System.Data.SqlClient;
using System.Xml.XPath;
using System.Management;

namespace Velvator.Update
{
    public enum StatusMessageType
    {
        UpdateStart = 0,
        UpdateEnd,
        SegmentStart,
        SegmentEnd,
        ItemStart,
        ItemEnd,
        Message,
        ItemMessage,
        MessageConfirm,
        Error,
        Indicator,
        Abort
    }
}
