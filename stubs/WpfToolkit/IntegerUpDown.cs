// Stand-in for the one control of the Extended WPF Toolkit (Xceed.Wpf.Toolkit) that the add-in's
// settings window uses: IntegerUpDown, a text box for a whole number between Minimum and Maximum;
// the up and down arrow keys step it by one.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class IntegerUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(int?), typeof(IntegerUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((IntegerUpDown)d).ShowValue()));

        public int? Value
        {
            get { return (int?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int Minimum { get; set; } = int.MinValue;
        public int Maximum { get; set; } = int.MaxValue;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            int value;
            if (int.TryParse(Text, out value) && value >= Minimum && value <= Maximum && value != Value)
                Value = value;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if ((e.Key == Key.Up || e.Key == Key.Down) && Value.HasValue)
            {
                var next = Value.Value + (e.Key == Key.Up ? 1 : -1);
                if (next >= Minimum && next <= Maximum)
                    Value = next;
                e.Handled = true;
            }
        }

        private void ShowValue()
        {
            var text = Value.HasValue ? Value.Value.ToString() : "";
            if (Text != text)
                Text = text;
        }
    }
}
