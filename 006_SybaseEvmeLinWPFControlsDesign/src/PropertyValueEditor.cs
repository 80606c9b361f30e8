using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
}
