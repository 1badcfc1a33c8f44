// Stand-in for the Telerik calculator control: a four-function calculator (digits, decimal
// point, + - * /, =, C) whose Value is the number on its display.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Calculator
{
    public class RadCalculator : ContentControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal), typeof(RadCalculator),
                new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>
        /// Only digits, the point, the four operations, = and C; Telerik's RadCalculator also has
        /// memory, percent, square-root and clear-entry keys.
        /// </summary>
        private static readonly string[] Keys =
        {
            "7", "8", "9", "/",
            "4", "5", "6", "*",
            "1", "2", "3", "-",
            "0", ".", "=", "+",
            "C"
        };

        private readonly TextBlock _display = new TextBlock { Text = "0", TextAlignment = TextAlignment.Right, Margin = new Thickness(4), FontSize = 18 };
        private string _entry = "";
        private decimal _accumulator;
        private char? _pendingOperator;

        public RadCalculator()
        {
            var keys = new System.Windows.Controls.Primitives.UniformGrid { Columns = 4 };
            foreach (string key in Keys)
            {
                var button = new Button { Content = key, Margin = new Thickness(2), MinWidth = 36, MinHeight = 30 };
                button.Click += (s, e) => Press(key);
                keys.Children.Add(button);
            }
            var panel = new DockPanel();
            DockPanel.SetDock(_display, Dock.Top);
            panel.Children.Add(_display);
            panel.Children.Add(keys);
            Content = panel;
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void Press(string key)
        {
            char c = key[0];
            if (char.IsDigit(c))
            {
                _entry = _entry == "0" ? key : _entry + key;
                Value = decimal.Parse(_entry, CultureInfo.InvariantCulture);
            }
            else if (c == '.')
            {
                if (!_entry.Contains("."))
                {
                    _entry = (_entry.Length == 0 ? "0" : _entry) + ".";
                    _display.Text = _entry.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
            }
            else if (c == 'C')
            {
                _entry = "";
                _accumulator = 0;
                _pendingOperator = null;
                Value = 0;
                _display.Text = "0";
            }
            else
            {
                if (_pendingOperator.HasValue && !Calculate())
                {
                    return;
                }
                _accumulator = Value;
                _pendingOperator = c == '=' ? (char?)null : c;
                _entry = "";
            }
        }

        /// <summary>Applies the pending operator to the accumulator and the shown value.</summary>
        private bool Calculate()
        {
            decimal operand = Value;
            try
            {
                switch (_pendingOperator.Value)
                {
                    case '+': Value = _accumulator + operand; break;
                    case '-': Value = _accumulator - operand; break;
                    case '*': Value = _accumulator * operand; break;
                    case '/': Value = _accumulator / operand; break;
                }
                return true;
            }
            catch (Exception ex) when (ex is DivideByZeroException || ex is OverflowException)
            {
                Press("C");
                _display.Text = "Greška";
                return false;
            }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var calculator = (RadCalculator)d;
            calculator._display.Text = ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture);
        }
    }
}

namespace Telerik.Windows.Controls.TreeListView
{
    // The namespace that 017 TDItemsView imports; nothing in it is called.
    internal static class NamespaceMarker
    {
    }
}
