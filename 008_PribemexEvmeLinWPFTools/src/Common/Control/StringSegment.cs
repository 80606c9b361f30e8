/*
 * Holds a fixed document range given by its first and last offsets, both inclusive. Either factory
 * derives the third value, so GetSegmentEndoffset(6, 7) and GetSegmentLength(6, 2) both give
 * offset 6, length 2 and end 7.
 */
#region Using Directives


#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class StringSegment : ICSharpCode.AvalonEdit.Document.ISegment
    {
        public static StringSegment GetSegmentEndoffset(int offset, int endoffset)
        {
            return new StringSegment() { Offset = offset, EndOffset = endoffset, Length = endoffset - offset + 1 };
        }
        public static StringSegment GetSegmentLength(int offset, int length)
        {
            return new StringSegment() { Offset = offset, Length = length, EndOffset = offset + length - 1 };
        }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public int EndOffset { get; private set; }
    }
}
