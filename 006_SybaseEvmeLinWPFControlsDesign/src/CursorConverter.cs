/*
 * Turns a cursor name or file path into a WPF BitmapSource and maps blank names to "Blank!" in
 * both directions. Paths ending in .cur, .ani, .emf or .ico are loaded through the Win32 cursor
 * loader and copied into a GDI+ bitmap. Any other name is looked up in ImageResource.Instance. The
 * bitmap is then turned into an HBITMAP and wrapped as a BitmapSource, and the native handle and
 * the bitmap are released before returning.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class CursorConverter : IValueConverter
    {
        [DllImport("user32.dll")]
        private static extern bool DestroyCursor(IntPtr hCursor);

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string sCursor = "";

            System.Drawing.Bitmap bmp = null;

            // Null, empty and whitespace-only values all map to the "Blank!" name before lookup.
            if (value == null || value.ToString().Trim() == "")
            {
                sCursor = "Blank!";
            }
            else
            {
                // Lowercasing lets the extension test match "ARROW.CUR", and it means the resource
                // lookup receives "blank!" for a blank value.
                sCursor = value.ToString().ToLowerInvariant();
            }

            IntPtr intPtr = IntPtr.Zero;

            if (sCursor.EndsWith(".cur") || sCursor.EndsWith(".ani") || sCursor.EndsWith(".emf") || sCursor.EndsWith(".ico"))
            {
                intPtr = Sybase.EvmeLin.WPF.Interop.Win32.User.LoadCursorFromFile(sCursor);
                IntPtr p = new IntPtr(0);
                // A zero handle means the file failed to load, which leaves bmp null so the method
                // returns null.
                if (!p.Equals(intPtr))
                {
                    using (System.Drawing.Icon pitIcon = System.Drawing.Icon.FromHandle(intPtr))
                    using (System.Drawing.Bitmap iconBmp = pitIcon.ToBitmap())
                    {
                        // The copy owns its own pixels, so it stays valid after the icon and its
                        // temporary bitmap are disposed and the cursor handle is destroyed.
                        bmp = new System.Drawing.Bitmap(iconBmp);
                    }
                    // The Icon wrapper does not free the handle it was given, so the cursor is
                    // destroyed here.
                    DestroyCursor(intPtr);
                }
            }
            else
            {
                 // The cast yields null when the lookup returns nothing or a non-Bitmap image, and
                 // the method then returns null.
                 bmp = ImageResource.Instance.GetImage(sCursor) as System.Drawing.Bitmap;
            }

            if (bmp != null)
            {
                IntPtr img = bmp.GetHbitmap();
                BitmapSource bmpSrc = Imaging.CreateBitmapSourceFromHBitmap(img, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // The BitmapSource holds its own copy, so the original HBitmap resource can be deleted.
                Sybase.EvmeLin.WPF.Interop.Win32.GDI.DeleteObject(img);
                bmp.Dispose();
                return bmpSrc;
            }

            return null;
        }

        /// <summary>
        /// ConvertBack keeps the blank-to-"Blank!" mapping, so an emptied field stores the same
        /// name that Convert treats as blank. Other text passes through with its case unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || value.ToString().Trim() == "")
            {
                return "Blank!";
            }

            return value.ToString();
        }

        #endregion
    }
}
