using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlFactory
{
    // The setup screens' controls (xmlns clr-namespace:ControlFactory;assembly=WelneTor): the WPF
    // controls under the names the screens use, with the few behaviours their names promise.

    /// <summary>A label whose Text is its content.</summary>
    public class CustomLabel : Label
    {
        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public class CustomStackPanel : StackPanel { }

    public class CustomButton : Button { }

    /// <summary>The large buttons of the main menu.</summary>
    public class CustomMainButtons : Button { }

    public class CustomTextBox : TextBox { }

    /// <summary>A text box that takes digits only.</summary>
    public class CustomIntegerTextbox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (e.Text.Any(c => !char.IsDigit(c)))
                e.Handled = true;
            base.OnPreviewTextInput(e);
        }
    }

    public class CustomGroupBox : GroupBox { }

    public class CustomGrid : Grid { }

    public class CustomComboBox : ComboBox { }

    public class CustomScrollViewer : ScrollViewer { }

    /// <summary>A wrap panel that fills columns top to bottom.</summary>
    public class VerticalWrapPanel : WrapPanel
    {
        public VerticalWrapPanel()
        {
            Orientation = Orientation.Vertical;
        }
    }
}
