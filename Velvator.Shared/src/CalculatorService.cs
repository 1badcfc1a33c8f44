/*
 * Shows a modal calculator dialog and passes its value to the callback; MEF exports one shared
 * instance.
 */
using System;
using Telerik.Windows.Controls.Calculator;
using Velvator.Controls;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using GalaSoft.MvvmLight;

namespace Velvator.Shared
{
    [Export(typeof(ICalculatorService)), PartCreationPolicy(CreationPolicy.Shared)]
    public class CalculatorService : ICalculatorService
    {
        
        #region ICalculatorService Members

        public void ShowCalculator(Action<decimal> callback)
        {
            var cc = new CalculatorView();
            var res = cc.ShowDialog();
            // A cancelled or closed dialog returns false or null, so the callback never runs.
            if (res == true)
                callback(cc.Calculator.Value);
        }

        #endregion
    }
}
