// Stand-in for the DataWindow library, namespaces Sybase.DataWindow(.Shared): the edit-mask data types.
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
