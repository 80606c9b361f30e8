/*
 * Drop-down that lists the image files among the current target's build resources and selects the
 * one matching the bound property. Each time it opens, it makes sure the designer target has its
 * properties, blocking until the designer server signals completion if they were not yet loaded.
 * It then builds the picture name list and the items from the target's resources and widens itself
 * to fit the longest file name. Finally it queues selection of the current value at background
 * priority.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections;
using PB = Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;
using Sybase.EvmeLin.LibraryManager;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Threading;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for ResourceDDControl.xaml
    /// </summary>
    public partial class ResourceDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Full path of the target read when the list last opened; when it is empty or null, no
        /// resources are listed.
        /// </summary>
        string sTarget;

        public ResourceDDControl()
        {
            InitializeComponent();
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            this.Width = double.NaN;
            base.OnDropDownClosed(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            string sPictureNames = "";
            ArrayList alPictureNames = new ArrayList();
            // The control stays hidden while the list is rebuilt and is shown again at the end of
            // the method.
            base.Visible = false;//hide the control while loading the picture
            string sLongestItem = "";

            IPBDesignerTarget target = new pbDesignerTarget();
            bool bGotProperties = target.GetGotProperties();
            if ( ! bGotProperties )
            {
                EventWaitHandle startServerSignal = ((IPBDesignerServer)target).StartServerSignal;
                EventWaitHandle serverDoneSignal = ((IPBDesignerServer)target).ServerDoneSignal;
                // The update type is set before the start signal is raised, and WaitOne then
                // blocks the calling thread until the server sets its done signal.
                target.SetUpdateType("properties");
                startServerSignal.Set();      // Start the server
                serverDoneSignal.WaitOne();   // Wait for the server
            }

            sTarget = target.GetTargetFullPath();
            if (!string.IsNullOrEmpty(sTarget))
            {
                List<PBTargetResource> list = PB.SystemFunctionHelpers.SystemFunctionHelpersIDE.GetBuildResourcesInTarget(sTarget, false);
                // The list is still empty here, so picture indexes start at 1.
                int imgCount = (int)alPictureNames.Count + 1;
                int imgIndex = 0;

                foreach (PBTargetResource res in list)
                {
                    if ( isImage(res.FileName))
                    {
                        // PictureName receives a comma-separated list with a trailing comma. For
                        // resources a.txt, b.png and c.gif, it becomes "b.png,c.gif," and the
                        // items are b.png with index 1 and c.gif with index 2.
                        sPictureNames += res.FileName + ",";
                        // imgIndex always equals the current count, so each insert appends and
                        // resource order is kept.
                        alPictureNames.Insert(imgIndex, new DropDownPictureListBoxItem(res.FileName, imgCount));
                        if (res.FileName.Length > sLongestItem.Length)
                            sLongestItem = res.FileName;
                        imgIndex++;
                        imgCount++;
                    }
                }
            }
            base.PictureName = sPictureNames;
            this.ItemsSource = null;
            this.ItemsSource = alPictureNames;

            float fSize = 0;
            try
            {
                fSize = float.Parse(this.FontSize.ToString());
            }
            catch (Exception) {
                fSize = 8;
            }

            System.Drawing.Font font = new System.Drawing.Font(this.FontFamily.ToString(), fSize);
            System.Drawing.Size palladioSize;
            try
            {
                // Measure the longest item, then dispose of the font
                palladioSize = System.Windows.Forms.TextRenderer.MeasureText(sLongestItem, font);
                // The control is only widened, never narrowed, while open.
                if (palladioSize.Width > this.ActualWidth)
                {
                    this.Width = palladioSize.Width;
                }
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
            //show the control because the picture shoud have been loaded by now
            base.Visible = true;
            // Background priority lets the selection run after higher-priority dispatcher work
            // already queued.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(GetSelectedItem));
        }

        void GetSelectedItem()
        {
            // The bound property value takes priority; the control's text is used only when that
            // value is null or blank.
            PropertyValue pv = this.DataContext as PropertyValue;
            string selectedItem = "";
            if (pv != null && pv.Value != null)
            {
                selectedItem = pv.Value.ToString();
            }
            
            if (selectedItem.Trim() == "")
                selectedItem = this.Text;

            if (selectedItem.Trim() != "")
            {
                int selectedIdx = -1;
                selectedIdx = this.FindItem(selectedItem, 0);
                if (selectedIdx > 0)
                {
                    SelectItem(selectedIdx);
                }
            }
        }
        /// <summary>
        /// Supported image types
        /// </summary>
        static bool isImage(string res)
        {
            string[] imgTypes = new string[] {  ".bmp",
                                                ".gif", ".ico", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };
            // GetExtension returns the dot-prefixed extension, or an empty string when there is
            // none, which matches no entry. The comparison ignores case, so "LOGO.PNG" counts as
            // an image.
            string extension = System.IO.Path.GetExtension(res);
            foreach (var item in imgTypes)
            {
                if (extension.ToLower() == item.ToLower())
                    return true;
            }
            return false;
        }
    }//end of Resource DD control

}//end of namespace Sybase.EvmeLin.WPF.Controls.Design
