/*
 * Shows a calculator and hands the chosen decimal to the callback.
 */
using System.Windows.Controls;

namespace Velvator.Shared
{
    public interface ICalculatorService
    {
        void ShowCalculator(System.Action<decimal> callback);
    }
}
