// Stand-in for Extended.Wpf.Toolkit (Xceed), which the package registry here does not serve:
// MaskedTextBox as a plain TextBox, and the XAML namespace that src/Views/LicenseWindow.xaml maps to it.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit {
    /// <summary>
    /// Class <c>MaskedTextBox</c>: a TextBox without a mask.
    /// </summary>
    public class MaskedTextBox : TextBox {
    }
}
