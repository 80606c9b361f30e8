// Stand-in for the DataWindow library (namespaces Sybase.DataWindow.Wpf and .Shared): the members of the DataWindow
// control that 010 calls. No DataWindow engine runs here: the control loads nothing and says so.
namespace Sybase.DataWindow.Shared
{
    public enum DWDataBufferType
    {
        Primary,
        Filter,
        Delete
    }
}

namespace Sybase.DataWindow.Wpf
{
    public partial class DWDataWindowControl
    {
        private const string NoEngine = "The DataWindow engine is not available.";

        public string DataWindowObject { get; set; }

        public bool Load(string path, ref string error)
        {
            error = NoEngine;
            return false;
        }

        public object Create(string syntax, ref string error)
        {
            error = NoEngine;
            return null;
        }

        public int InsertRow(int row, Shared.DWDataBufferType buffer)
        {
            return -1;
        }
    }
}
