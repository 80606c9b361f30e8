/*
 * Drop-down picture list that is rebuilt on every open with the cursor files found among the
 * current designer target's build resources, followed by the stock pointer names when the target
 * asks for them. Before reading target data it may block on a pair of wait handles until the
 * server side has refreshed the target's properties. While filling, it tracks the longest entry
 * and measures it with the control's font so the opened list can widen to fit. Closing sets the
 * width back to NaN, so each open measures again from the unwidened width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.IO;
using System.Collections;
using System.Windows.Media;
using Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Windows.Interop;
using System.Windows.Markup;
using Sybase.EvmeLin.LibraryManager;
using System.Drawing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public partial class CursorDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Full path of the designer target, read again on each open; a null or empty path skips
        /// the resource cursor scan entirely.
        /// </summary>
        private string sTarget;
        /// <summary>
        /// Whether the target asked for stock pointer names on the most recent open.
        /// </summary>
        private bool showCursors;

         public CursorDDControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Drops the width assigned while opening by setting it to NaN, then lets the base class
        /// finish the close.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            this.Width = Double.NaN;
            base.OnDropDownClosed(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            // Kept hidden while the item list is cleared and refilled; made visible again only
            // after the width has been adjusted.
            this.Visible = false;
            this.Items.Clear();
            this.PictureName = "";
            string largestString = "";
            // One picture code for "Blank!" is shared by every resource cursor file, while each
            // stock pointer below registers a picture of its own.
            int iBlankCode = this.AddPicture("Blank!");
            IPBDesignerTarget designerTarget = new pbDesignerTarget();
            // If properties have not been gathered yet, requests a "properties" update: sets the
            // start signal, then blocks this thread on ServerDoneSignal with no timeout until the
            // server side sets it.
            bool result = designerTarget.GetGotProperties();
            if (!result)
            {
                EventWaitHandle startServerSignal = designerTarget.StartServerSignal;
                EventWaitHandle serverDoneSignal = designerTarget.ServerDoneSignal;
                designerTarget.SetUpdateType("properties");
                startServerSignal.Set();
                serverDoneSignal.WaitOne();
            }

            // The path is read only after the wait above, so it reflects the refreshed properties.
            sTarget = designerTarget.GetTargetFullPath();
            if(!String.IsNullOrEmpty(sTarget))
            {
                List<PBTargetResource> targetResources = LibraryManager.SystemFunctionHelpers.SystemFunctionHelpers.SystemFunctionHelpersIDE.GetBuildResourcesInTarget(sTarget, false);
                foreach (PBTargetResource res in targetResources)
                {
                    // Only files whose extension is .cur or .ani, in any letter case, are added,
                    // and the longest name seen so far is remembered for the width check.
                    if (isCursor(res.FileName))
                    {
                        this.AddItem(res.FileName, iBlankCode);
                         //Get longest filename to see if we need to resize int sDropDownListbox width.
                        if (res.FileName.Length > largestString.Length)
                        {
                            largestString = res.FileName;
                        }
                    }
                }

            }
             
            //now add stock cursors if applicable
            showCursors = designerTarget.GetShowStockCursors();
            if (showCursors)
            {
                // Stock pointer names are copied into an ArrayList so the whole range can be
                // sorted with the SortbyName comparer before they are added.
                ArrayList arlist = new ArrayList();
                PointerList list = new PointerList();
                foreach (string pointer in list)
                {
                    arlist.Add(pointer);
                }
                SortbyName obj1 = new SortbyName();
                arlist.Sort(0, arlist.Count, obj1);
                foreach (string pointer in arlist)
                {
                    // The picture is registered under the pointer's own name and the returned code
                    // ties the new item to it.
                    int iCode = this.AddPicture(pointer);
                    this.AddItem(pointer, iCode);
                    //Get longest filename to see if we need to resize int sDropDownListbox width.
                    if (pointer.Length > largestString.Length)
                    {
                        largestString = pointer;
                    }
                }
            }
            
            // set the width of the drop down box based on longest name.
            float fontSize = 0;
            // FontSize round-trips through its text form; if that parse throws, a size of 8 is
            // used instead.
            try
            {
                fontSize = (float)Single.Parse(this.FontSize.ToString());
            }
            catch (Exception)
            {
                fontSize = 8;
            }
            // A System.Drawing font built from the WPF family name and size is needed because
            // measuring goes through the Windows Forms TextRenderer.
            System.Drawing.Font font = new System.Drawing.Font(this.FontFamily.ToString(), fontSize);
            
            try
            {   System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(largestString, font);
                // Only ever widens: if the longest entry measures 180 against an ActualWidth of
                // 150, Width becomes 180, while a narrower entry leaves Width as it is.
                if (size.Width > this.ActualWidth)
                {
                    this.Width = (double)size.Width;
                }
            }
            finally
            {
                // Runs even if measuring throws, so the font is always released.
                if (font != null)
                    font.Dispose();
            }
            this.Visible = true;



        }

        /// <summary>
        /// Compares the file's extension, lower-cased, against each entry; "wait.ANI" yields ".ani"
        /// and returns true, while "logo.bmp" or a name with no extension matches nothing and
        /// returns false.
        /// </summary>
        private static Boolean isCursor(string res)
        {
            string[] EXTENSIONS = { ".cur", ".ani" };

            string extension = Path.GetExtension(res);

            foreach (string ext in EXTENSIONS)
            {
                if (extension.ToLower() == ext.ToLower())
                {
                    return true;
                }
            }
            return false;

        }

    }
}
