/*
 * Builds an observable collection, at construction time, holding the color of every ColorInfo in
 * PBColors.mediaColors in their listed order.
 */
using System.Windows.Media;
using System.Collections.ObjectModel;
using Sybase.EvmeLin.UIServices.Common;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ColorsWebList : ObservableCollection<Color>
    {
        public ColorsWebList()
        {
            foreach (ColorInfo ci in PBColors.mediaColors)
            {
                this.Add(ci.color);
            }
        }
    }//end of class
}
