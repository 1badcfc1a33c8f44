/*
 * Controls an exchange with a web service: URL and ExcahangeInterval settings, start and stop,
 * connection state with a change event, and error count and display.
 */
using System;
using Velvator.Shared;

namespace Velvator.Shared
{
    public interface IDataExchangeService
    {
        event EventHandler ConnectionStatusChanged;
        string WebServiceURL { get; set; }
        int ExcahangeInterval { get; set; }
        bool IsConnected { get; set; }
        void  StartDataExchange();
        void StopDataExchange();
        int  GetErrorsCount();
        void ShowErrors();
    }
}
