/*
 * Keeps two parallel sets of properties on designer model items in step: the WPF layout and
 * appearance values (Width, Height, Canvas.Left, Canvas.Top, Margin, Background, Title, Content)
 * and the PB-prefixed or unit-based values (PBWidth, PBHeight, X, Y, BackColor, PBTitle, Text).
 * When the model service becomes available, Initialize reads a document cookie from the root's
 * Uid, fills in missing sizes and appearance on a root Window or UserObject, and subscribes
 * OnModelChanged. That handler sends newly added items to DoSyncAdd and changed properties to
 * DoSyncChange, either at once or in a background dispatcher pass after layout, and each sync runs
 * inside a model editing scope. Pixel/unit conversion goes through the convert helpers around
 * PBUnit, and items inside a Grid get margin arithmetic in syncGridProps. Two flags shared across
 * calls, bIgnoreModelChanged and bIgnoreSysColorChange, suppress one follow-up reaction after an
 * OriginalSize reset or a system-color assignment.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using Sybase.EvmeLin.WPF.Controls;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Threading;

using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Services;
using System.Security.Permissions;
using Guard=System.Windows.Forms.MessageBox;
using Microsoft.Expression.Platform.WPF.Metadata;
using Microsoft.Expression.Platform.WPF.InstanceBuilders;
using Microsoft.Expression.DesignModel.Metadata;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Feature connector that the feature manager creates for DiagnosticsMenuProvider. Nothing here
    /// uses the provider itself; all work is driven by model service and model change events for
    /// one document.
    /// </summary>
    class SizePositionFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
    {
        /// <summary>
        /// Stays 0 until Initialize parses the root's Uid. It identifies the document in every
        /// request to the IPBLoadUserObject server object (Unprotect, Undirty, HasRedoStack,
        /// IsXamlViewActive).
        /// </summary>
        private uint docCookie;
		/// <summary>
		/// Set to true after an OriginalSize reset rewrites the four size properties. While it is
		/// true, DoSyncChange leaves OriginalSize alone on size changes. OnModelChanged sets it
		/// back to false after each pass that gets past its property filters.
		/// </summary>
		private bool bIgnoreModelChanged;
        /// <summary>
        /// Set by SyncColors when a BackColor, FillColor or BorderColor integer matches a system
        /// color entry. The next Background, Fill or BorderBrush change that SyncColors sees is
        /// then skipped once, and the flag is cleared.
        /// </summary>
        private bool bIgnoreSysColorChange = false;
        /// <summary>
        /// Subscribe calls OnModelAvailable when the ModelService is published, or at once if it
        /// already is. Until then the connector does nothing, and docCookie stays 0.
        /// </summary>
        public SizePositionFeatureConnector(FeatureManager manager) : base(manager)
        {
			// Subscribe to ModelService, which provides information about the underlying XAML document structure.
            docCookie = 0;
			Context.Services.Subscribe<ModelService>(OnModelAvailable);
        }
 
		/// <summary>
		/// Defers Initialize to Background priority on the current dispatcher. That priority runs
		/// after pending layout and render work, so the root view and its platform object read by
		/// InitializeRootWinUO are in place.
		/// </summary>
		private void OnModelAvailable(ModelService ms)
		{
			//Invoke operation to give designer time to finish initialization
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
				new SendOrPostCallback(delegate(Object e)
				{
					// setup here
					Initialize(ms);
				}), null);
		}

		/// <summary>
		/// Order matters here: the cookie must be read and the root sized before ModelChanged is
		/// hooked at the end. Any early return below therefore leaves the document with no sync at
		/// all, because OnModelChanged is never subscribed.
		/// </summary>
		private void Initialize(ModelService ms)
		{
            // Get the document cookie from Uid
            ModelProperty prop = ms.Root.Properties.Find("Uid");
            // A root without a Uid property gets no cookie, no root initialization and no change
            // handler.
            if (null == prop)
            {
                return;
            }

            // Only a non-empty string Uid is accepted; a null, non-string or empty value also ends
            // initialization without subscribing.
            object val = prop.Value.GetCurrentValue();
            string strCookie = val as string;
            if (String.IsNullOrEmpty(strCookie))
                return;
            // The Uid text is parsed as an unsigned 32-bit decimal number and kept for the server
            // requests in HasRedoStackOrXamlActive and UpdateWrapper.
            docCookie = UInt32.Parse(strCookie);

            // A Window root is always initialized. A UserObject root is initialized only while its
            // PBWidth is not set in the markup, so existing PB sizes are left to the model.
            if (ms.Root.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Window) ||
                (ms.Root.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.UserObject) && !ms.Root.Properties["PBWidth"].IsSet))
            {
                //only initialize root/window mode details for the root object in the design surface.
                if (null == ms.Root.Parent)
                {
                    // Copies missing size, color, title, tag and cursor values onto the live root
                    // instance; see InitializeRootWinUO.
                    InitializeRootWinUO(ms.Root);
                }
            }
                            
			// Subscribe to model changed event.
			ms.ModelChanged += OnModelChanged;
		}

        /// <summary>
        /// Handles one ModelChanged event in two phases: added items first, then changed
        /// properties. Several conditions return from the whole handler, which skips the property
        /// phase as well, so a change event carrying both kinds of change can end after the first
        /// phase.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand)]
		private
        void OnModelChanged(Object sender, ModelChangedEventArgs args)
		{
            // check the unique name first
            INamingService nameService = this.Context.Services.GetService<INamingService>();
            // If any added item has a non-empty name the naming service reports as not unique, the
            // handler stops. Both the added-item sync and the property sync are skipped for this
            // event.
            if (null != nameService)
            {
                foreach (ModelItem item in args.ItemsAdded)
                {
                    if (!String.IsNullOrEmpty(item.Name) && !nameService.IsUniqueName(item.Name))
                        return;
                }
            }

            // items collects added items that already have a view and are deferred. waitItem only
            // records that at least one such item exists, so the deferred pass is scheduled only
            // when needed.
            ArrayList items = new ArrayList();
            ModelItem waitItem = null;

            foreach (ModelItem mi in args.ItemsAdded)
            {
                // Returning here ends the whole event, so property changes delivered with the root
                // are not synced either.
                if (mi == mi.Root)
                {
                    // user set the width/height in expression blend
                    return;
                }

                bool isRoot = false;
                ModelItem pItem = mi.Parent;
                // A parentless added item that is not the root also ends the handler for the
                // entire event, including any later added items.
                if (pItem == null) return;
                // Walks up the ancestors to the nearest UserObject. If that UserObject is the top
                // of the tree, the item belongs to the edited surface and isRoot stays false. If
                // that UserObject has a parent of its own, the item sits inside a nested user
                // object and isRoot becomes true, which skips it. Items with no UserObject
                // ancestor keep isRoot false and are synced.
                while (null != pItem)
                {
                    if (pItem.ItemType == typeof(UserObject) && null == pItem.Parent)
                    {
                        isRoot = false;
                        break;
                    }
                    else if (pItem.ItemType == typeof(UserObject) && null != pItem.Parent)
                    {
                        isRoot = true;
                        break;
                    }
                    pItem = pItem.Parent;
                }

                if (!isRoot)
                {
                    // Added items that already have a view are deferred so their rendered size is
                    // known, except Tab, which is synced at once. Items without a view are synced
                    // immediately.
                    if (null != mi.View)
                    {
                        waitItem = mi;
                        if (mi.ItemType == typeof(Tab))
                        {
                            DoSyncAdd(mi);
                        }
                        else
                        {
                            items.Add(mi);
                        }
                    }
                    else
                    {
                        DoSyncAdd(mi);
                    }
                }
            }

            // Runs the deferred batch at Background priority, after layout and render, so
            // DoSyncAdd can compare each view's RenderSize with the model size.
            if (null != waitItem && 0 < items.Count)
            {
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                    new SendOrPostCallback(delegate(Object e)
                    {
                        DoSyncAdd(items);
                    }), null);
            }

            try
            {
                // pItems and props are filled in step: entry i of pItems is the owner of entry i
                // of props. DoSyncChange depends on this pairing.
                ArrayList pItems = new ArrayList();
                ArrayList props = new ArrayList();
                ModelItem pProp = null;

                foreach (ModelProperty prop in args.PropertiesChanged)
                {
                    ModelItem pItem = prop.Parent;
                    // pProp ends up as the owner of the last changed property that has a view. Its
                    // only use is to decide whether the sync is deferred.
                    if (null != pItem.View)
                    {
                        pProp = pItem;
                    }

                    pItems.Add(prop.Parent);
                    props.Add(prop);
                }

                // When more than one property changed and the first one is PBWidth, PBHeight, X or
                // Y, the batch is not synced at all. Later entries in the batch are skipped along
                // with the first.
                if (1 < props.Count && (((ModelProperty)props[0]).Name.Equals("PBWidth")
                    || ((ModelProperty)props[0]).Name.Equals("PBHeight")
                    || ((ModelProperty)props[0]).Name.Equals("X")
                    || ((ModelProperty)props[0]).Name.Equals("Y")))
                {
                    return;
                }
                else if (0 < props.Count && (((ModelProperty)props[0]).Name.Equals("Children")
                    || ((ModelProperty)props[0]).Name.Equals("Items")
                    || ((ModelProperty)props[0]).Name.Equals("Name")
                    || String.IsNullOrEmpty(((ModelProperty)props[0]).Parent.ItemType.Namespace)
                    || !((ModelProperty)props[0]).Parent.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls")))
                {
                    return;
                }

                // If any owner has a view, the sync waits for the Background pass so computed and
                // actual values reflect the new layout; otherwise it runs right away.
                if (null != pProp)
                {
                    // call this function post rendering
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                        new SendOrPostCallback(delegate(Object e)
                    {
                        DoSyncChange(props, pItems);
                    }), null);
                }
                else
                {
                    DoSyncChange(props, pItems);
                }
                // Reset on every pass that reaches this point. When DoSyncChange was deferred,
                // this runs before the deferred sync does.
                bIgnoreModelChanged = false;
            }
            catch (KeyNotFoundException exption)
            {
            }
		}

        /// <summary>
        /// Applies the follow-up edits for a batch of changed properties. props and mItems are
        /// parallel lists, with mItems[i] owning props[i]. Root Window and top-level UserObject
        /// items get title, color and size mirroring. Child controls that are drag or draw objects
        /// get control-specific mirroring, then layout sync that depends on whether the parent is a
        /// Canvas, a Grid, a Dock/Stack/Wrap panel or another container.
        /// </summary>
        private void DoSyncChange(ArrayList props, ArrayList mItems)
        {
            // An empty batch opens no editing scope and changes nothing.
            if (0 == mItems.Count)
            {
                return;
            }

            // One editing scope, opened on the first owner, groups every write for the whole
            // batch; the finally block below completes or reverts it once.
            using (ModelEditingScope scope = ((ModelItem)mItems[0]).BeginEdit("Update position and size"))
            {
                // The enumerator walks mItems in step with props: each MoveNext pairs the next
                // property with its owner.
                IEnumerator enumerator = mItems.GetEnumerator();

                try
                {
                    foreach (ModelProperty prop in props)
                    {
                            enumerator.MoveNext();
                            // Roots are a Window, or a parentless UserObject whose PBWidth is set.
                            // The parentless UserObject case is the one Initialize skips.
                            ModelItem item = (ModelItem)enumerator.Current;

                            //Window and Userobject are the Root Objects on the Design Surface
                           if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Window)
                            || (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.UserObject) && 
                                null == item.Parent 
                                && item.Properties["PBWidth"].IsSet))
                            {
                                // Title and PBTitle mirror each other. The side that changed is
                                // copied as a string to the other side.
                                if (prop.Name.Equals("Title"))
                                {
                                    item.Properties["PBTitle"].SetValue(((Object)(item.Properties["Title"].Value.GetCurrentValue())).ToString());
                                }
                                else if (prop.Name.Equals("PBTitle"))
                                {
                                    item.Properties["Title"].SetValue(((Object)(item.Properties["PBTitle"].Value.GetCurrentValue())).ToString());
                                }
                                // BackColor, FillColor and BorderColor are mapped to brushes and
                                // back; see SyncColors.
                                SyncColors(item, prop);

                                if (prop.Name.Equals("Width"))
                                {

                                    // A Width that fails to parse becomes 0, not NaN, so the first
                                    // branch runs and convertXValue also turns the unparsable
                                    // value into 0. A NaN width, which WPF uses for an unset or
                                    // Auto width, takes PBWidth from ActualWidth instead.
                                    double val = 0;
                                    try
                                    {
                                        val = double.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        val = 0;
                                    }

                                    if (!double.IsNaN(val))
                                    {
                                        item.Properties["PBWidth"].SetValue(
                                            convertXValue(prop.Value.GetCurrentValue()));
                                    }
                                    else
                                    {
                                        item.Properties["PBWidth"].SetValue(
                                            convertXValue(item.Properties["ActualWidth"].ComputedValue));
                                    }
                                }

                                if (prop.Name.Equals("Height"))
                                {

                                    // Same rule as Width: a NaN height takes PBHeight from
                                    // ActualHeight, and anything else is converted directly.
                                    double val = 0;
                                    try
                                    {
                                        val = double.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        val = 0;
                                    }

                                    if (!double.IsNaN(val))
                                    {
                                        item.Properties["PBHeight"].SetValue(
                                            convertYValue(prop.Value.GetCurrentValue()));
                                    }
                                    else
                                    {
                                        item.Properties["PBHeight"].SetValue(
                                            convertYValue(item.Properties["ActualHeight"].ComputedValue));
                                    }
                                    
                                }

                                // Converts the new PBWidth units to pixels, but only when Width
                                // currently holds a number. An auto-sized root keeps Width as NaN
                                // instead of getting a fixed pixel width.
                                if (prop.Name.Equals("PBWidth"))
                                {
                                    // convert to pixel to actual size
                                    ModelProperty widthProp = item.Properties.Find("Width");
                                    double widthVal = 0;
                                    try
                                    {
                                        widthVal = double.Parse(((Object)(widthProp.Value.GetCurrentValue())).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        widthVal = 0;
                                    }

                                    if (!double.IsNaN(widthVal))
                                    {
                                        item.Properties["Width"].SetValue(convertToXValue(prop.Value.GetCurrentValue()));
                                    }
                                }
                                // PBHeight changes are converted to pixels only when the current
                                // Height is not NaN, mirroring the PBWidth case.
                                if (prop.Name.Equals("PBHeight"))
                                {
                                    ModelProperty heightProp = item.Properties.Find("Height");
                                    double heightVal = 0;
                                    try
                                    {
                                        heightVal = double.Parse(((Object)(heightProp.Value.GetCurrentValue())).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        heightVal = 0;
                                    }

                                    if (!double.IsNaN(heightVal))
                                    {
                                        item.Properties["Height"].SetValue(convertToYValue(prop.Value.GetCurrentValue()));
                                    }
                                }

                            }

                            // when the item's parent is null, don't sync
                            if (null == item.Parent)
                            {
                                // Items without a parent, including the roots handled above, get
                                // nothing further.
                                continue;
                            }

                            // Only call data path function if the ModelItem is part of our design surface.
                            if (ControlDefaults.isDragObject(item.ItemType) || ControlDefaults.isDrawObject(item.ItemType))
                            {
                                // Child drag and draw objects get the same color mirroring as
                                // roots.
                                SyncColors(item, prop);

                                // GroupBox keeps Header and Text equal. Whichever one changed is
                                // copied to the other as a string.
                                if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.GroupBox))
                                {
                                    if(prop.Name.Equals("Header"))
                                    {
                                        item.Properties["Text"].SetValue(((Object)(item.Properties["Header"].Value.GetCurrentValue())).ToString());
                                    }
                                    else if(prop.Name.Equals("Text"))
                                    {
                                        item.Properties["Header"].SetValue(((Object)(item.Properties["Text"].Value.GetCurrentValue())).ToString());
                                    }
                                }

                                if (prop.Name.Equals("Name"))
                                {
                                    // Names are stored in lower case. For example, a 45-character
                                    // name is cut to its first 40 characters after a message box
                                    // says so. An empty name is not written back.
                                    string strName = ((Object)(prop.Value.GetCurrentValue())).ToString().ToLowerInvariant();
                                    if(40 < strName.Length)
                                    {
                                        Guard.Show("Name cannot be greater than 40 characters.  Shortened to 40 characters.", "EvmeLin .NET");
                                        item.Properties["Name"].SetValue(strName.Substring(0, 40));
                                    }
                                    else if (!String.IsNullOrEmpty(strName))
                                    {
                                        item.Properties["Name"].SetValue(strName);
                                    }
                                }

                                // A Text change keeps the control's current PBWidth. Width is set
                                // to that many units converted to pixels, and PBWidth is then
                                // written back explicitly.
                                if (prop.Name.Equals("Text"))
                                {
                                    //keep the current width; if width is NaN, leave it as it is
                                    short PBWidth = 0;
                                    try
                                    {
                                        // If PBWidth's computed value does not parse as a short,
                                        // PBWidth stays 0, and 0 is what gets converted and
                                        // written.
                                        PBWidth = short.Parse(((Object)(item.Properties["PBWidth"].ComputedValue)).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        //ignore the empty case
                                    }

                                    ModelProperty widthProp = item.Properties.Find("Width");
                                    double widthVal = 0;
                                    try
                                    {
                                        widthVal = double.Parse(((Object)(widthProp.Value.GetCurrentValue())).ToString());
                                    }
                                    catch (Exception exption)
                                    {
                                        widthVal = 0;
                                    }

                                    // Width is fixed only when it currently holds a number. A NaN
                                    // (auto) width is left as it is, but PBWidth is written either
                                    // way.
                                    if (!double.IsNaN(widthVal))
                                    {
                                        item.Properties["Width"].SetValue(
                                            convertToXValue(PBWidth));
                                    }

                                    // sync to PBWidth
                                    item.Properties["PBWidth"].SetValue(PBWidth);
                                }

                                // PBFirstDayOfWeek is matched by name, ignoring case, to a
                                // System.DayOfWeek. Any text that matches none of Monday through
                                // Saturday, including "sunday", maps to Sunday.
                                if (item.ItemType == typeof(MonthCalendar))
                                {
                                    //Convert Day of week and set dependant property
                                    if (prop.Name.Equals("PBFirstDayOfWeek"))
                                    {
                                        string tempPBFirstDayOfWeek = ((Object)item.Properties["PBFirstDayOfWeek"].Value.GetCurrentValue()).ToString();
                                        System.DayOfWeek dayOfWeek = System.DayOfWeek.Sunday;

                                        if (tempPBFirstDayOfWeek.ToLowerInvariant() == "monday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Monday;
                                        }
                                        else if (tempPBFirstDayOfWeek.ToLowerInvariant() == "tuesday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Tuesday;
                                        }
                                        else if (tempPBFirstDayOfWeek.ToLowerInvariant() == "wednesday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Wednesday;
                                        }
                                        else if (tempPBFirstDayOfWeek.ToLowerInvariant() == "thursday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Thursday;
                                        }
                                        else if (tempPBFirstDayOfWeek.ToLowerInvariant() == "friday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Friday;
                                        }
                                        else if (tempPBFirstDayOfWeek.ToLowerInvariant() == "saturday")
                                        {
                                            dayOfWeek = System.DayOfWeek.Saturday;
                                        }
                                        item.Properties["FirstDayOfWeek"].SetValue(dayOfWeek);
                                    }

                                    // The reverse mapping from FirstDayOfWeek to PBWeekDay works
                                    // the same way, falling back to pbSunday.
                                    if (prop.Name.Equals("FirstDayOfWeek"))
                                    {
                                        string tempFirstDayOfWeek = ((Object)item.Properties["FirstDayOfWeek"].Value.GetCurrentValue()).ToString();
                                        PBWeekDay pbWeekDay = PBWeekDay.pbSunday;
                                        if (tempFirstDayOfWeek.ToLowerInvariant() == "monday")
                                        {
                                            pbWeekDay = PBWeekDay.pbMonday;
                                        }
                                        else if (tempFirstDayOfWeek.ToLowerInvariant() == "tuesday")
                                        {
                                            pbWeekDay = PBWeekDay.pbTuesday;
                                        }
                                        else if (tempFirstDayOfWeek.ToLowerInvariant() == "wednesday")
                                        {
                                            pbWeekDay = PBWeekDay.pbWednesday;
                                        }
                                        else if (tempFirstDayOfWeek.ToLowerInvariant() == "thursday")
                                        {
                                            pbWeekDay = PBWeekDay.pbThursday;
                                        }
                                        else if (tempFirstDayOfWeek.ToLowerInvariant() == "friday")
                                        {
                                            pbWeekDay = PBWeekDay.pbFriday;
                                        }
                                        else if (tempFirstDayOfWeek.ToLowerInvariant() == "saturday")
                                        {
                                            pbWeekDay = PBWeekDay.pbSaturday;
                                        }

                                        item.Properties["PBFirstDayOfWeek"].SetValue(pbWeekDay);
                                    }
                                }

                                if (item.ItemType == typeof(EditMask))
                                {
                                    // Handles the mutual exclusion between Spin and
                                    // DropDownCalendar and the mask presets; see syncEditMask.
                                    syncEditMask(item, prop);
                                }

                                if (item.ItemType == typeof(DatePicker))
                                {
                                    // Sets ValueSet and ShowUpDown; see syncDatePicker.
                                    syncDatePicker(item, prop);
                                }
                                if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Line))
                                {
                                    // Line needs its own handling, and every other type except
                                    // TabPage goes through the general branch below. On a Canvas,
                                    // writing a property's computed value back makes it an
                                    // explicit model value. A position or size change re-writes
                                    // the matching Begin/End coordinates, and a coordinate change
                                    // re-writes the matching Canvas offset and size.
                                    if (item.Parent.ItemType.Name == "Canvas")
                                    {
                                        //sync begin/end values with Width, Height, Canvas.Left and Canvas.Top
                                        if (prop.Name.Equals("Canvas.Left") || prop.Name.Equals("Width"))
                                        {
                                            item.Properties["BeginX"].SetValue(item.Properties["BeginX"].ComputedValue);
                                            item.Properties["EndX"].SetValue(item.Properties["EndX"].ComputedValue);
                                        }
                                        else if (prop.Name.Equals("Canvas.Top") || prop.Name.Equals("Height"))
                                        {
                                            item.Properties["BeginY"].SetValue(item.Properties["BeginY"].ComputedValue);
                                            item.Properties["EndY"].SetValue(item.Properties["EndY"].ComputedValue);
                                        }
                                        else if (prop.Name.Equals("BeginX") || prop.Name.Equals("EndX"))
                                        {
                                            item.Properties["Canvas.Left"].SetValue(item.Properties["Canvas.Left"].ComputedValue);
                                            item.Properties["Width"].SetValue(item.Properties["Width"].ComputedValue);
                                        }
                                        else if (prop.Name.Equals("BeginY") || prop.Name.Equals("EndY"))
                                        {
                                            item.Properties["Canvas.Top"].SetValue(item.Properties["Canvas.Top"].ComputedValue);
                                            item.Properties["Height"].SetValue(item.Properties["Height"].ComputedValue);
                                        }
                                    }
                                    else if (item.Parent.ItemType.Name == "Grid")
                                    {
                                        // A Line inside a Grid gets margin and coordinate handling
                                        // from syncGridProps.
                                        syncGridProps(item, prop);
                                    }
                                    if (prop.Name.Equals("LineThickness"))
                                    {
                                        // A thickness change re-writes every coordinate and both
                                        // size properties from their computed values, on any
                                        // parent.
                                        item.Properties["BeginX"].SetValue(item.Properties["BeginX"].ComputedValue);
                                        item.Properties["EndX"].SetValue(item.Properties["EndX"].ComputedValue);
                                        item.Properties["BeginY"].SetValue(item.Properties["BeginY"].ComputedValue);
                                        item.Properties["EndY"].SetValue(item.Properties["EndY"].ComputedValue);
                                        item.Properties["Width"].SetValue(item.Properties["Width"].ComputedValue);
                                        item.Properties["Height"].SetValue(item.Properties["Height"].ComputedValue);
                                    }
                                }
                                else if (item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.TabPage))
                                {
                                

                                    //if content got changed
                                    if (prop.Name.Equals("Content") && ControlDefaults.hasTextAsContent(item.ItemType))
                                    {
                                        // Content to Text: string content is copied to Text, and
                                        // null content clears Text. Non-string content, such as an
                                        // element pasted in XAML, leaves Text unchanged.
                                        string strText = string.Empty;

                                        //handle this case:
                                        //xaml pasted into design side.
                                        ModelItem itemContentValue = item.Properties["Content"].Value;
                                        
                                        if (null != itemContentValue && itemContentValue.ItemType != null)
                                        {
                                            if (itemContentValue.ItemType == typeof(string))
                                            {
                                                strText = item.Content.Value.GetCurrentValue().ToString();

                                                item.Properties["Text"].SetValue(strText);
                                            }
                                        }
                                        else if (null == itemContentValue)
                                        {
                                            //the content is empty
                                            item.Properties["Text"].SetValue(string.Empty);
                                        }

                                    }

                                    //if text got changed
                                    if (prop.Name.Equals("Text") && ControlDefaults.hasTextAsContent(item.ItemType))
                                    {
                                        // Text to Content applies only when Content is already
                                        // set. Whitespace-only text clears Content, and any other
                                        // text becomes the content.
                                        string strText = string.Empty;

                                        strText = ((Object)item.Properties["Text"].ComputedValue).ToString();

                                        if(item.Content.IsSet) 
                                        {
                                            // PBWidth and PBHeight are captured before the content
                                            // write and restored afterward if either changed. If a
                                            // cast fails during capture, the value not yet
                                            // captured stays 0.
                                            short origPBWidth = 0;
                                            short origPBHeight = 0;
                                            
                                            try
                                            {
                                                origPBWidth = (short)item.Properties["PBWidth"].ComputedValue;
                                                
                                                origPBHeight = (short)item.Properties["PBHeight"].ComputedValue;
                                            }
                                            catch (Exception exption)
                                            {
                                                //keep empty catch, do not throw exption
                                            }

                                            if(String.IsNullOrEmpty(strText.Trim()))
                                            {
                                                item.Content.ClearValue();
                                           }
                                            else
                                            {
                                                item.Content.SetValue(strText);
                                            }

                                            // keep the original size
                                            try
                                            {
                                                if(origPBWidth != (short)item.Properties["PBWidth"].ComputedValue)
                                                {
                                                   item.Properties["PBWidth"].SetValue(origPBWidth);
                                               }
                                                if (origPBHeight != (short)item.Properties["PBHeight"].ComputedValue)
                                                {
                                                   item.Properties["PBHeight"].SetValue(origPBHeight);
                                               }
                                           }
                                            catch (Exception exption)
                                            {
                                                //keep empty catch, do not throw exption
                                            }
                                          }
                                        }

                                    if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Line) 
                                        || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Oval) 
                                        || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Rectangle) 
                                        || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.RoundRectangle))
                                   {
                                        //a changed line style refreshes the line thickness
                                        if (prop.Name.Equals("LineStyle"))
                                        {
                                            // A LineStyle change on a Line, Oval, Rectangle or
                                            // RoundRectangle re-writes LineThickness from its
                                            // computed value.
                                            item.Properties["LineThickness"].SetValue(item.Properties["LineThickness"].ComputedValue);
                                        }
                                   }

                                    //a manually changed size turns off OriginalSize
                                    if (prop.Name.Equals("PBHeight")
                                        || prop.Name.Equals("PBWidth")
                                        || prop.Name.Equals("Height")
                                        || prop.Name.Equals("Width"))
                                    {
                                        // Changing any size property by hand sets OriginalSize to
                                        // false on controls that have it, unless
                                        // bIgnoreModelChanged is set.
                                        if (!bIgnoreModelChanged)
                                        {
                                            ModelProperty origSize = item.Properties.Find("OriginalSize");
                                            if (null != origSize)
                                            {
                                                item.Properties["OriginalSize"].SetValue(false);
                                            }
                                        }
                                    }

                                    //OriginalSize set back: refresh the size properties
                                    if (prop.Name.Equals("OriginalSize") && (bool)(item.Properties["OriginalSize"].Value.GetCurrentValue()))
                                    {
                                        // When OriginalSize is turned back on, all four size
                                        // properties are re-written from their computed values.
                                        // The flag is then set so later size changes in this
                                        // batch, or in later passes before OnModelChanged clears
                                        // it, do not turn OriginalSize off again.
                                        item.Properties["PBWidth"].SetValue(item.Properties["PBWidth"].ComputedValue);
                                        item.Properties["PBHeight"].SetValue(item.Properties["PBHeight"].ComputedValue);
                                        item.Properties["Width"].SetValue(item.Properties["Width"].ComputedValue);
                                        item.Properties["Height"].SetValue(item.Properties["Height"].ComputedValue);
                                        bIgnoreModelChanged = true;
                                    }
                                    
                                    //DropDownListBox: when AllowEdit is turned off, refresh ShowList.
                                    if (prop.Name.Equals("AllowEdit")
                                        && ((Object)(prop.Value.GetCurrentValue())).ToString().ToLowerInvariant() == "false")
                                    {
                                        // For both drop-down list types, turning AllowEdit off
                                        // re-writes ShowList's computed value.
                                        if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownListBox)
                                            || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownPictureListBox))
                                        {
                                            item.Properties["ShowList"].SetValue(item.Properties["ShowList"].ComputedValue);
                                        }
                                    }

                                    //DropDownListBox: when ShowList is turned on, refresh AllowEdit.
                                    if (prop.Name.Equals("ShowList")
                                        && ((Object)(prop.Value.GetCurrentValue())).ToString().ToLowerInvariant() == "true")
                                    {
                                        // Turning ShowList on re-writes AllowEdit's computed value
                                        // for the same two types.
                                        if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownListBox)
                                            || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownPictureListBox))
                                        {
                                            item.Properties["AllowEdit"].SetValue(item.Properties["AllowEdit"].ComputedValue);
                                        }
                                    }

                                    //apply the text case to the text
                                    if ((prop.Name.Equals("Text") || prop.Name.Equals("TextCase")) 
                                        && (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.SingleLineEdit)
                                        || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.MultiLineEdit)))
                                    {
                                        // TextCase is compared without regard to case. "upper" and
                                        // "lower" rewrite Text in that case; any other value
                                        // leaves Text as typed.
                                        string tempTextValue = ((Object)(item.Properties["Text"].Value.GetCurrentValue())).ToString();
                                        string tempTextCaseValue = ((Object)(item.Properties["TextCase"].Value.GetCurrentValue())).ToString().ToLowerInvariant(); ;
                                        if (tempTextCaseValue.Equals("upper"))
                                        {
                                            item.Properties["Text"].SetValue(tempTextValue.ToUpperInvariant());
                                        }
                                        else if (tempTextCaseValue.Equals("lower"))
                                        {
                                            item.Properties["Text"].SetValue(tempTextValue.ToLowerInvariant());
                                        }
                                    }
                                    // Children of a Grid get margin-based layout sync from
                                    // syncGridProps. Content changes are left out because they
                                    // carry no layout data.
                                    if (item.Parent.ItemType.Name == "Grid")
                                    {
                                        if (!prop.Name.Equals("Content"))
                                        {
                                            syncGridProps(item, prop);
                                        }
                                    }
                                    else
                                    {

                                        //for all other items
                                        if (item.Parent.ItemType.Name == "Canvas")
                                        {
                                            //sync X and Y with Canvas.Left and Canvas.Top
                                            if (prop.Name.Equals("Canvas.Left"))
                                            {
                                                item.Properties["X"].SetValue(convertXValue(prop.Value.GetCurrentValue()));
                                            }
                                            else if (prop.Name.Equals("Canvas.Top"))
                                            {
                                                item.Properties["Y"].SetValue(convertYValue(prop.Value.GetCurrentValue()));
                                            }
                                            else if (prop.Name.Equals("X"))
                                            {
                                                item.Properties["Canvas.Left"].SetValue(convertToXValue(prop.Value.GetCurrentValue()));
                                            }
                                            else if (prop.Name.Equals("Y"))
                                            {
                                                item.Properties["Canvas.Top"].SetValue(convertToYValue(prop.Value.GetCurrentValue()));
                                            }                                        

                                        }
                                       
                                        if (prop.Name.Equals("ShowList"))
                                        {
                                            // Resizes the control for its ShowList state; see
                                            // syncHeightforShowList.
                                            syncHeightforShowList(item);
                                            if ((item.Parent.ItemType.Name == "UserObject") && ((bool)(item.Properties["ShowList"].ComputedValue) == false))
                                            {
                                                // When ShowList is off and the parent's type is
                                                // named UserObject, the parent's Height is also set
                                                // to 27 pixels.
                                                item.Parent.Properties["Height"].SetValue((double)27);
                                            }
                                        }

                                        // Drop-down lists with ShowList off are excluded from
                                        // height sync, so their PBHeight and Height are not tied
                                        // together here.
                                        if (!SyncHeightException(item))
                                        {
                                            if (prop.Name.Equals("Height"))
                                            {

                                                double val = 0;
                                                try
                                                {
                                                    val = double.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                                                }
                                                catch (Exception exption)
                                                {
                                                    val = 0;
                                                }
                                                // In a Dock, Stack or Wrap panel, PBHeight is
                                                // re-written from its own computed value rather than
                                                // from the new Height. NaN heights elsewhere fall
                                                // back to ActualHeight.
                                                if (IsNonCanvasGridPanel(item.Parent.ItemType.Name))
                                                {
                                                    item.Properties["PBHeight"].SetValue(item.Properties["PBHeight"].ComputedValue);
                                                }
                                                else if (!double.IsNaN(val))
                                                {
                                                    item.Properties["PBHeight"].SetValue(convertYValue(prop.Value.GetCurrentValue()));
                                                }
                                                else
                                                {
                                                    item.Properties["PBHeight"].SetValue(convertYValue(item.Properties["ActualHeight"].ComputedValue));
                                                }
                                                // A control directly inside the top-level UserObject
                                                // passes the same Height value up to that
                                                // UserObject.
                                                if (item.Parent.IsItemOfType(typeof(UserObject))
                                                    && (null == item.Parent.Parent))
                                                {
                                                    item.Parent.Properties["Height"].SetValue(
                                                        prop.Value.GetCurrentValue());
                                                }
                                            }


                                            else if (prop.Name.Equals("PBHeight"))
                                            {
                                                ModelProperty heightProp = item.Properties.Find("Height");
                                                double heightVal = 0;
                                                try
                                                {
                                                    heightVal = double.Parse(((Object)(heightProp.Value.GetCurrentValue())).ToString());
                                                }
                                                catch (Exception exption)
                                                {
                                                    heightVal = 0;
                                                }

                                                // In a Dock, Stack or Wrap panel, a PBHeight of 0
                                                // makes Height "Auto". This reads the value as a
                                                // short. Elsewhere the units become pixels, unless
                                                // Height is currently NaN.
                                                if ((IsNonCanvasGridPanel(item.Parent.ItemType.Name)) && ((short)(prop.Value.GetCurrentValue()) == 0))
                                                {
                                                    item.Properties["Height"].SetValue("Auto");
                                                }
                                                else if (!double.IsNaN(heightVal))
                                                {
                                                    item.Properties["Height"].SetValue(convertToYValue(prop.Value.GetCurrentValue()));
                                                }
                                            }
                                        }

                                        // Width follows the same rules as Height above, but
                                        // without the drop-down exception.
                                        if (prop.Name.Equals("Width"))
                                        {

                                            double val = 0;
                                            try
                                            {
                                                val = double.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                                            }
                                            catch (Exception exption)
                                            {
                                                val = 0;
                                            }

                                            if (IsNonCanvasGridPanel(item.Parent.ItemType.Name))
                                            {
                                                item.Properties["PBWidth"].SetValue(item.Properties["PBWidth"].ComputedValue);
                                            }
                                            else
                                                 if (!double.IsNaN(val))
                                            {
                                                item.Properties["PBWidth"].SetValue(convertXValue(prop.Value.GetCurrentValue()));
                                            }
                                            else
                                            {
                                                item.Properties["PBWidth"].SetValue(
                                                    convertXValue(item.Properties["ActualWidth"].ComputedValue));
                                            }
                                            // A control directly inside the top-level UserObject
                                            // passes the same Width value up to that UserObject.
                                            if (item.Parent.IsItemOfType(typeof(UserObject))
                                                && (null == item.Parent.Parent))
                                            {
                                                item.Parent.Properties["Width"].SetValue(
                                                    prop.Value.GetCurrentValue());
                                            }
                                        }


                                        else if (prop.Name.Equals("PBWidth"))
                                        {
                                            ModelProperty widthProp = item.Properties.Find("Width");
                                            double widthVal = 0;
                                            try
                                            {
                                                widthVal = double.Parse(((Object)(widthProp.Value.GetCurrentValue())).ToString());
                                            }
                                            catch (Exception exption)
                                            {
                                                widthVal = 0;
                                            }

                                            // In a Dock, Stack or Wrap panel, a PBWidth of 0 makes
                                            // Width "Auto". Otherwise PBWidth converts to pixels,
                                            // unless Width is NaN.
                                            if ((IsNonCanvasGridPanel(item.Parent.ItemType.Name)) && ((short)(prop.Value.GetCurrentValue()) == 0))
                                            {
                                                item.Properties["Width"].SetValue("Auto");
                                            }
                                            else if (!double.IsNaN(widthVal))
                                            {
                                                item.Properties["Width"].SetValue(convertToXValue(prop.Value.GetCurrentValue()));
                                            }
                                        }
                                    }
               
                                }
                            }

                    }
                }
                catch (KeyNotFoundException exption)
                {
                    //swallow the exception
                }

                finally
                {
                    try
                    {
                            // Commits every write made for the batch. If committing raises an
                            // InstanceBuilderException, all of them are reverted together; other
                            // exceptions from Complete propagate.
                            scope.Complete();
                    }
                    catch (Microsoft.Expression.DesignModel.Core.InstanceBuilderException pex)
                    {
                        // There was an error processing the edit
                        scope.Revert();
                    }
                }
            }
        }

        /// <summary>
        /// Syncs each deferred added item in list order through the single-item overload.
        /// </summary>
        private void DoSyncAdd(ArrayList mItems)
        {
            foreach (ModelItem item in mItems)
            {
                DoSyncAdd(item);
            }
        }

        /// <summary>
        /// Gives a newly added control an initial, consistent set of PB and WPF properties. Each
        /// item gets its own editing scope, and the scope is completed even when an early return or
        /// a null reference cuts the steps short.
        /// </summary>
        private void DoSyncAdd(ModelItem item)
        {
            if ((null != item) && (null != item.Parent))
            {
                // A Grid added inside a GroupBox makes the GroupBox itself be re-synced instead.
                if (item.ItemType == typeof(global::System.Windows.Controls.Grid) && item.Parent.ItemType == typeof(GroupBox))
                {
                    // if grid item is added, sync its group box instead
                    DoSyncAdd(item.Parent);
                    return;
                }
                // Only call data path function if the ModelItem is part of our design surface.
                if (ControlDefaults.isDragObject(item.ItemType) || ControlDefaults.isDrawObject(item.ItemType))
                {
                    // skip when there is a redo stack or the XAML view is active
                    if (HasRedoStackOrXamlActive(item))
                    {
                        // Nothing is written while the server reports a redo stack, or while the
                        // XAML view is active and the item sits at X=0, Y=0; see
                        // HasRedoStackOrXamlActive.
                        return;
                    }

                    using (ModelEditingScope scope = item.BeginEdit("Update position and size"))
                    {
                    try
                    {
                        try
                        {
                            if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.GroupBox))
                            {
                                // A new GroupBox takes its Header from Text.
                                item.Properties["Header"].SetValue(((Object)(item.Properties["Text"].Value.GetCurrentValue())).ToString());
                            }
                            //initialize unset date values of the DatePicker
                            if (item.ItemType == typeof(DatePicker))
                            {
                                if (!(item.Properties["Value"].IsSet))
                                {
                                    // An unset Value gets today's date plus the current time of
                                    // day, which is effectively DateTime.Now.
                                    DateTime tempTime = System.DateTime.Now;
                                    System.DateTime target = new DateTime(tempTime.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                                    target = target.Add(System.DateTime.Now.TimeOfDay);
                                    item.Properties["Value"].SetValue(target);
                                }
                                // Unset MaxDate and MinDate are written out with their default
                                // values, so they become explicit in the markup.
                                if (!( item.Properties["MaxDate"].IsSet))
                                {
                                    item.Properties["MaxDate"].SetValue(item.Properties["MaxDate"].DefaultValue);
                                }
                                if (!(item.Properties["MinDate"].IsSet))
                                {
                                    item.Properties["MinDate"].SetValue(item.Properties["MinDate"].DefaultValue);
                                }
                            }
                            if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Line))
                            {
                                // A new Line has its begin and end coordinates made explicit from
                                // their computed values.
                                item.Properties["BeginX"].SetValue(item.Properties["BeginX"].ComputedValue);
                                item.Properties["BeginY"].SetValue(item.Properties["BeginY"].ComputedValue);
                                item.Properties["EndX"].SetValue(item.Properties["EndX"].ComputedValue);
                                item.Properties["EndY"].SetValue(item.Properties["EndY"].ComputedValue);
                            }
                            else if (item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.TabPage))
                            {
                                //Parents can be grid or canvas
                                if (item.Parent.ItemType.Name == "Grid")
                                {
                                    // Grid children are handled entirely by syncGridProps in its
                                    // forced mode. This return still runs the finally block, which
                                    // clears text content and completes the scope.
                                    syncGridProps(item, null);
                                    return;
                                }
                                else if (item.Parent.ItemType.Name == "Canvas")
                                {
                                    // On a Canvas, X and Y are derived from the pixel offsets.
                                    item.Properties["X"].SetValue(
                                        convertXValue(item.Properties["Canvas.Left"].Value.GetCurrentValue()));
                                    item.Properties["Y"].SetValue(
                                        convertYValue(item.Properties["Canvas.Top"].Value.GetCurrentValue()));
                                }

                                int iResWidth = 0;
                                try
                                {
                                    // int.Parse accepts only whole-number text, so a NaN or
                                    // fractional computed Width becomes 0. That forces the size
                                    // comparison below to differ unless the view also renders 0
                                    // wide.
                                    iResWidth = int.Parse(((Object)(item.Properties["Width"].ComputedValue)).ToString());
                                }
                                catch (Exception exption)
                                {
                                    iResWidth = 0;
                                }
                                int iResHeight = 0;
                                try
                                {
                                    iResHeight = int.Parse(((Object)(item.Properties["Height"].ComputedValue)).ToString());
                                }
                                catch (Exception exption)
                                {
                                    iResHeight = 0;
                                }

                                if (null != item.View)
                                {
                                    // If the model size already matches the rendered size, or the
                                    // view has not rendered yet (0 by 0), Width and Height are
                                    // left alone. The width is compared after truncation to int;
                                    // the height is compared as a double.
                                    if (!((iResWidth == (int)item.View.RenderSize.Width) && (iResHeight == item.View.RenderSize.Height)))
                                    {
                                        if (!System.Windows.Size.Equals(item.View.RenderSize,
                                            new System.Windows.Size(0.0, 0.0)))
                                        {

                                            // A Tab whose model size is anything but 200 by 100
                                            // keeps its computed Width and Height. Otherwise,
                                            // including other control types, the rendered size is
                                            // written into Width and Height.
                                            if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Tab)
                                                && (iResWidth != 200 || iResHeight != 100))
                                            {
                                                item.Properties["Height"].SetValue(
                                                  item.Properties["Height"].ComputedValue);

                                                item.Properties["Width"].SetValue(
                                                   item.Properties["Width"].ComputedValue);
                                            }
                                            else
                                            {
                                                item.Properties["Width"].SetValue(
                                                item.View.RenderSize.Width);

                                                item.Properties["Height"].SetValue(
                                                item.View.RenderSize.Height);
                                            }
                                        }
                                    }
                                }
                                // PB sizes are made explicit last, from computed values that
                                // reflect the sizes just written.
                                item.Properties["PBHeight"].SetValue(
                                    item.Properties["PBHeight"].ComputedValue);
                                item.Properties["PBWidth"].SetValue(
                                    item.Properties["PBWidth"].ComputedValue);
                            }
                        }
                        catch (global::System.NullReferenceException exception)
                        {

                        }
                    }
                    finally
                    {
                        // Runs even after an early return or a swallowed exception. Controls that
                        // show Text as content have both Content and the Content property cleared,
                        // so the markup does not carry the text twice.
                        if (ControlDefaults.hasTextAsContent(item.ItemType))
                        {
                            //clean content
                            item.Content.ClearValue();
                            item.Properties["Content"].ClearValue();
                        }

                        try
                        {
                            // Any exception from committing the scope is ignored.
                            scope.Complete();
                        }
                        catch (Exception exception)
                        {
                        }
                    }
                    }
                }
            }
        }


        /// <summary>
        /// Fills in a root Window or UserObject instance on the design surface from its model
        /// values, and invalidates each touched property so the designer refreshes it. A scratch
        /// control is used as a converter: a PB-style property is set on it and its WPF counterpart
        /// is read back.
        /// </summary>
        internal void InitializeRootWinUO(ModelItem root)
        {
            if (root.IsItemOfType(typeof(Sybase.EvmeLin.WPF.Controls.Window)))
            {
                // pinstance is the live design-time window; win is a scratch Window that is never
                // shown.
                WindowInstance pinstance = root.View.PlatformObject as WindowInstance;
                Sybase.EvmeLin.WPF.Controls.Window win = new Sybase.EvmeLin.WPF.Controls.Window();

                double val = (Double)root.Properties["Height"].ComputedValue;
                // Only a NaN or zero Height is replaced, using the PBHeight-derived height of the
                // scratch window. The same rule applies to Width below.
                if (Double.IsNaN(val) || 0.0 == val)
                {
                    win.PBHeight = (short)root.Properties["PBHeight"].ComputedValue;
                    pinstance.Height = win.Height;
                    InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Height"));
                }
                val = (Double)root.Properties["Width"].ComputedValue;
                if (Double.IsNaN(val) || 0.0 == val)
                {
                    win.PBWidth = (short)root.Properties["PBWidth"].ComputedValue;
                    pinstance.Width = win.Width;
                    InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Width"));
                }

                // BackColor, PBTitle, PBTag and Pointer are always copied, whatever their current
                // WPF values are.
                win.BackColor = (int)root.Properties["BackColor"].ComputedValue;
                pinstance.Background = win.Background;
                InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Background"));


                win.PBTitle = (string)root.Properties["PBTitle"].ComputedValue;

                // Title is set on the live instance through the metadata helper's ReferenceStep
                // for System.Windows.Window's local Title property, rather than through a direct
                // property assignment.
                ReferenceStep refStep = WPFMetadataHelper.GetProperty(typeof(global::System.Windows.Window),
                MemberType.LocalProperty, "Title");

                refStep.SetValue(pinstance, win.Title);
                InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Title"));

                win.PBTag = (string)root.Properties["PBTag"].ComputedValue;
                pinstance.Tag = win.Tag;
                InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Tag"));

                win.Pointer = (string)root.Properties["Pointer"].ComputedValue;
                pinstance.Cursor = win.Cursor;
                InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.Window), "Cursor"));
            }
            else if (root.IsItemOfType(typeof(Sybase.EvmeLin.WPF.Controls.UserObject)))
            {
                // For a UserObject, the fallback sizes come from the model item of its content,
                // rootitem.
                UserObject uo = (root.View.PlatformObject as UserObject);

                ModelItem rootitem = root.Content.Value;
                UserObject newuo = new UserObject();

                // A NaN or zero height on the instance is replaced in two steps. It takes the
                // content's Height if that is a number other than 0; otherwise it takes the height
                // the scratch UserObject derives from the content's PBHeight.
                if (Double.IsNaN(uo.Height) || 0 == uo.Height)
                {
                    double val = (Double)rootitem.Properties["Height"].ComputedValue;
                    if (Double.IsNaN(val) || 0.0 == val)
                    {
                        newuo.PBHeight = (short)rootitem.Properties["PBHeight"].ComputedValue;
                        val = newuo.Height;
                    }

                    uo.Height = val;
                    InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.UserObject), "Height"));
                }

                if (Double.IsNaN(uo.Width) || 0 == uo.Width)
                {
                    double val = (Double)rootitem.Properties["Width"].ComputedValue;
                    if (Double.IsNaN(val) || 0.0 == val)
                    {
                        newuo.PBWidth = (short)rootitem.Properties["PBWidth"].ComputedValue;
                        val = newuo.Width;
                    }
                    uo.Width = val;
                    InvalidateProperty(root, new PropertyIdentifier(typeof(Sybase.EvmeLin.WPF.Controls.UserObject), "Width"));
                }
            }
        }
        /// <summary>
        /// Asks the ValueTranslationService to invalidate one property of an item. When the service
        /// is not available, nothing happens.
        /// </summary>
        internal static void InvalidateProperty(ModelItem item, PropertyIdentifier property)
        {
            ValueTranslationService vts = item.Context.Services.GetService<ValueTranslationService>();
            if (vts != null)
            {
                vts.InvalidateProperty(item, property);
            }
        }

        /// <summary>
        /// Makes one item's Width and Height NaN between two server requests. Unprotect is sent
        /// first and its completion awaited. Then the sizes are cleared, with failures ignored, and
        /// Undirty is sent in finally and awaited too. The wait handle is reset only before the
        /// first request.
        /// </summary>
        private void UpdateWrapper(ModelItem item)
        {
            IPBLoadUserObject instance = new pbLoadUserObject() as IPBLoadUserObject;
            var waitHandle = instance.ServerDoneSignal;
            waitHandle.Reset();

            instance.Unprotect(docCookie);

            waitHandle.WaitOne();

            
            try
            {
                item.Properties["Height"].SetValue(double.NaN);
                item.Properties["Width"].SetValue(double.NaN);


            }
            catch (Exception exp)
            {
            }
            finally
            {
                instance.Undirty(docCookie);
                waitHandle.WaitOne();
            }
        }

        /// <summary>
        /// Turns a pixel value of any type into X units. The value's text is parsed as a double and
        /// truncated to int before PBUnit converts it. For example, 100.7 becomes 100 pixels before
        /// conversion; null or non-numeric text converts 0.
        /// </summary>
        public static short convertXValue(object value)
        {
            int ret = 0;
            double val = 0;
            try
            {
                val = double.Parse(((Object)(value)).ToString());
            }
            catch (Exception exption)
            {
                val = 0;
            }

            ret = (int)(val);
            return (short)(PBUnit.XWPFPixelsToUnits(ret)); 
        }

        /// <summary>
        /// Same as convertXValue but uses the vertical conversion: pixel text is parsed, truncated
        /// to int, then converted to Y units.
        /// </summary>
        public static short convertYValue(object value)
        {
            int ret = 0;
            double val = 0;
            try
            {
                val = double.Parse(((Object)(value)).ToString());
            }
            catch (Exception exption)
            {
                val = 0;
            }

            ret = (int)(val);
            return (short)(PBUnit.YWPFPixelsToUnits(ret));
        }

        /// <summary>
        /// Turns X units into pixels. Only whole-number text parses, so null or text such as "12.5"
        /// is treated as 0 units.
        /// </summary>
        public static double convertToXValue(object value)
        {
            int val = 0;
            try
            {
                val = int.Parse(((Object)(value)).ToString());
            }
            catch (Exception exption)
            {
                val = 0;
            }

            return PBUnit.XUnitsToWPFPixels(val);
        }

        /// <summary>
        /// Vertical counterpart of convertToXValue. It also parses only whole-number text, treating
        /// anything else as 0 units.
        /// </summary>
        public static double convertToYValue(object value)
        {
            int val = 0;
            try
            {
                val = int.Parse(((Object)(value)).ToString());
            }
            catch (Exception exption)
            {
                val = 0;
            }

            return PBUnit.YUnitsToWPFPixels(val);
        }

        /// <summary>
        /// Keeps EditMask options consistent. DropDownCalendar and Spin exclude each other. A new
        /// Mask re-writes Text's computed value. A new MaskDataType installs a preset mask and
        /// sample text.
        /// </summary>
        private void syncEditMask(ModelItem item, ModelProperty prop)
        {
            bool textHasDataBinding = TextPropertyHasDataBinding(item);
            // handle gui option
            if (prop.Name.Equals("DropDownCalendar"))
            {
                // Only turning DropDownCalendar on switches Spin off; turning it off changes
                // nothing. The Spin branch mirrors this.
                bool val = bool.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                if (val)
                {
                    item.Properties["Spin"].SetValue(false);
                }
            }
            else if (prop.Name.Equals("Spin"))
            {
                bool val = bool.Parse(((Object)(prop.Value.GetCurrentValue())).ToString());
                if (val)
                {
                    item.Properties["DropDownCalendar"].SetValue(false);
                }
            }
            // handle mask
            else if (prop.Name.Equals("Mask"))
            {
                item.Properties["Text"].SetValue(item.Properties["Text"].ComputedValue);
            }
            else if (prop.Name.Equals("MaskDataType"))
            {
                // Data types are matched in lower case. number and decimal share one preset. An
                // unrecognised type writes an empty mask, and also empty text when Text is not
                // bound.
                string val = ((Object)(item.Properties["MaskDataType"].Value.GetCurrentValue())).ToString();

                string text = "";
                string mask = "";
                val = val.ToLowerInvariant();
                // set mask based on MaskDataType
                if (val == "string")
                {
                    text = "none";
                    mask = "xxxx";
                }
                else if (val == "number")
                {
                    text = "0.00";
                    mask = "##,###.00";
                }
                else if (val == "date")
                {
                    text = "00/00/0000";
                    mask = "mm/dd/yyyy";
                }
                else if (val == "time")
                {
                    text = "00:00:00:000";
                    mask = "hh:mm:ss:fff";
                }
                else if (val == "datetime")
                {
                    text = "00/00/0000 00:00:00:000";
                    mask = "mm/dd/yyyy hh:mm:ss:fff";
                }
                else if (val == "decimal")
                {
                    text = "0.00";
                    mask = "##,###.00";
                }

                item.Properties["Mask"].SetValue(mask);
                // A data-bound Text, whether a binding markup string or a Binding object, is kept
                // rather than overwritten with the sample text.
                if (!textHasDataBinding)
                {
                    item.Properties["Text"].SetValue(text);
                }
                // The drop-down calendar stays available only for the date type; every other type,
                // including unrecognised ones, turns it off.
                if (val != "date")
                {
                    item.Properties["DropDownCalendar"].SetValue(false);
                }
            }
        }

        /// <summary>
        /// Marks a DatePicker's Value as set, and ties ShowUpDown to the time format.
        /// </summary>
        private void syncDatePicker(ModelItem item, ModelProperty prop)
        {
            if (prop.Name.Equals("Value"))
            {
                DateTime dt = DateTime.Parse(((Object)(item.Properties["Value"].Value.GetCurrentValue())).ToString());
                DateTime defaultdt = DateTime.Parse(((Object)(item.Properties["Value"].DefaultValue)).ToString());

                DateTime item1 = dt.Date;
                // Only the date part is compared with the default value's date, using short date
                // strings. A changed time alone does not set ValueSet, and this method never sets
                // it back to false.
                if(item1.ToShortDateString() != defaultdt.Date.ToShortDateString())
                {
                    item.Properties["ValueSet"].SetValue(true);
                }
            }
            if(prop.Name.Equals("Format"))
            {
                string val = ((Object)(item.Properties["Format"].Value.GetCurrentValue())).ToString();
                // The format comparison is case-sensitive: only exactly "DtfTime" turns ShowUpDown
                // on, and any other format turns it off.
                if(val == "DtfTime")
                {
                    item.Properties["ShowUpDown"].SetValue(true);
                }
                else
                    item.Properties["ShowUpDown"].SetValue(false);
            }
        }

        /// <summary>
        /// Sets a drop-down list's pixel Height from ShowList. With the list shown, PBHeight is
        /// converted to pixels with a 27-pixel minimum; for example, a converted height of 20
        /// becomes 27. With the list hidden, Height is 27 pixels.
        /// </summary>
        private static void syncHeightforShowList(ModelItem item)
        {
            if (bool.Parse(((Object)(item.Properties["ShowList"].ComputedValue)).ToString()))
            {
                int pbHeight = (int)convertToYValue((item.Properties["PBHeight"].ComputedValue));
                if (pbHeight < 27) pbHeight = 27;
                item.Properties["Height"].SetValue((Double)(pbHeight));
            }
            else
            {
                item.Properties["Height"].SetValue((Double)27);
            }
        }

        /// <summary>
        /// Matches the parent type's short name exactly; subclasses with other names do not count.
        /// </summary>
        private bool IsNonCanvasGridPanel(string panel)
        {
            return (panel == "DockPanel" || panel == "StackPanel" || panel == "WrapPanel");
        }

        /// <summary>
        /// Returns, as whole pixels, the space an item can occupy in its parent. For a
        /// FrameworkElement directly in a WPF Grid, this is the sum of the grid unit sizes of the
        /// rows and columns it spans. For example, Row 1 with RowSpan 2 adds rows 1 and 2.
        /// Otherwise it is the parent's actual size. With no parent, the ref values are left
        /// untouched.
        /// </summary>
        private void GetGridParentSize(ModelItem item, ref double parentWidth, ref double parentHeight)
        {
            if(null == item.Parent)
            {
                return;
            }

            double val1 = (double)(item.Parent.Properties["ActualHeight"].ComputedValue);
            double val2 = (double)(item.Parent.Properties["ActualWidth"].ComputedValue);
            FrameworkElement fe = item.View.PlatformObject as FrameworkElement;
            if (null != fe && fe.Parent is global::System.Windows.Controls.Grid)
            {

                val1 = 0;
                val2 = 0;
                int iRow = global::System.Windows.Controls.Grid.GetRow(fe);
                for (int i = 0; i < global::System.Windows.Controls.Grid.GetRowSpan(fe); i++)
                {
                    val1 += GridLayoutHelper.GetGridUnitHeight(fe.Parent as global::System.Windows.Controls.Grid, (iRow++));
                }
                int iCol = global::System.Windows.Controls.Grid.GetColumn(fe);
                for (int i = 0; i < global::System.Windows.Controls.Grid.GetColumnSpan(fe); i++)
                {
                    val2 += GridLayoutHelper.GetGridUnitWidth(fe.Parent as global::System.Windows.Controls.Grid, (iCol++));
                }
            }

            // Both results are truncated to int, so fractional row and column sizes are rounded
            // down.
            parentWidth = (int)val2;
            parentHeight = (int)val1;   
        }
         
        /// <summary>
        /// Grid-specific layout sync. A null prop forces a full refresh after an item is added. X,
        /// Y, PBWidth and PBHeight changes are turned into Margin and size values according to the
        /// alignment. Line coordinates, Margin, size and ShowList changes have their own branches.
        /// A common tail then ties Width to PBWidth and Height to PBHeight.
        /// </summary>
        private void syncGridProps(ModelItem item, ModelProperty prop)
        {
            // Forced mode first makes Margin and either the Line coordinates or X, Y and the PB
            // sizes explicit from their computed values.
            if (prop == null)
            {
                //when prop == null force an update of all the position and size properties.
                item.Properties["Margin"].SetValue(item.Properties["Margin"].ComputedValue);
                if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Line))
                {
                    item.Properties["BeginX"].SetValue(item.Properties["BeginX"].ComputedValue);
                    item.Properties["EndX"].SetValue(item.Properties["EndX"].ComputedValue);
                    item.Properties["BeginY"].SetValue(item.Properties["BeginY"].ComputedValue);
                    item.Properties["EndY"].SetValue(item.Properties["EndY"].ComputedValue);
                }
                else
                {
                    item.Properties["X"].SetValue(item.Properties["X"].ComputedValue);
                    item.Properties["Y"].SetValue(item.Properties["Y"].ComputedValue);
                    item.Properties["PBWidth"].SetValue(item.Properties["PBWidth"].ComputedValue);
                    item.Properties["PBHeight"].SetValue(item.Properties["PBHeight"].ComputedValue);
                }

                int iResWidth = 0;
                try
                {
                    iResWidth = int.Parse(((Object)(item.Properties["Width"].ComputedValue)).ToString());
                }
                catch (Exception exption)
                {
                    iResWidth = 0;
                }
                int iResHeight = 0;
                try
                {
                    iResHeight = int.Parse(((Object)(item.Properties["Height"].ComputedValue)).ToString());
                }
                catch (Exception exption)
                {
                    iResHeight = 0;
                }

               if (null != item.View)
                {
                    // Same size check as in DoSyncAdd: a whole-number model size that matches the
                    // rendered size, or a view not yet rendered, falls through to a full write of
                    // the layout properties. Note that iResWidth and iResHeight are 0 when the
                    // text is not a whole number.
                    if (!((iResWidth == (int)item.View.RenderSize.Width) && (iResHeight == item.View.RenderSize.Height)))
                    {
                        if (!System.Windows.Size.Equals(item.View.RenderSize, new System.Windows.Size(0.0, 0.0)))
                        {
                            // A Tab not sized 200 by 100 keeps its computed layout, and PBWidth
                            // and PBHeight are recomputed from it. Any other mismatch writes the
                            // rendered size, and then the remaining layout properties without
                            // width and height.
                            if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Tab))
                            {
                                if (iResWidth != 200 || iResHeight != 100)
                                {
                                    syncGridPosProps(item, true, true);
                                    short tHeight = convertYValue(item.Properties["Height"].ComputedValue);
                                    short tWidth = convertXValue(item.Properties["Width"].ComputedValue);
                                    item.Properties["PBWidth"].SetValue(tWidth);
                                    item.Properties["PBHeight"].SetValue(tHeight);
                                    return;
                                }
                            }
                            item.Properties["Width"].SetValue(item.View.RenderSize.Width);
                            item.Properties["Height"].SetValue(item.View.RenderSize.Height);
                            syncGridPosProps(item, true, false);
                            return;
                        }
                    }
                }
                syncGridPosProps(item, true, true);

                return;
            }

            // Turns unit positions and sizes into a Margin. Each edge that is not anchored is
            // computed from the parent cell size. For example, with Stretch, cell width 300, X 20
            // and width 100, the margin is Left 20 and Right 180. Unstretched items also get an
            // explicit Width or Height.
            if (prop.Name.Equals("X") || prop.Name.Equals("Y")
                || prop.Name.Equals("PBWidth") || prop.Name.Equals("PBHeight"))
            {
                string strHorizontal = ((Object)(item.Properties["HorizontalAlignment"].ComputedValue)).ToString();
                string strVertical = ((Object)(item.Properties["VerticalAlignment"].ComputedValue)).ToString();
                System.Windows.Thickness thickness = (System.Windows.Thickness)(item.Properties["Margin"].ComputedValue);

                double gridHeight = 0.0;
                double gridWidth = 0.0;
                GetGridParentSize(item, ref gridWidth, ref gridHeight);

                double itemWidth = convertToXValue((short)(item.Properties["PBWidth"].ComputedValue));
                double itemHeight = convertToYValue((short)(item.Properties["PBHeight"].ComputedValue));
                double itemX = convertToXValue((short)(item.Properties["X"].ComputedValue));
                double itemY = convertToYValue((short)(item.Properties["Y"].ComputedValue));

                // A closed drop-down list uses its actual height in the margin arithmetic, and its
                // Height is not overwritten.
                bool isDropDown = (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownListBox) || item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.DropDownPictureListBox))
                    && ((bool)(item.Properties["ShowList"].ComputedValue) == false);
                if (isDropDown)
                    itemHeight = (double)(item.Properties["ActualHeight"].ComputedValue);
                if (strHorizontal.Equals("Stretch"))
                {
                    thickness.Left = itemX;
                    thickness.Right = gridWidth - itemX - itemWidth;
                }
                else
                {
                    item.Properties["Width"].SetValue(itemWidth);
                    // Right alignment fixes only the right margin; Left, Center and any other
                    // value fix only the left margin from X.
                    if (strHorizontal.Equals("Right"))
                    {
                        thickness.Right = gridWidth - itemX - itemWidth;
                    }
                    else
                    {
                        thickness.Left = itemX;
                    }
                }

                if (strVertical.Equals("Stretch"))
                {
                    thickness.Top = itemY;
                    thickness.Bottom = gridHeight - itemY - itemHeight;
                }
                else
                {
                    if (!isDropDown)
                    {
                        item.Properties["Height"].SetValue(itemHeight);
                    }
                    // Bottom alignment fixes only the bottom margin; every other vertical
                    // alignment fixes the top margin from Y.
                    if (strVertical.Equals("Bottom"))
                    {
                        thickness.Bottom = gridHeight - itemY - itemHeight;
                    }
                    else
                    {                        
                        thickness.Top = itemY;
                    }
                }

                // Margin is written once, after both axes have been adjusted on the local
                // Thickness copy.
                item.Properties["Margin"].SetValue(thickness);
            }
            else if (prop.Name.Equals("BeginX") || prop.Name.Equals("EndX") 
                || prop.Name.Equals("BeginY") || prop.Name.Equals("EndY"))
            {
                // A Line coordinate change re-writes the item's set layout properties from their
                // computed values; see syncGridPosProps.
                syncGridPosProps(item, true, true);
            }
            else if (prop.Name.Equals("Margin") || prop.Name.Equals("Height") || prop.Name.Equals("Width"))
            {
                // For a Line, a Margin or size change re-writes its coordinates. For other types,
                // only a Margin change re-writes X, Y and the PB sizes.
                if (item.ItemType == typeof(Sybase.EvmeLin.WPF.Controls.Line))
                {
                    item.Properties["BeginX"].SetValue(item.Properties["BeginX"].ComputedValue);
                    item.Properties["EndX"].SetValue(item.Properties["EndX"].ComputedValue);
                    item.Properties["BeginY"].SetValue(item.Properties["BeginY"].ComputedValue);
                    item.Properties["EndY"].SetValue(item.Properties["EndY"].ComputedValue);

                }
                else if (prop.Name.Equals("Margin"))
                {
                    item.Properties["X"].SetValue(item.Properties["X"].ComputedValue);
                    item.Properties["Y"].SetValue(item.Properties["Y"].ComputedValue);
                    item.Properties["PBWidth"].SetValue(item.Properties["PBWidth"].ComputedValue);
                    item.Properties["PBHeight"].SetValue(item.Properties["PBHeight"].ComputedValue);
                }
            }
            else if (prop.Name.Equals("ShowList"))
            {
                //write back the values which differ from their defaults
                string[] propNames = {
                    "Margin", "VerticalAlignment", "Grid.Row", "Grid.RowSpan"
                };
                // Only values that differ from their defaults are made explicit.
                foreach (string name in propNames)
                {
                    object val = item.Properties[name].ComputedValue;
                    if (!val.Equals(item.Properties[name].DefaultValue))
                    {
                        item.Properties[name].SetValue(val);
                    }
                }

                // With vertical Stretch, height is expressed through the bottom margin instead of
                // Height. For example, with a parent 200 high, a top margin of 10 and ShowList
                // off, Bottom becomes 200 - 10 - 27 = 163.
                if (((Object)(item.Properties["VerticalAlignment"].ComputedValue)).ToString() == "Stretch")
                {
                    System.Windows.Thickness thickness = (System.Windows.Thickness)(item.Properties["Margin"].ComputedValue);
                    double itemHeight = (double)(item.Parent.Properties["ActualHeight"].ComputedValue);
                    short pbHeight = (short)(item.Properties["PBHeight"].ComputedValue);
                    if ((bool)(item.Properties["ShowList"].ComputedValue)){
                        int tHeight = (int)convertToYValue(pbHeight);
                        if (tHeight < 27) tHeight = 27;
                        thickness.Bottom = itemHeight - thickness.Top - tHeight;
                    }
                    else
                    {
                        thickness.Bottom = itemHeight - thickness.Top - 27;
                    }
                    item.Properties["Margin"].SetValue(thickness);
                }
                else
                {
                    syncHeightforShowList(item);
                }
            }

            // The tail runs for every prop that reaches here, including the branches above.
            // dotNetWidth and dotNetHeight hold the current model Width and Height, with 0 when
            // the value is missing or unparsable, and NaN when the value is auto.
            double dotNetWidth = 0;
            double dotNetHeight = 0;

            ModelProperty origWidthPropGrid = item.Properties.Find("Width");
            if (null != origWidthPropGrid)
            {
                try
                {
                    dotNetWidth = double.Parse(((Object)(item.Properties["Width"].Value.GetCurrentValue())).ToString());
                }
                catch (Exception exception)
                {
                    dotNetWidth = 0;
                }
            }

            ModelProperty origHeightPropGrid = item.Properties.Find("Height");
            if (null != origHeightPropGrid)
            {
                try
                {
                    dotNetHeight = double.Parse(((Object)(item.Properties["Height"].Value.GetCurrentValue())).ToString());
                }
                catch (Exception exption)
                {
                    dotNetHeight = 0;
                }
            }

            // A Width change updates PBWidth. A numeric width is converted directly; an auto width
            // uses ActualWidth, except on a Line.
            if (prop.Name.Equals("Width"))
            {
                if (!double.IsNaN(dotNetWidth))
                {
                    ModelProperty modelPbWidth = item.Properties.Find("PBWidth");
                    ModelProperty modelWidth = item.Properties.Find("Width");
                    if (null != modelPbWidth && null != modelWidth)
                    {
                        item.Properties["PBWidth"].SetValue(
                            convertXValue(item.Properties["Width"].Value.GetCurrentValue()));
                    }
                }
                else if (item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.Line))
                {
                    item.Properties["PBWidth"].SetValue(
                        convertXValue(item.Properties["ActualWidth"].Value.GetCurrentValue()));
                }
            }

            // A Height change updates PBHeight the same way, but never for a closed drop-down
            // list.
            if (prop.Name.Equals("Height"))
            {
                if (!double.IsNaN(dotNetHeight))
                {
                    ModelProperty modelPbHeight = item.Properties.Find("PBHeight");
                    ModelProperty modelHeight = item.Properties.Find("Height");
                    if (null != modelPbHeight && null != modelHeight && !SyncHeightException(item))
                    {
                        item.Properties["PBHeight"].SetValue(
                            convertYValue(item.Properties["Height"].Value.GetCurrentValue()));
                    }
                }
                else if (!SyncHeightException(item) && item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.Line))
                {
                    item.Properties["PBHeight"].SetValue(
                        convertYValue(item.Properties["ActualHeight"].Value.GetCurrentValue())
                        );
                }
            }

            // if width or PBWidth is changed, we should resync width value
            if (!double.IsNaN(dotNetWidth))
            {
                // After a Width or PBWidth change, Width is re-derived from PBWidth. This round
                // trip snaps the pixel width to a whole number of units.
                if (prop.Name.Equals("Width") || prop.Name.Equals("PBWidth"))
                {
                    ModelProperty modelWidth = item.Properties.Find("Width");
                    ModelProperty modelPbWidth = item.Properties.Find("PBWidth");

                    if (null != modelWidth && null != modelPbWidth)
                    {
                        item.Properties["Width"].SetValue(convertToXValue(item.Properties["PBWidth"].ComputedValue));
                    }
                }
            }

            // if height or PBHeight is changed, we should resync height value
            if (!double.IsNaN(dotNetHeight))
            {
                if (prop.Name.Equals("Height") || prop.Name.Equals("PBHeight"))
                {
                    if (!SyncHeightException(item))
                    {
                        ModelProperty pbHeightProp = item.Properties.Find("PBHeight");
                        if (null != pbHeightProp)
                        {
                            // Height is re-derived from PBHeight only when PBHeight's text differs
                            // from its default, and the method returns right after. For closed
                            // drop-down lists, Height is instead made explicit from its computed
                            // value.
                            string strDefault = ((Object)(item.Properties["PBHeight"].DefaultValue)).ToString();
                            string strCurrent = ((Object)(item.Properties["PBHeight"].Value.GetCurrentValue())).ToString();
                            if (strDefault != strCurrent)
                            {
                                ModelProperty modelHeight = item.Properties.Find("Height");
                                ModelProperty modelPbHeight = item.Properties.Find("PBHeight");

                                if (null != modelHeight && null != modelPbHeight)
                                {
                                    item.Properties["Height"].SetValue(convertToYValue(item.Properties["PBHeight"].ComputedValue));
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        item.Properties["Height"].SetValue(item.Properties["Height"].ComputedValue);
                    }
                }
            }
        }

        /// <summary>
        /// Writes back the item's Grid layout properties: Margin, Width and Height, both
        /// alignments, and row and column placement with spans. Only properties already set that
        /// differ from their default are written. With computedValue true, each value is taken from
        /// its computed value, and a computed Width or Height of 0 is skipped. Width and Height are
        /// skipped entirely when overwriteWidthHeight is false.
        /// </summary>
        private static void syncGridPosProps(ModelItem item, bool computedValue, bool overwriteWidthHeight)
        {
            string[] propNames = {
                    "Margin", "Height", "Width", "HorizontalAlignment", "VerticalAlignment", 
                    "Grid.Column", "Grid.Row", "Grid.ColumnSpan", "Grid.RowSpan"  
                };
            object val = null;
            foreach (string name in propNames)
            {
                // don't overwrite width/height for non-canvas case
                if (!overwriteWidthHeight && (name.Equals("Height") || name.Equals("Width")))
                    continue;

                if (computedValue)
                {
                    val = item.Properties[name].ComputedValue;
                    if( (name.Equals("Height") || name.Equals("Width")) && 0.0 == (double)val)
                    {
                        continue;
                    }
                }
                else
                {
                    // When computedValue is false and a property is not set, val keeps the
                    // previous name's value. The IsSet test below then stops it from being
                    // written.
                    if (item.Properties[name].IsSet)
                    {
                        val = item.Properties[name].Value.GetCurrentValue();
                    }
                }

                if (item.Properties[name].IsSet && !val.Equals(item.Properties[name].DefaultValue))
                {
                    item.Properties[name].SetValue(val);
                }
            }
        }
        
        /// <summary>
        /// Treats Text as data-bound when its current value's text starts with "{", as a markup
        /// extension string does, or when its value is a Binding item.
        /// </summary>
        private bool TextPropertyHasDataBinding(ModelItem item)
        {
            // a Text value starting with "{" or a Binding is treated as data bound
            ModelProperty textprop = item.Properties["Text"];
            string tempTextValue = ((Object)(textprop.Value.GetCurrentValue())).ToString();
            if (tempTextValue.StartsWith("{") || textprop.Value.ItemType == typeof(System.Windows.Data.Binding))
            {
                return true;
            }
          
            return false;
        }
        /// <summary>
        /// True only for a DropDownListBox or DropDownPictureListBox whose ShowList is false.
        /// Height is then not tied to PBHeight.
        /// </summary>
        private static bool SyncHeightException(ModelItem item)
        {
            if (item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.DropDownListBox)
                && item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.DropDownPictureListBox))
                return false;
            if ((bool)(item.Properties["ShowList"].Value.GetCurrentValue()))
                return false;

            return true;
        }

        /// <summary>
        /// Converts between integer colors (BackColor, FillColor, BorderColor) and SolidColorBrush
        /// values (Background, Fill, BorderBrush), in both directions, on properties the item
        /// actually has.
        /// </summary>
        private void SyncColors(ModelItem item, ModelProperty prop)
        {
            string strPropName = prop.Name;

            if (strPropName.Equals("BackColor") 
                || strPropName.Equals("FillColor") 
                || strPropName.Equals("BorderColor"))
            {
                // Text that does not parse as an int becomes color 0.
                string strTemp = ((Object)(item.Properties[strPropName].Value.GetCurrentValue())).ToString();
                int color = 0;
                try
                {
                    color = int.Parse(strTemp);
                }
                catch (Exception exption)
                {
                    color = 0;
                }

                // A match in the system color table sets bIgnoreSysColorChange, so the brush
                // change this assignment causes is not converted back into an integer.
                foreach (Sybase.EvmeLin.UIServices.Common.ColorInfo info in Sybase.EvmeLin.UIServices.Common.PBColors.systemColors)
                {
                    if (info.pbColorInt == color)
                    {
                        bIgnoreSysColorChange = true;
                        break;
                    }
                }
                
                // The brush is built once from the integer and used for whichever brush property
                // pairs with the changed integer.
                SolidColorBrush item1 = new SolidColorBrush(PBWPFColor.GetColor(color));
                ModelProperty origBackground;
                ModelProperty origFill;
                ModelProperty origBorderBrush;

                if (strPropName.Equals("BackColor"))
                {
                    // For StaticText and StaticHyperLink, BackColor does not set Background, and
                    // the system-color flag is cleared again.
                    if ((item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.StaticText))
                        && (item.ItemType != typeof(Sybase.EvmeLin.WPF.Controls.StaticHyperLink)))
                    {
                        origBackground = item.Properties.Find("Background");
                        if (null != origBackground)
                        {
                            item.Properties["Background"].SetValue(item1);
                        }
                    }
                    else
                    {
                        bIgnoreSysColorChange = false;
                    }
                }
                else if (strPropName.Equals("FillColor"))
                {
                    origFill = item.Properties.Find("Fill");
                    if (null != origFill)
                    {
                        item.Properties["Fill"].SetValue(item1);
                    }
                }
                else if (strPropName.Equals("BorderColor"))
                {
                    origBorderBrush = item.Properties.Find("BorderBrush");
                    if (null != origBorderBrush)
                    {
                        item.Properties["BorderBrush"].SetValue(item1);
                    }
                }
            }
            

            else if (strPropName.Equals("Background") 
                || strPropName.Equals("Fill") 
                || strPropName.Equals("BorderBrush"))
            {
                // a brush set from a system color is not synced back
                if (bIgnoreSysColorChange)
                {
                    // Skips exactly one brush change after a system color was assigned, then
                    // clears the flag.
                    bIgnoreSysColorChange = false;
                    return;
                }
                SolidColorBrush val = null;

                // Only a SolidColorBrush can be turned back into an integer color. Other brush
                // types, or a cleared value, leave the integer property unchanged.
                ModelItem mItem = item.Properties[strPropName].Value;
                if (null != mItem && mItem.ItemType == typeof(SolidColorBrush))
                {
                    val = (SolidColorBrush)mItem.GetCurrentValue();
                }

                if (strPropName.Equals("Background"))
                {
                    ModelProperty origBackColor = item.Properties.Find("BackColor");
                    if (null != val && null != origBackColor)
                    {
                        item.Properties["BackColor"].SetValue(
                            PBWPFColor.GetRGBValue(val.Color));
                    }
                }
                else if (strPropName.Equals("Fill"))
                {
                    ModelProperty origFillColor = item.Properties.Find("FillColor");
                    if (null != val && null != origFillColor)
                    {
                        item.Properties["FillColor"].SetValue(
                            PBWPFColor.GetRGBValue(val.Color));
                    }
                }
                else if (strPropName.Equals("BorderBrush"))
                {
                    ModelProperty origBorderColor = item.Properties.Find("BorderColor");
                    if (null != val && null != origBorderColor)
                    {
                        item.Properties["BorderColor"].SetValue(
                            PBWPFColor.GetRGBValue(val.Color));
                    }
                }
            }
        }
        /// <summary>
        /// Checks whether the designer server has a redo stack, or whether the XAML view
        /// is active for an item placed at 0,0.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool HasRedoStackOrXamlActive(ModelItem item)
        {
            // Each request to the server object is followed by a wait on ServerDoneSignal, and
            // then GetObjectInfo reads the answer into its first bool. The other out values are
            // read and discarded.
            IPBLoadUserObject instance = new pbLoadUserObject() as IPBLoadUserObject;
            bool bundo = false;
            string value = null;
            string extra = null;
            bool bclosing = false;
            var waitHandle = instance.ServerDoneSignal;

            // Asks whether this document, named by docCookie, has a redo stack; the answer lands
            // in bundo.
            instance.HasRedoStack(docCookie, null, null, null);
            waitHandle.WaitOne();
            instance.GetObjectInfo(ref bundo, ref value, ref extra, ref bclosing);

            bool flatXamlViewActive = false;
            value = null;
            extra = null;
            bclosing = false;

            // Asks whether the XAML view is active; the answer lands in flatXamlViewActive.
            instance.IsXamlViewActive(docCookie);
            waitHandle.WaitOne();
            instance.GetObjectInfo(ref flatXamlViewActive, ref value, ref extra, ref bclosing);

             if (flatXamlViewActive)
             {
             ModelProperty xProp = item.Properties.Find("X");
             ModelProperty yProp = item.Properties.Find("Y");
             if (null != xProp && null != yProp)
             {
                 // An active XAML view counts only for an item at X 0 and Y 0. If the item has no
                 // X or Y property, an active view counts regardless.
                 flatXamlViewActive = (short)(xProp.ComputedValue) == 0 && 0 == (short)(yProp.ComputedValue);
             }
             }

            // A redo stack wins on its own; otherwise the result is the XAML-view test.
            if (bundo)
            {
                return true;
            }
            else
            {
                return flatXamlViewActive;
            }


        }

    }
}
