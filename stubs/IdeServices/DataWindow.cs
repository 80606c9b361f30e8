// Stand-in for the DataWindow library, namespaces Sybase.DataWindow(.Shared, .Wpf): the edit-mask data types and the
// DataWindow control, which the control library's DataWindow derives from.
namespace Sybase.DataWindow.Shared
{
    public enum MaskDataType
    {
        String,
        Numeric,
        Decimal,
        DateTime,
        TimeOfDay,
        DateTimeAbstractClass
    }
}

namespace Sybase.DataWindow.Wpf
{
    public partial class DWDataWindowControl : System.Windows.Controls.Control
    {
    }
}
