// Stand-in for MahApps.Metro's MetroWindow: a plain WPF window under the library's XAML namespace, which the
// program's windows derive from. It draws no Metro chrome.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
