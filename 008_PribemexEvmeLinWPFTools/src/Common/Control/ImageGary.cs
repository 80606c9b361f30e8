/*
 * An image that shows its picture in shades of grey while it is disabled, as the refresh button
 * of the ribbon generator does when the preview cannot be refreshed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class ImageGary : Image
    {
        private ImageSource _colorSource;

        public ImageGary()
        {
            IsEnabledChanged += (sender, e) => UpdateSource();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == SourceProperty && !(e.NewValue is FormatConvertedBitmap))
            {
                _colorSource = e.NewValue as ImageSource;
                UpdateSource();
            }
        }

        private void UpdateSource()
        {
            var bitmap = _colorSource as BitmapSource;
            if (bitmap == null) return;
            Source = IsEnabled ? (ImageSource)bitmap : new FormatConvertedBitmap(bitmap, PixelFormats.Gray8, null, 0);
        }
    }
}
