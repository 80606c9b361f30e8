/*
 * Drop-down picture list whose items are rebuilt each time it opens. Image files from the current
 * target's build resources come first, followed by a copy of the cached stock pictures when the
 * designer target says to show them. Opening may block until the designer server signals that it
 * is done. After the list is filled, the control widens to fit the longest name, and a queued call
 * selects the item that matches the bound property value or the current text. Closing restores the
 * width saved at opening when the parent is a StackPanel, and automatic width otherwise.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Forms;

using Microsoft.Windows.Design.PropertyEditing;

using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.LibraryManager;
using Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;
using Sybase.EvmeLin.UIServices.Common;
using Sybase.EvmeLin.UIServices.Interfaces;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for pictureddcontrol.xaml
    /// </summary>
    public partial class PictureDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Full path of the target, as read at the last opening.
        /// </summary>
        string sTarget = null;
        bool showImages;
        /// <summary>
        /// ActualWidth saved when the list opens; it is restored on close when the control sits in
        /// a StackPanel.
        /// </summary>
        private double iWidth;
        public PictureDDControl()
        {
            InitializeComponent();
        }
        protected override void OnDropDownClosed(EventArgs e)
        {
            Object p = this.Parent as Object;
            if (p as StackPanel != null)
            {
                this.Width = iWidth;
            }
            else
            {
                this.Width = System.Double.NaN;
            }
            base.OnDropDownClosed(e);
        }
        protected override void OnDropDownOpened(EventArgs e)
        {
            iWidth = this.ActualWidth;
            string pn = "";
            ArrayList stockPictureItems = new ArrayList();
            // Visible is cleared while the items are rebuilt and set again once sizing is done.
            this.Visible = false;
            String maxWidthString = PictureCache.sLargestItem;
            IPBDesignerTarget target = new pbDesignerTarget();
            bool gp = target.GetGotProperties();
            // When properties are not yet available, the update type is set to "properties", the
            // server is signalled to start, and this thread waits on the done signal with no
            // timeout.
            if (!gp)
            {
                // Sync up with server
                EventWaitHandle serverStartSignal = target.StartServerSignal;
                EventWaitHandle serverDoneSignal = target.ServerDoneSignal;
                target.SetUpdateType("properties");
                serverStartSignal.Set();
                serverDoneSignal.WaitOne();
            }

            // Without stock images the list starts empty and pn starts as "", so only target
            // images appear.
            showImages = target.GetShowStockImages();
            if (showImages)
            {
                pn = PictureCache.pictureName;
                // The cached list is cloned, so inserting target images does not change
                // PictureCache.items.
                stockPictureItems = (ArrayList)PictureCache.items.Clone();
            }

            sTarget = target.GetTargetFullPath();
            if (!String.IsNullOrEmpty(sTarget))
            {
                System.Collections.Generic.List<PBTargetResource> ress = SystemFunctionHelpers.SystemFunctionHelpersIDE.GetBuildResourcesInTarget(sTarget, false);
                // Target images get picture indexes after the stock ones and are inserted at the
                // front in resource order. Example: with 3 stock items and resources a.bmp, b.txt
                // and c.png, a.bmp goes to position 0 with index 4 and c.png to position 1 with
                // index 5, and "a.bmp,c.png," is appended to pn.
                int ind = stockPictureItems.Count + 1;

                int i = 0;
                foreach (PBTargetResource res in ress)
                {
                    if (isImage(res.FileName))
                    {
                        pn += res.FileName + ",";
                        stockPictureItems.Insert(i, new DropDownPictureListBoxItem(res.FileName, ind));
                        if (res.FileName.Length > maxWidthString.Length)
                            maxWidthString = res.FileName;
                        i++; ind++;
                    }
                }
                
            }
            this.PictureName = pn;

            this.ItemsSource = null;
            this.ItemsSource = stockPictureItems;

            float fontSize = 0;
            try
            {
                // Same sizing as in the border-style control: FontSize falls back to 8 if parsing
                // fails, the width only grows, and the font is disposed even if measuring throws.
                fontSize = float.Parse(this.FontSize.ToString());
                
            }
            catch (Exception)
            {
                fontSize = 8.0f;
            }
            System.Drawing.Font fnt = new System.Drawing.Font(this.FontFamily.ToString(), fontSize);

                try
                {
                    System.Drawing.Size sz = TextRenderer.MeasureText(maxWidthString, fnt);
                    if (sz.Width > this.ActualWidth)
                    {
                        this.Width = sz.Width;
                    }
                }
                finally
                {
                    if (fnt != null)
                        fnt.Dispose();
                }

            this.Visible = true;
            // Selection is queued at Background priority, so it runs after this method returns and
            // after pending dispatcher work of higher priority.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background,
                    new ThreadStart(setCurrentItemFromText));

        }

        /// <summary>
        /// Case-insensitive match of the file's extension against a fixed list of image extensions;
        /// a name with no extension gives "" and returns false.
        /// </summary>
        private static bool isImage(string res)
        {
            string[] extension = { ".bmp", ".gif", ".ico", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };
            string currentExtension = Path.GetExtension(res);
            foreach (string ext in extension)
            {
                if (currentExtension.ToLower().Equals(ext.ToLower()))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the text to look for from the bound PropertyValue's Value, or from the control's
        /// Text when that is blank. The found item is selected only when FindItem returns a value
        /// above zero, and blank text selects nothing.
        /// </summary>
        private void setCurrentItemFromText()
        {
            PropertyValue pv = this.DataContext as PropertyValue;
            String s = "";
            if (pv != null)
            {
                if (pv.Value != null)
                    s = pv.Value.ToString();
            }
            if (s.Trim() == "")
            {
                s = this.Text;
            }
            if (s.Trim() != "")
            {
                int ind = -1;

                ind = this.FindItem(s);
                if (ind > 0)
                {
                    SelectItem(ind);
                }
            }

        }
    }
}
