/*
 * Starts printing once its view has loaded: the load command passes PrintData to the Print action,
 * which the owner has to assign beforehand. If no action is set, loading does nothing.
 */
namespace Velvator.Printing
{
    using System;
    using System.Windows;
    using System.Windows.Threading;
    using Telerik.Windows.Controls;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using Velvator.Shared;


    public class PrintVM : IPrintVM
    {
        public PrintVM()
        {
            InitializeCommands();
        }

        #region Commands

        public RelayCommand LoadedCommand { get; set; }
        public IPrintData PrintData { get; set; }

        private void InitializeCommands()
        {
            LoadedCommand = new RelayCommand(ViewLoaded);
        }

        private void ViewLoaded()
        {
            if (Print != null) Print(PrintData);
        }

        public Action<IPrintData> Print { get; set; }

        #endregion
    }
}
