/*
 * Tracks edits made on a WPF design surface and reports them to an external tracking service
 * through pbTrackCreation, as lists of names joined with "; ". It also asks a second service,
 * through pbLoadUserObject, questions that block on its ServerDoneSignal. CreationFeatureConnector
 * subscribes to ModelService, reads a document cookie from the root's Uid, and then handles each
 * ModelChanged event in OnModelChanged. That handler sorts the change into added items, removed
 * items and property changes, builds the added, ancestor, container and removed strings, and posts
 * MessageCreation to send them. Model edits the class makes itself are posted to the dispatcher
 * and guarded by the one-shot flags bIgnoreModelChanged and bIgnoreModelRemoved, so the change
 * events they raise are not reported again. Copy, cut and paste bookkeeping lives in static fields
 * that are pulled from the service at the start of each event and pushed back at its end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.WPF.Controls.VisualStudio.Design.Properties;

using Microsoft.Expression.DesignModel;
using Microsoft.Expression.DesignModel.Metadata;
using Microsoft.Expression.Platform.WPF.UIFramework;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policy;
using Microsoft.Windows.Design.Services;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
	/// <summary>
	/// Connector attached through FeatureConnector&lt;DiagnosticsMenuProvider&gt;. Its only
	/// instance state is docCookie; the copy, cut and paste bookkeeping is static and therefore
	/// shared by every instance in the process.
	/// </summary>
	class CreationFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
	{
        /// <summary>
        /// Joins the names in every list sent to the service. Trim(SEPARATOR.ToCharArray()) later
        /// strips any leading or trailing ';' and ' ' characters one by one, not the two-character
        /// string as a unit.
        /// </summary>
        public const string SEPARATOR = "; ";

		/// <summary>
		/// Names of the controls last cut or copied, joined with SEPARATOR. CopyObject appends to
		/// it during a cut in XAML view, and the result is trimmed at the end of that event.
		/// </summary>
		public static volatile string CopiedControlName = string.Empty;
		/// <summary>
		/// Parentage of each copied control, in the same order as CopiedControlName, with a TabPage
		/// recorded as UserObject. It must be non-empty for a paste in XAML view to count as
		/// pasting a cut.
		/// </summary>
		public static volatile string CopiedAncestorName = string.Empty;
		/// <summary>
		/// Holds the type name of the last item passed to CopyObject. When a single cut control is
		/// pasted back, it is compared with the pasted item's type name.
		/// </summary>
		public static volatile string CutXamlAncestorName = string.Empty; // Retain cut but not needed after paste. For paste message only.
		/// <summary>
		/// CopiedControlType, CopiedControlParentage and CopiedControlChildIndex are parallel lists
		/// describing each copied control. A paste of more than one control matches pasted items
		/// against them by type, parentage string and rebased child index.
		/// </summary>
		public static volatile List<Type> CopiedControlType = new List<Type>();
		public static volatile List<string> CopiedControlParentage = new List<string>();
		public static volatile List<int> CopiedControlChildIndex = new List<int>();
		/// <summary>
		/// Number of descendants each copied top-level control brought with it, one entry per
		/// control. After each pasted control, OnModelChanged skips that many of the following
		/// added items so the children are not reported on their own.
		/// </summary>
		public static volatile List<int> CopiedChildCount = new List<int>();
		/// <summary>
		/// Set to this document's cookie when a cut starts in XAML view.
		/// </summary>
		public static volatile uint CopiedFromDocCookie = 0; // Same DW / different DW
		/// <summary>
		/// Overwritten from the service by GetGlobalCopyData. When it is true, the first removed
		/// item of an event clears it, publishes the state and ends handling, so the cut is not
		/// reported as a removal.
		/// </summary>
		public static volatile bool bCutting = false;
		/// <summary>
		/// True while a paste from the designer is in progress. It selects PasteControl in
		/// MessageCreation, which clears it locally and on the service after sending.
		/// </summary>
		public static volatile bool bPasting = false;
		/// <summary>
		/// One-shot flag set just before this class edits the model itself, so the next
		/// ModelChanged event is consumed instead of reported. Whichever branch of the handler
		/// meets it clears it.
		/// </summary>
		private static volatile bool bIgnoreModelChanged = false;
		/// <summary>
		/// One-shot flag consumed by the first removed item of the next event. It is set before the
		/// removals this class performs itself.
		/// </summary>
		private static volatile bool bIgnoreModelRemoved = false; // UO control removed, readded. No LoadUO()
		/// <summary>
		/// Name produced by GetUserObject for an existing user object. UpdateName applies it when
		/// the next change event arrives and then resets it to null.
		/// </summary>
		private static volatile string NewControlName;

		/// <summary>
		/// Write-only, so other code can suppress reporting of the next model change.
		/// </summary>
		public static bool IgnoreModelChanged
		{
			set { bIgnoreModelChanged = value; }
		}

		/// <summary>
		/// Document cookie parsed from the root's Uid property. It stays 0 when that property is
		/// missing or empty, and in that case Initialize never subscribes to ModelChanged.
		/// </summary>
		private uint docCookie;

		public CreationFeatureConnector(FeatureManager manager)
			: base(manager)
		{
			docCookie = 0;

            // OnModelAvailable runs when a ModelService is available in this editing context.
            Context.Services.Subscribe<ModelService>(new SubscribeServiceCallback<ModelService>(OnModelAvailable));
		}

		private void OnModelAvailable(ModelService ms)
		{
            // Initialize runs later, at Background priority on the current dispatcher, not inside
            // the subscription callback.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback
            (
                delegate
                {
                    Initialize(ms);
                }
            ), null);
		}

		/// <summary>
		/// Registers the tracking client, then reads the cookie from the root's Uid. ModelChanged
		/// is hooked only after a cookie is parsed, so no change is reported without one. A
		/// non-numeric Uid makes uint.Parse throw before the handler is attached.
		/// </summary>
		private void Initialize(ModelService ms)
		{
			// Register with EvmeLin.exe pbTrackCreation service
			pbTrackCreation.CreateClient();

            ModelProperty uidProperty = ms.Root.Properties.Find("Uid");
            if (null == uidProperty)
            {
                return;
            }

            object obj = uidProperty.Value.GetCurrentValue();
            string doccookie = obj as string;
            if (string.IsNullOrEmpty(doccookie))
            {
                return;
            }

			docCookie = uint.Parse(doccookie);

            ms.ModelChanged += new EventHandler<ModelChangedEventArgs>(OnModelChanged);
        }

        /// <summary>
        /// Turns one ModelChanged event into the strings that MessageCreation sends. Three passes
        /// run in order. Added items build strAdded, strAncestor and strContainer. Removed items
        /// build strRemoved or record a cut in XAML view. Only when nothing was added are property
        /// changes examined, for renames and a few tracked properties. Many branches return early
        /// because their work is handed to a posted method. The shared copy state is refreshed
        /// first and written back just before the message is posted.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand)]
        private void OnModelChanged(object sender, ModelChangedEventArgs args)
        {
            string strAdded = string.Empty;
            string strAncestor = string.Empty;
            string strContainer = string.Empty;
            string strRemoved = string.Empty;
            string strName = string.Empty;
            string strOriginalName = string.Empty;
            string strControl = string.Empty;
            string strPropName = string.Empty;
            string strPropValue = string.Empty;
            string strTempContainer = string.Empty;
            bool bCheckedXamlView = false;
            // Snapshot of every added item, including the root when present. It is used for the
            // root-count checks and to compute paste indexes.
            List<ModelItem> itemsPasted = new List<ModelItem>(args.ItemsAdded);
            List<string> pastedControlParentage = new List<string>();
            List<int> pastedControlChildIndex = new List<int>();
            // One slot per copied control, holding the pasted name and container matched to it, so
            // the final lists can be emitted in copied order rather than event order.
            string[] strControlPasted = new string[CopiedControlType.Count];
            Array.Clear(strControlPasted, 0, strControlPasted.Length);
            string[] strClassPasted = new string[CopiedControlType.Count];
            Array.Clear(strClassPasted, 0, strClassPasted.Length);
            // Starts at -1 and is incremented for each non-root added item and each skipped child,
            // so it indexes pastedControlParentage for the current item.
            int iCCI = -1; // CopiedChildIndex current array index
            // Counts the pasted top-level controls processed so far. It is the fallback index into
            // CopiedChildCount when no copied slot matched.
            int iChildCount = 0;
            // Set when a new tab page's name has already been appended to strContainer as the
            // container of the next item, so that item's own container entry is skipped once.
            bool bAddedTabPage = false;
            bool bUOContainer = false;
            // User object being pasted. Added items nested under it are skipped because they
            // arrive with it.
            ModelItem pastedUOItem = null;
            bool bPastingUO = false;
            bool bPastingCutXaml = false;
            ModelItem relocationItem = null;
            bool bCuttingXaml = false;
            ModelItem xamlRelocationItem = null;
            ModelItem renamedItem = null;
            string strCopiedXamlPasted = string.Empty; // new name + ;
            bool bRenameFirst = false;
            Dictionary<string, int> newTypeCounter = new Dictionary<string, int>(); // Track user object naming
            // Also maps a colliding pasted name to its new name, so children whose container had
            // the old name report the renamed one.
            Dictionary<string, string> tabRelocated = new Dictionary<string, string>(); // Track TabPages

            IPBLoadUserObject dispatcher = null;
            EventWaitHandle signal = null;

            int childCount = 0;
            bool itemsMatch = false;
            bool added, skipLoop;

            // Refreshes the static copy and paste state from the tracking service before any
            // branch below reads it.
            GetGlobalCopyData();

            using (IEnumerator<ModelItem> addedItems = args.ItemsAdded.GetEnumerator())
            {
                while (addedItems.MoveNext())
                {
                    ModelItem item = addedItems.Current;

                    // The root itself among the added items ends handling, except for the two item
                    // counts checked below.
                    if (item == item.Root)
                    {
                        int icount = itemsPasted.Count;
                        if (3 == icount) // DataWindow or MDIClient
                        {
                            // With exactly three added items the third one is checked. If it is
                            // unnamed, or the service calls it a control through
                            // IsMetaDataControl, nothing is reported.
                            if (string.IsNullOrWhiteSpace(itemsPasted[2].Name) || IsMetaDataControl(itemsPasted[2].Name))
                            {
                                return;
                            }

                            // Otherwise the root is stepped over and the next item is processed,
                            // with itemsMatch set so the moved-item check against removed items is
                            // skipped.
                            if (!addedItems.MoveNext())
                            {
                                break;
                            }
                            else
                            {
                                itemsMatch = true;
                                continue;
                            }
                        }
                        else if (4 == icount && item.Root.IsItemOfType(typeof(UserObject)) && typeof(GroupBox).IsAssignableFrom(item.Root.Content.Value.ItemType))
                        {
                            // Four added items under a user object whose content is a GroupBox:
                            // the fourth is removed after this event and nothing is reported.
                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveGroupBoxItem(itemsPasted[3]); }), null);
                            return;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // Counts this item in pasted order before any branch below can skip it.
                    iCCI++;
                    int iCopied = iChildCount;

                    // This change was caused by the class's own edit. The new item is selected, a
                    // pending NewControlName is applied later, the flag is consumed and handling
                    // stops without a report.
                    if (bIgnoreModelChanged)
                    {
                        Context.Items.SetValue(new Selection(item));

                        if (NewControlName != null)
                        {
                            // UpdateName sets bIgnoreModelChanged again before renaming, so the
                            // rename event it raises is consumed too.
                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback((e) => { UpdateName(item); }), null);
                        }

                        bIgnoreModelChanged = false;
                        return;
                    }

                    // Evaluated once per event, on the first non-root added item that gets this
                    // far, because it queries the service and blocks until it answers.
                    if (!bCheckedXamlView)
                    {
                        // A paste in XAML view counts as pasting a cut when ancestry was recorded
                        // and either several items arrived, or exactly one childless cut control
                        // comes back with the cut name and type.
                        bPastingCutXaml = IsXamlViewActive(docCookie) && !string.IsNullOrEmpty(CopiedAncestorName)
                            && (itemsPasted.Count > 1 || (1 == CopiedChildCount.Count && CopiedChildCount[0] == 0 && string.Equals(item.Name, CopiedControlName) && string.Equals(item.ItemType.Name, CutXamlAncestorName)));
                        bCheckedXamlView = true;
                    }

                    // Inside a user object whose content is a GroupBox, only a Panel placed
                    // directly in the GroupBox may be added. Any other added item is removed by
                    // PostRemoveGroupBoxItem after this event.
                    if (typeof(NonVisualUserObject) != item.ItemType && null != item.Root && typeof(UserObject) == item.Root.ItemType
                            && typeof(GroupBox).IsAssignableFrom(item.Root.Content.Value.ItemType))
                    {
                        // User Object standard visual using a WPF GroupBox
                        if (!typeof(Panel).IsAssignableFrom(item.ItemType) || !typeof(GroupBox).IsAssignableFrom(item.Parent.ItemType))
                        {
                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveGroupBoxItem(item); }), null);
                            continue;
                        }
                    }

                    // Detects a user object with Height NaN, PBHeight 0 and a content type outside
                    // the controls namespace. Only tab structures are accepted into such content.
                    if (null != item.Root && typeof(UserObject) == item.Root.ItemType && item.Root.Properties["Height"].ComputedValue.Equals(Double.NaN) &&
                            item.Root.Properties["PBHeight"].ComputedValue.Equals((short)0) && item.Root.Content.Value.ItemType.Namespace != "Sybase.EvmeLin.WPF.Controls")
                    {
                        // User Object native visual using a .Net custom control
                        if (!(typeof(TabItem).IsAssignableFrom(item.ItemType) && typeof(TabControl).IsAssignableFrom(item.Parent.ItemType))
                                && !(typeof(Grid).IsAssignableFrom(item.ItemType) && typeof(TabItem).IsAssignableFrom(item.Parent.ItemType))
                                && !(typeof(TabItem).IsAssignableFrom(item.Parent.Parent.ItemType) && typeof(TabControl).IsAssignableFrom(item.Parent.Parent.Parent.ItemType)))
                        {
                            // The allowed shapes are a TabItem in a TabControl, a Grid in a
                            // TabItem, and an item two levels below a TabItem that sits in a
                            // TabControl. Anything else is removed after this event.
                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveDotNetControlItem(item); }), null);
                            continue;
                        }
                    }

                    // Only named items and TabItems are reported; unnamed items such as layout
                    // panels pass through without a report.
                    if (!string.IsNullOrEmpty(item.Name) || item.ItemType.Equals(typeof(TabItem)))
                    {
                        // An item removed and added in the same event with the same name and type
                        // has only moved, so it is not reported as new.
                        if (!itemsMatch)
                        {
                            skipLoop = false;
                            foreach (ModelItem modelItem in args.ItemsRemoved)
                            {
                                if (!string.IsNullOrEmpty(modelItem.Name) && string.Equals(item.Name, modelItem.Name) && item.ItemType.Equals(modelItem.ItemType))
                                {
                                    skipLoop = true;
                                    break;
                                }
                            }

                            if (skipLoop)
                            {
                                continue;
                            }
                        }

                        // The container is the nearest named ancestor from the controls namespace
                        // that is not a GroupBox, so a GroupBox is looked through to its owner.
                        relocationItem = item.Parent;
                        while (null != relocationItem)
                        {
                            if (!string.IsNullOrEmpty(relocationItem.ItemType.Namespace) && relocationItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls")
                                && !relocationItem.ItemType.Equals(typeof(GroupBox)) && !string.IsNullOrEmpty(relocationItem.Name))
                            {
                                strTempContainer = relocationItem.Name;
                                break;
                            }

                            relocationItem = relocationItem.Parent;
                        }

                        // "*" marks the top-level container. It is used when no container was
                        // found, or when the container is not a WPF GroupBox, Expander or
                        // TabControl and the service calls it a user object. In that case
                        // IsUOContainer also posts a move of the item to the root. bUOContainer is
                        // written only when IsUOContainer runs, so otherwise it keeps its earlier
                        // value.
                        if (null == relocationItem || (typeof(System.Windows.Controls.GroupBox) != relocationItem.ItemType && typeof(Expander) != relocationItem.ItemType
                                && typeof(TabControl) != relocationItem.ItemType && (bUOContainer = IsUOContainer(strTempContainer, item))))
                        {
                            strTempContainer = "*";
                        }

                        // While a pasted user object is open, its descendants are skipped. The
                        // first item outside it ends that run, and starts a new one if it is
                        // itself a UserObject.
                        if (null != pastedUOItem)
                        {
                            added = false;
                            for (ModelItem parentItem = item.Parent; null != parentItem; parentItem = parentItem.Parent)
                            {
                                if ((added = pastedUOItem == parentItem))
                                {
                                    break;
                                }
                            }

                            if (added)
                            {
                                continue;
                            }
                            else // No longer acceptable relocation
                            {
                                if (item.ItemType.Equals(typeof(UserObject)))
                                {
                                    pastedUOItem = item;
                                    bPastingUO = true;
                                }
                                else
                                {
                                    pastedUOItem = null;
                                }
                            }
                        }

                        if (typeof(UserObject) == item.ItemType || typeof(NonVisualUserObject) == item.ItemType)
                        {
                            // A user object dropped outside a paste with no content yet is handed
                            // to GetUserObject at ApplicationIdle. That method asks the service
                            // which object to load and reports it, so this event ends here. One
                            // that already has content is treated as pasted.
                            if (!bPasting && (!bPastingCutXaml || CopiedChildCount.Count == 0))
                            {
                                if (!item.Content.IsSet)
                                {
                                    // strAdded, strAncestor and strContainer are passed along so a
                                    // tab page added earlier in this event can be reported
                                    // together with the user object.
                                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new SendOrPostCallback(delegate { GetUserObject(item, strTempContainer, strAdded, strAncestor, strContainer); }), null);

                                    return;
                                }
                                else if (null == pastedUOItem)
                                {
                                    pastedUOItem = item;
                                    bPastingUO = true;
                                }
                            }
                        }
                        // A newly dropped DataWindow gets its DataObject from the data window
                        // service after this event.
                        if (typeof(DataWindow) == item.ItemType && !bPasting && !bPastingCutXaml)
                        {
                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { GetDataObject(item); }), null);
                        }

                        // Every reported item contributes one container entry, using the new name
                        // if its container was renamed by this paste. The entry right after a new
                        // tab page is skipped because the tab page name already stands in for it.
                        if (!bAddedTabPage)
                        {
                            if (tabRelocated.TryGetValue(strTempContainer, out string renamedContainer))
                            {
                                strContainer += renamedContainer + SEPARATOR;
                            }
                            else
                            {
                                strContainer += strTempContainer + SEPARATOR;
                            }
                        }
                        else
                        {
                            bAddedTabPage = false;
                        }

                        // A TabItem dropped into a Tab is replaced by a TabPage through
                        // PostAddTabPage and reported as a UserObject under the next free TabPage
                        // name.
                        if (typeof(TabItem) == item.ItemType && typeof(Tab) == item.Parent.ItemType) // PB Tab or WPF TabControl
                        {
                            if (bUOContainer)
                            {
                                continue;
                            }

                            // Only the first removed item matters. If it is a TabPage, the TabItem
                            // arrived as part of a swap and is simply removed again.
                            ModelItem firstRemoved = null;
                            foreach (ModelItem removedItem in args.ItemsRemoved)
                            {
                                firstRemoved = removedItem;
                                break;
                            }

                            if (null != firstRemoved && firstRemoved.ItemType.Equals(typeof(TabPage)))
                            {
                                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveTabItem(item); }), null);
                                continue;
                            }

                            const string prefix = "TabPage";
                            INamingService t_ns = Context.Services.GetRequiredService<INamingService>();
                            string tp = t_ns.GetUniqueName(prefix, false, 0);
                            // If strAdded already starts with this name plus SEPARATOR, the name
                            // is requested again with 1 as the last argument.
                            if (strAdded.StartsWith(tp + SEPARATOR))
                            {
                                tp = t_ns.GetUniqueName(prefix, false, 1);
                            }
                            // A TabItem with children makes the tab page the container of the next
                            // reported item; bAddedTabPage then skips that item's own container
                            // entry.
                            if (0 < item.Content.Value.Content.Collection.Count)
                            {
                                strContainer += tp + SEPARATOR;
                                bAddedTabPage = true;
                            }

                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostAddTabPage(item); }), null);
                            strAdded += tp + SEPARATOR;
                            strAncestor += "UserObject; "; // Tabpage output as UserObject

                            if (!args.ItemsAdded.GetEnumerator().MoveNext())
                            {
                                break;
                            }
                        }
                        else
                        {
                            INamingService ns;
                            ns = Context.Services.GetService<INamingService>();
                            // A name the naming service reports as not unique is treated as pasted
                            // XAML. The control gets a fresh name, which is stored through the
                            // original-name service.
                            if (null != ns && !ns.IsUniqueName(item.Name))
                            {
                                IOriginalNameService origNameSvc = Context.Services.GetService<IOriginalNameService>();
                                if (null != origNameSvc)
                                {
                                    // On the first rename in this event, the cut-paste path is
                                    // dropped and bRenameFirst records whether the copy sits
                                    // before the original in the tree.
                                    if (string.IsNullOrEmpty(strCopiedXamlPasted))
                                    {
                                        bPastingCutXaml = false;
                                        bRenameFirst = IsXamlPastedBeforeOrig(item);
                                    }

                                    // Per-type counter. The first colliding Button asks
                                    // GetUniqueName("Button", false, 0) and the second asks
                                    // GetUniqueName("Button", false, 1), so two copies in one
                                    // event request different names.
                                    newTypeCounter.TryGetValue(item.ItemType.Name, out int typeCount);
                                    newTypeCounter[item.ItemType.Name] = (typeCount + 1);
                                    string newName = ns.GetUniqueName(item.ItemType.Name, false, typeCount);
                                    strCopiedXamlPasted += newName + SEPARATOR;
                                    tabRelocated[item.Name] = newName;
                                    origNameSvc.SetOriginalName(newName);
                                }
                            }

                            // For a multi-control paste, each pasted item is matched to the first
                            // unused copied slot with the same type, parentage and rebased child
                            // index. Names go into slots instead of strAdded, so the final order
                            // follows the copy.
                            if (bPasting && 1 < CopiedControlType.Count)
                            {
                                // The index lists are built once, from every added item, on the
                                // first non-root item.
                                if (0 == iCCI)
                                {
                                    PopulatePasteIndexes(itemsPasted, pastedControlParentage, pastedControlChildIndex);
                                }

                                for (iCopied = 0; iCopied < CopiedControlType.Count; iCopied++)
                                {
                                    if (item.ItemType == CopiedControlType[iCopied] && string.Equals(pastedControlParentage[iCCI], CopiedControlParentage[iCopied])
                                        && pastedControlChildIndex[iCCI] == CopiedControlChildIndex[iCopied] && string.IsNullOrEmpty(strControlPasted[iCopied]))
                                    {
                                        strControlPasted[iCopied] = item.Name;
                                        strClassPasted[iCopied] = strTempContainer;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                strAdded += item.Name + SEPARATOR;
                            }

                            // Types outside the controls namespace, and UserObject, are sent by
                            // full name; other controls are sent by short name, with TabPage sent
                            // as UserObject. Example: System.Windows.Controls.Button is sent in
                            // full, while the namespace's DataWindow is sent as DataWindow.
                            if (!string.IsNullOrEmpty(item.ItemType.Name))
                            {
                                if (!item.ItemType.FullName.Equals("Sybase.EvmeLin.WPF.Controls." + item.ItemType.Name) || item.ItemType.Equals(typeof(UserObject)))
                                {
                                    strAncestor += item.ItemType.FullName + SEPARATOR;
                                }
                                else // PB .NET XML equivalent
                                {
                                    if (item.ItemType.Equals(typeof(TabPage)))
                                    {
                                        strAncestor += "UserObject; ";
                                    }
                                    else
                                    {
                                        strAncestor += item.ItemType.Name + SEPARATOR;
                                    }
                                }
                            }
                        }

                        // After a pasted control, its recorded number of descendants is skipped in
                        // the enumerator, each counted in iCCI, so only top-level controls are
                        // reported.
                        if (bPasting || bPastingCutXaml)
                        {
                            if (iChildCount < CopiedChildCount.Count)
                            {
                                // When no slot matched, iCopied ends equal to
                                // CopiedControlType.Count; any value past the end of
                                // CopiedChildCount falls back to iChildCount.
                                if (iCopied >= CopiedChildCount.Count)
                                {
                                    iCopied = iChildCount;
                                }

                                childCount = CopiedChildCount[iCopied];
                                for (int i = 0; i < childCount; i++)
                                {
                                    if (!addedItems.MoveNext())
                                    {
                                        break;
                                    }
                                    iCCI++;
                                }
                                iChildCount++;
                            }
                        }
                    }
                }
            }

            // Rebuilds strAdded and the container list from the slots in copied order; the
            // strContainer collected during the loop is discarded.
            if (bPasting && 1 < CopiedControlType.Count)
            {
                strContainer = string.Empty;
                for (int i = 0; i < CopiedControlType.Count; i++)
                {
                    if (!string.IsNullOrEmpty(strControlPasted[i]))
                    {
                        strAdded += strControlPasted[i] + SEPARATOR;
                    }

                    if (!string.IsNullOrEmpty(strClassPasted[i]))
                    {
                        strContainer += strClassPasted[i] + SEPARATOR;
                    }
                }
            }

            // Trim removes any run of ';' and ' ' from both ends, dropping the trailing separator.
            // Example: "cb_1; sle_1; " becomes "cb_1; sle_1".
            char[] single_space_as_array = SEPARATOR.ToCharArray();
            strAdded = strAdded.Trim(single_space_as_array);
            strAncestor = strAncestor.Trim(single_space_as_array);
            strContainer = strContainer.Trim(single_space_as_array);
            if (!string.IsNullOrEmpty(strCopiedXamlPasted))
            {
                strCopiedXamlPasted = strCopiedXamlPasted.Trim(single_space_as_array);
            }

            // Removed items: a designer cut or a removal made by this class ends the handler at
            // the first removed item. Otherwise top-level removals are reported, and in XAML view
            // they are recorded as a cut.
            foreach (ModelItem item in args.ItemsRemoved)
            {
                if (bCutting)
                {
                    // SetGlobalCopyData publishes bCutting as false before returning, so only one
                    // event is absorbed per cut.
                    bCutting = false;
                    SetGlobalCopyData();
                    return;
                }
                else if (bIgnoreModelRemoved)
                {
                    bIgnoreModelRemoved = false;
                    return;
                }

                // Runs only if the added-item pass never evaluated the XAML view check in this
                // event.
                if (!bCheckedXamlView)
                {
                    bCuttingXaml = IsXamlViewActive(docCookie);
                    bCheckedXamlView = true;
                    // A cut in XAML view restarts the copy record: names, ancestors and child
                    // counts are cleared and this document is marked as the source. One
                    // pbLoadUserObject and its signal serve every CopyObject call below.
                    if (bCuttingXaml)
                    {
                        dispatcher = new pbLoadUserObject();
                        signal = dispatcher.ServerDoneSignal;

                        CopiedControlName = string.Empty;
                        CopiedAncestorName = string.Empty;
                        CopiedChildCount.Clear();
                        CopiedFromDocCookie = docCookie;
                        CutXamlAncestorName = string.Empty;
                    }
                }

                // A removed item with a same-named, same-typed added item was moved, not deleted.
                added = false;
                foreach (ModelItem addedItem in args.ItemsAdded)
                {
                    added = !string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(addedItem.Name) && string.Equals(item.Name, addedItem.Name) && item.ItemType.Equals(addedItem.ItemType);
                    if (added)
                    {
                        break;
                    }
                }

                if (!added)
                {
                    // The first qualifying removed item opens a run. In XAML view CopyObject
                    // records it and returns it only if the service calls it a user object;
                    // otherwise a removed UserObject starts the run.
                    if (null == xamlRelocationItem)
                    {
                        if (bCuttingXaml)
                        {
                            if (!string.IsNullOrEmpty(item.Name))
                            {
                                xamlRelocationItem = CopyObject(item, dispatcher, signal);
                            }
                        }
                        else if (item.ItemType.Equals(typeof(UserObject)))
                        {
                            xamlRelocationItem = item;
                        }
                    }
                    else
                    {
                        // Descendants of the open run are left out of strRemoved and, in XAML
                        // view, counted as that control's children.
                        added = false;
                        for (ModelItem parentItem = item.Parent; null != parentItem; parentItem = parentItem.Parent)
                        {
                            if ((added = xamlRelocationItem == parentItem))
                            {
                                if (bCuttingXaml)
                                {
                                    childCount++;
                                }
                                break;
                            }
                        }

                        if (added)
                        {
                            continue;
                        }
                        else // No longer acceptable, check next control
                        {
                            // Leaving the run stores its child count and starts a new one from
                            // this item.
                            if (bCuttingXaml)
                            {
                                CopiedChildCount.Add(childCount);
                                childCount = 0;

                                xamlRelocationItem = null;
                                if (!string.IsNullOrEmpty(item.Name))
                                {
                                    xamlRelocationItem = CopyObject(item, dispatcher, signal);
                                }
                            }
                            else if (item.ItemType.Equals(typeof(UserObject)))
                            {
                                xamlRelocationItem = item;
                            }
                            else
                            {
                                xamlRelocationItem = null;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(item.Name))
                    {
                        strRemoved += item.Name + SEPARATOR;
                    }
                }
            }

            strRemoved = strRemoved.Trim(SEPARATOR.ToCharArray());
            // The last open run still holds an unstored child total; it is added, and the recorded
            // names are trimmed.
            if (bCuttingXaml)
            {
                if (xamlRelocationItem != null)
                {
                    CopiedChildCount.Add(childCount);
                }

                CopiedControlName = CopiedControlName.Trim(SEPARATOR.ToCharArray());
                CopiedAncestorName = CopiedAncestorName.Trim(SEPARATOR.ToCharArray());
            }

            // Property changes are examined only when nothing was reported as added.
            if (string.IsNullOrEmpty(strAdded))
            {
                // A KeyNotFoundException from any step ends the property scan without a message;
                // whatever was gathered so far is still sent.
                try
                {
                    foreach (ModelProperty prop in args.PropertiesChanged)
                    {
                        // While strName holds an unprocessed rename, later Name changes only
                        // replace it when they belong to an ancestor of the renamed item, so the
                        // outermost rename wins.
                        if ("Name" == prop.Name)
                        {
                            // A rename made by this class is consumed and nothing is reported for
                            // the event.
                            if (bIgnoreModelChanged)
                            {
                                bIgnoreModelChanged = false;
                                return;
                            }
                            else if (string.IsNullOrEmpty(strName))
                            {
                                strName = prop.Value.GetCurrentValue().ToString();
                                renamedItem = prop.Parent;
                            }
                            else
                            {
                                for (ModelItem parentItem = renamedItem.Parent; null != parentItem; parentItem = parentItem.Parent)
                                {
                                    if (prop.Parent == parentItem)
                                    {
                                        strName = prop.Value.GetCurrentValue().ToString();
                                        renamedItem = prop.Parent;
                                        break;
                                    }
                                }
                                continue;
                            }

                            // GetOriginalName returns the name last stored through
                            // SetOriginalName. Comparing it with strName separates four cases:
                            // newly named, name cleared, unchanged, and renamed.
                            IOriginalNameService ns = Context.Services.GetService<IOriginalNameService>();
                            if (null != ns)
                            {
                                strOriginalName = ns.GetOriginalName();

                                if (string.IsNullOrEmpty(strOriginalName) && !string.IsNullOrEmpty(strName))
                                {
                                    // A main object is one with no grandparent, or a namespace
                                    // control placed directly in a root UserObject. Renaming those
                                    // through Name is refused and the value is cleared.
                                    if ((null == prop.Parent.Parent || (prop.Parent.Parent.ItemType.Equals(typeof(UserObject))
                                            && null == prop.Parent.Parent.Parent && !string.IsNullOrEmpty(prop.Parent.ItemType.Namespace)
                                            && prop.Parent.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls"))))
                                    {
                                        MessageBox.Show("You cannot rename a main object using the Name property.\r\nOnly nested controls can be renamed this way. The value you entered will be discarded.",
                                            "EvmeLin .NET", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                        prop.ClearValue();
                                        strName = string.Empty;
                                    }
                                    else
                                    {
                                        // Naming a control inside a GroupBox-based user object
                                        // removes it, just as when it is dropped there.
                                        if (prop.Parent.Root.IsItemOfType(typeof(UserObject)) && typeof(GroupBox).IsAssignableFrom(prop.Parent.Root.Content.Value.ItemType))
                                        {
                                            // User Object standard visual using a WPF GroupBox
                                            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveGroupBoxItem(prop.Parent); }), null);
                                            return;
                                        }

                                        // A newly named control is reported like an added item:
                                        // full type name outside the controls namespace, short
                                        // name otherwise, and the nearest named namespace ancestor
                                        // that is not a GroupBox as container, or "*".
                                        strAdded += strName;
                                        if (string.Empty != prop.Parent.ItemType.Name)
                                        {
                                            if (prop.Parent.ItemType.FullName != "Sybase.EvmeLin.WPF.Controls." + prop.Parent.ItemType.Name)
                                            {
                                                strAncestor += prop.Parent.ItemType.FullName;
                                            }
                                            else
                                            {
                                                strAncestor += prop.Parent.ItemType.Name;
                                            }
                                        }

                                        relocationItem = prop.Parent.Parent;
                                        while (null != relocationItem)
                                        {
                                            if (!string.IsNullOrEmpty(relocationItem.ItemType.Namespace) && relocationItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls")
                                                && !relocationItem.ItemType.Equals(typeof(GroupBox)) && !string.IsNullOrEmpty(relocationItem.Name))
                                            {
                                                strTempContainer = relocationItem.Name;
                                                break;
                                            }

                                            relocationItem = relocationItem.Parent;
                                        }

                                        if (null == relocationItem)
                                        {
                                            strContainer += "*";
                                        }
                                        else
                                        {
                                            strContainer += strTempContainer;
                                        }

                                        if (null != ns)
                                        {
                                            // The new name is stored so the next change compares
                                            // against it; strName is cleared so no rename is sent.
                                            ns.SetOriginalName(strName);
                                        }

                                        strName = string.Empty;
                                    }
                                }
                                else if (string.IsNullOrEmpty(strName) && !string.IsNullOrEmpty(strOriginalName))
                                {
                                    // Name cleared: the previous name is reported as removed and
                                    // the stored name is emptied.
                                    if (0 != strRemoved.Length)
                                    {
                                        strRemoved += SEPARATOR;
                                    }
                                    strRemoved += strOriginalName;
                                    if (null != ns)
                                    {
                                        ns.SetOriginalName(string.Empty);
                                    }
                                }
                                else if (string.Equals(strOriginalName, strName))
                                {
                                    // Same name as before, so nothing is sent.
                                    strName = string.Empty;
                                }
                                else
                                {
                                    // A real rename: the service is asked whether the previous
                                    // name is an ancestor object, blocking on its signal.
                                    dispatcher = new pbLoadUserObject();
                                    bool bIsPBObject = false;
                                    string objId = null;
                                    string objParentage = null;
                                    bool bIsXaml = false;

                                    signal = dispatcher.ServerDoneSignal;
                                    dispatcher.IsAncestorObject(strOriginalName);
                                    signal.WaitOne();
                                    dispatcher.GetObjectInfo(ref bIsPBObject, ref objId, ref objParentage, ref bIsXaml);
                                    dispatcher.ClearUserObject();

                                    bool isUOWrokInProgress = false;
                                    // A new name made of the old name plus an underscore, inside a
                                    // custom visual, is ignored. Example: uo_1 renamed to uo_1_a
                                    // under a UserObject sends nothing.
                                    if (strName.StartsWith(strOriginalName + "_") && IsInCustomVisual(prop.Parent))
                                    {
                                        isUOWrokInProgress = true;
                                    }

                                    if (isUOWrokInProgress)
                                    {
                                        strName = string.Empty;
                                    }
                                    else if (bIsPBObject) // Ancestor name restored
                                    {
                                        // The service recognised the old name, so the old name is
                                        // put back and nothing is sent.
                                        prop.SetValue(strOriginalName);
                                        strName = string.Empty;
                                    }
                                    else
                                    {
                                        // Accepting the rename stores it as the new original name.
                                        // For a nested UserObject, the names inside it that start
                                        // with the old name are rewritten as well.
                                        if (null != ns)
                                        {
                                            ns.SetOriginalName(strName);
                                        }

                                        if (prop.Parent.ItemType.Equals(typeof(UserObject)) && null != prop.Parent.Parent)
                                        {
                                            QualifyNestedNames(prop.Parent, strOriginalName, strName);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A change to a DataWindow's DataObject or DataWindowObject is sent as
                            // a property update. The container is the parent's name, or for an
                            // unnamed parent whose base type is Panel the grandparent's name, else
                            // "*".
                            if (typeof(DataWindow) == prop.Parent.ItemType)
                            {
                                if ("DataObject" == prop.Name || "DataWindowObject" == prop.Name)
                                {
                                    if (!string.IsNullOrEmpty(prop.Parent.Name))
                                    {
                                        strControl = prop.Parent.Name;
                                    }
                                    else
                                    {
                                        strControl = prop.Parent.ItemType.Name;
                                    }

                                    if (!string.IsNullOrEmpty(prop.Parent.ItemType.Name))
                                    {
                                        strAncestor = prop.Parent.ItemType.Name;
                                    }

                                    if (!string.IsNullOrEmpty(prop.Parent.Parent.Name))
                                    {
                                        strContainer = prop.Parent.Parent.Name;
                                    }
                                    else if ("Panel" == prop.Parent.Parent.ItemType.BaseType.Name)
                                    {
                                        if (!string.IsNullOrEmpty(prop.Parent.Parent.Parent.Name))
                                        {
                                            strContainer = prop.Parent.Parent.Parent.Name;
                                        }
                                        else
                                        {
                                            strContainer = "*";
                                        }
                                    }
                                    else
                                    {
                                        strContainer = "*";
                                    }

                                    strPropName = prop.Name;
                                    strPropValue = prop.ComputedValue as string;
                                    continue;
                                }
                            }

                            // MenuName is validated by the service. An invalid menu is cleared,
                            // and bIgnoreModelChanged keeps the change caused by clearing it from
                            // being reported; the property message is still prepared.
                            if (typeof(Window) == prop.Parent.ItemType && "MenuName" == prop.Name)
                            {
                                // This event came from such a clear, so only the flag is consumed.
                                if (bIgnoreModelChanged)
                                {
                                    bIgnoreModelChanged = false;
                                }
                                else
                                {
                                    bool isValid = true;
                                    if (!string.IsNullOrEmpty(prop.ComputedValue as string))
                                    {
                                        dispatcher = new pbLoadUserObject();
                                        string objId = null;
                                        string objParentage = null;
                                        bool bIsXaml = false;

                                        signal = dispatcher.ServerDoneSignal;
                                        dispatcher.IsValidMenuObject(docCookie, prop.ComputedValue as string);
                                        signal.WaitOne();
                                        dispatcher.GetObjectInfo(ref isValid, ref objId, ref objParentage, ref bIsXaml);
                                        dispatcher.ClearUserObject();
                                    }

                                    if (!isValid)
                                    {
                                        bIgnoreModelChanged = true;
                                        prop.ClearValue();
                                    }

                                    strControl = "*";
                                    strAncestor = prop.Parent.ItemType.Name;
                                    strPropName = prop.Name;
                                    strPropValue = prop.ComputedValue as string;
                                }
                            }
                            else if (typeof(Window) == prop.Parent.ItemType && "WindowType" == prop.Name)
                            {
                                // WindowType decides whether the window's root panel starts with
                                // an MDIClient: MDI window types need one, and other types lose it
                                // after this event.
                                PBWindowType wt = (PBWindowType)prop.ComputedValue;
                                ModelItem panel = prop.Parent.Content.Value;
                                ModelItem inserted = null;

                                if (null != panel)
                                {
                                    if (!typeof(Panel).IsAssignableFrom(panel.ItemType))
                                    {
                                        continue;
                                    }

                                    // Only an MDIClient at index 0 of Children counts as present.
                                    if (0 < panel.Properties["Children"].Collection.Count)
                                    {
                                        inserted = panel.Properties["Children"].Collection[0];
                                        if (null != inserted && typeof(MDIClient) != inserted.ItemType)
                                        {
                                            inserted = null;
                                        }
                                    }
                                }

                                if (PBWindowType.MdiWindow != wt && PBWindowType.MdiHelpWindow != wt)
                                {
                                    if (null != inserted)
                                    {
                                        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRemoveMDIClient(panel); }), null);
                                    }
                                }
                                else if (null == inserted)
                                {
                                    // A missing MDIClient is created within this event. A Grid
                                    // becomes the window content if there was none, and the client
                                    // is inserted at index 0, named uniquely and reported as added
                                    // in the top-level container.
                                    MDIClient mdiClient = new MDIClient();
                                    mdiClient.ClearValue(Panel.BackgroundProperty);
                                    mdiClient.BackColor = 0x10000000;

                                    if (null == panel)
                                    {
                                        Grid rootGrid = new Grid();
                                        panel = prop.Parent.Content.SetValue(rootGrid);
                                    }

                                    inserted = panel.Properties["Children"].Collection.Insert(0, mdiClient);
                                    INamingService ns = Context.Services.GetService<INamingService>();
                                    if (null != ns)
                                    {
                                        ns.AssignUniqueName(inserted);
                                    }
                                    strAdded += inserted.Name;
                                    strAncestor += "MDIClient";
                                    strContainer += "*";
                                }
                            }
                            else if (prop.Name.Equals("Window.Skin") && prop.Parent.Parent != null)
                            {
                                // Window.Skin on a nested item is sent as a property update, with
                                // the nearest named namespace ancestor as container; the scan
                                // stops after it.
                                if (!string.IsNullOrEmpty(prop.Parent.Name))
                                {
                                    strControl = prop.Parent.Name;
                                }
                                else
                                {
                                    strControl = prop.Parent.ItemType.Name;
                                }

                                if (!string.IsNullOrEmpty(prop.Parent.ItemType.Name))
                                {
                                    strAncestor = prop.Parent.ItemType.Name;
                                }

                                relocationItem = prop.Parent.Parent;
                                while (null != relocationItem)
                                {
                                    if (!string.IsNullOrEmpty(relocationItem.ItemType.Namespace) && relocationItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls")
                                        && !relocationItem.ItemType.Equals(typeof(GroupBox)) && !string.IsNullOrEmpty(relocationItem.Name))
                                    {
                                        strContainer = relocationItem.Name;
                                        break;
                                    }

                                    relocationItem = relocationItem.Parent;
                                }

                                if (null == relocationItem)
                                {
                                    strContainer = "*";
                                }

                                strPropName = prop.Name;
                                strPropValue = prop.ComputedValue as string;
                                break;
                            }
                        }
                    }
                }
                catch (KeyNotFoundException)
                {
                }
            }

            // Publishes the copy state, including any cut and paste flags changed above, before
            // the message is posted.
            SetGlobalCopyData();

            // Sending is posted at Background priority, so it runs after the Background operations
            // this event queued earlier.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { MessageCreation(strAdded, strAncestor, strContainer, strRemoved, strName, strOriginalName, strControl, strPropName, strPropValue, bCuttingXaml, bPastingCutXaml, strCopiedXamlPasted, bPastingUO, bRenameFirst); }), null);
        }

        /// <summary>
        /// Chooses one call per kind of change. Additions go to PasteControl with the recorded
        /// ancestors for a designer paste or a cut pasted in XAML view, to XamlPasteControl for
        /// renamed XAML copies, to PasteControl with the gathered ancestors for a pasted user
        /// object, and to AddControl otherwise. Removals go to CutControl for a cut in XAML view,
        /// or to RemoveControl. Rename and property updates follow when present.
        /// </summary>
        private void MessageCreation(string strAdded, string strAncestor, string strContainer, string strRemoved, string strName, string strOriginalName, string strControl,
            string strPropName, string strPropValue, bool bCuttingXaml, bool bPastingCutXaml, string strCopiedXamlPasted, bool bPastingUO, bool bRenameFirst)
        {
            IPBTrackCreation dispatcher = new pbTrackCreation();

            if (!string.IsNullOrEmpty(strAdded))
            {
                if (bPasting || bPastingCutXaml)
                {
                    dispatcher.PasteControl(strAdded, CopiedAncestorName, strContainer, docCookie);
                    // The paste is finished, so the flag is cleared locally and on the service.
                    bPasting = false;
                    dispatcher.SetPasteData(bPasting);
                }
                else if (!string.IsNullOrEmpty(strCopiedXamlPasted))
                {
                    bIgnoreModelChanged = true; // Prevent second rename
                    dispatcher.XamlPasteControl(strCopiedXamlPasted, strAdded, bRenameFirst, strAncestor, strContainer, docCookie);
                }
                else if (bPastingUO)
                {
                    dispatcher.PasteControl(strAdded, strAncestor, strContainer, docCookie);
                }
                else
                {
                    dispatcher.AddControl(strAdded, strAncestor, strContainer, docCookie);
                }
            }
            if (!string.IsNullOrEmpty(strRemoved))
            {
                if (bCuttingXaml)
                {
                    dispatcher.CutControl(CopiedControlName, docCookie);
                }
                else
                {
                    dispatcher.RemoveControl(strRemoved, docCookie);
                }
            }
            if (!string.IsNullOrEmpty(strName))
            {
                dispatcher.RenameControl(strOriginalName, strName, docCookie);
            }
            if (!string.IsNullOrEmpty(strPropName))
            {
                dispatcher.SetControlProperty(strControl, strAncestor, strContainer, strPropName, strPropValue, docCookie);
            }
        }

        /// <summary>
        /// Walks up from mi, stopping at a Window, and returns true as soon as some item's parent
        /// is a UserObject. mi being a UserObject itself does not count unless one of its
        /// ancestors' parents is one.
        /// </summary>
        private bool IsInCustomVisual(ModelItem mi)
        {
            while (null != mi && !mi.ItemType.Equals(typeof(Window)))
            {
                if (null != mi.Parent && mi.Parent.ItemType.Equals(typeof(UserObject)))
                {
                    return true;
                }
                mi = mi.Parent;
            }
            return false;
        }

        /// <summary>
        /// Pulls the shared copy state from the tracking service. Null strings and lists and a zero
        /// cookie leave the current static values untouched, while the cut and paste flags are
        /// always overwritten.
        /// </summary>
        private void GetGlobalCopyData()
        {
            string copiedControlName = string.Empty;
            string copiedAncestorName = string.Empty;
            string cutXamlAncestorName = string.Empty;
            List<Type> copiedControlType = null;
            List<string> copiedControlParentage = null;
            List<int> copiedControlChildIndex = null;
            List<int> copiedChildCount = null;
            uint copiedFromDocCookie = 0;
            bool isCut = false, isPaste = false;

            IPBTrackCreation dispatcher = new pbTrackCreation();
            dispatcher.GetCopyData(ref copiedControlName, ref copiedAncestorName, ref cutXamlAncestorName, ref copiedControlType, ref copiedControlParentage, ref copiedControlChildIndex, ref copiedChildCount, ref copiedFromDocCookie, ref isCut, ref isPaste);

            if (null != copiedControlName)
            {
                CopiedControlName = copiedControlName;
            }
            if (null != copiedAncestorName)
            {
                CopiedAncestorName = copiedAncestorName;
            }
            if (null != cutXamlAncestorName)
            {
                CutXamlAncestorName = cutXamlAncestorName;
            }
            if (null != copiedControlType)
            {
                CopiedControlType = copiedControlType;
            }
            if (null != copiedControlParentage)
            {
                CopiedControlParentage = copiedControlParentage;
            }
            if (null != copiedControlChildIndex)
            {
                CopiedControlChildIndex = copiedControlChildIndex;
            }
            if (null != copiedChildCount)
            {
                CopiedChildCount = copiedChildCount;
            }
            if (copiedFromDocCookie != 0)
            {
                CopiedFromDocCookie = copiedFromDocCookie;
            }
            bCutting = isCut;
            bPasting = isPaste;
        }

        /// <summary>
        /// Pushes the static copy state and the cut and paste flags back to the service, the
        /// reverse of GetGlobalCopyData.
        /// </summary>
        private void SetGlobalCopyData()
        {
            IPBTrackCreation dispatcher = new pbTrackCreation();
            dispatcher.SetCopyData(CopiedControlName, CopiedAncestorName, CutXamlAncestorName, CopiedControlType, CopiedControlParentage, CopiedControlChildIndex, CopiedChildCount, CopiedFromDocCookie, bCutting);
            dispatcher.SetPasteData(bPasting);
        }

        /// <summary>
        /// Asks the load service whether the document's XAML view is active. It blocks on
        /// ServerDoneSignal and reads the answer from the first flag returned by GetObjectInfo.
        /// </summary>
        public static bool IsXamlViewActive(uint docCookie)
        {
            IPBLoadUserObject dispatcher = new pbLoadUserObject();
            bool isXamlActive = false;
            string objId = null;
            string objParentage = null;
            bool isNew = false;

            EventWaitHandle signal = dispatcher.ServerDoneSignal;
            dispatcher.IsXamlViewActive(docCookie);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref isXamlActive, ref objId, ref objParentage, ref isNew);

            return isXamlActive;
        }

        /// <summary>
        /// Records one cut control: its name joins CopiedControlName and its type name becomes
        /// CutXamlAncestorName. If the service calls the name a user object, its parentage is
        /// recorded and the item is returned so the caller counts its descendants. Otherwise its
        /// type is recorded (a TabPage as UserObject) with a child count of 0, and null is
        /// returned.
        /// </summary>
        private ModelItem CopyObject(ModelItem item, IPBLoadUserObject dispatcher, EventWaitHandle signal)
        {
            bool added = false;
            string objId = null, objParentage = null;
            bool isNew = false;

            CopiedControlName += item.Name + SEPARATOR;
            CutXamlAncestorName = item.ItemType.Name;

            dispatcher.IsUserObject(item.Name);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref added, ref objId, ref objParentage, ref isNew);
            if (added)
            {
                CopiedAncestorName += objParentage + SEPARATOR;
                return item;
            }
            else
            {
                if (item.ItemType.Equals(typeof(TabPage)))
                {
                    CopiedAncestorName += "UserObject; "; // Tabpage output as UserObject

                }
                else
                {
                    CopiedAncestorName += item.ItemType.Name + SEPARATOR;
                }

                CopiedChildCount.Add(0);
            }
            return null;
        }

        /// <summary>
        /// Runs after the event. It removes the item from its parent's collection inside an editing
        /// scope, marking that removal to be ignored, then warns and restores the selection tool.
        /// </summary>
        private void PostRemoveGroupBoxItem(ModelItem item)
        {
            using (ModelEditingScope changeObjects = item.Parent.BeginEdit("Remove " + item.Name))
            {
                if (item.Parent.Content.IsCollection)
                {
                    bIgnoreModelRemoved = true;
                    item.Parent.Content.Collection.Remove(item);
                }
                changeObjects.Complete();
            }

            MessageBox.Show("Controls cannot be added to a Standard Visual GroupBox.", "User Object", MessageBoxButton.OK, MessageBoxImage.Exclamation);

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRestoreSelect(null); }), null);
        }

        /// <summary>
        /// Same removal as PostRemoveGroupBoxItem, for an item dropped into a user object built on
        /// a non-namespace custom control.
        /// </summary>
        private void PostRemoveDotNetControlItem(ModelItem item)
        {
            using (ModelEditingScope changeObjects = item.Parent.BeginEdit("Remove " + item.Name))
            {
                if (item.Parent.Content.IsCollection)
                {
                    bIgnoreModelRemoved = true;
                    item.Parent.Content.Collection.Remove(item);
                }
                changeObjects.Complete();
            }

            MessageBox.Show("Controls cannot be added to a 3rd party WPF control.", "User Object", MessageBoxButton.OK, MessageBoxImage.Exclamation);

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRestoreSelect(null); }), null);
        }

        /// <summary>
        /// Climbs from the item to the nearest Tab ancestor, keeping the Tab's direct child on that
        /// path, and removes that child. The climb also stops at the root when no Tab is found.
        /// </summary>
        private void PostRemoveTabItem(ModelItem item)
        {
            if (null != item && null != item.Parent)
            {
                ModelItem tabControl;
                ModelItem tabItem = item;

                tabControl = item.Parent;
                while (typeof(Tab) != tabControl.ItemType && null != tabControl.Parent)
                {
                    tabItem = tabItem.Parent;
                    tabControl = tabControl.Parent;
                }

                using (ModelEditingScope changeObjects = tabControl.BeginEdit("Remove TabItem"))
                {
                    bIgnoreModelRemoved = true;
                    tabControl.Properties["Items"].Collection.Remove(tabItem);
                    changeObjects.Complete();
                }
            }
        }

        /// <summary>
        /// Replaces a dropped TabItem with a TabPage in the same Tab and selects it.
        /// </summary>
        private void PostAddTabPage(ModelItem item)
        {
            ModelItem newTP = null;

            if (null != item && null != item.Parent)
            {
                ModelItem tabControl;
                ModelItem tabItem = item;

                tabControl = item.Parent;
                while (typeof(Tab) != tabControl.ItemType && null != tabControl.Parent)
                {
                    tabItem = tabItem.Parent;
                    tabControl = tabControl.Parent;
                }

                using (ModelEditingScope changeObjects = tabControl.BeginEdit("Create new TabPage"))
                {
                    INamingService ns = Context.Services.GetRequiredService<INamingService>();

                    // The new TabPage takes the removed TabItem's index, so tab order is kept.
                    int tpIndex = tabControl.Properties["Items"].Collection.IndexOf(tabItem);
                    tabControl.Properties["Items"].Collection.Remove(tabItem);

                    newTP = ModelFactory.CreateItem(Context, typeof(TabPage));
                    newTP.Properties["Text"].SetValue("none");
                    newTP.Properties["BackColor"].SetValue(0x04000000);
                    newTP.Properties["TabBackColor"].SetValue(0x04000000);
                    newTP.Properties["TabTextColor"].SetValue(0x02000000);
                    newTP.Properties["PictureMaskColor"].SetValue(0x20FFFFFF);

                    // The insertion is not reported again, because the tab page was already
                    // reported when the TabItem arrived.
                    bIgnoreModelChanged = true;
                    tabControl.Properties["Items"].Collection.Insert(tpIndex, newTP);
                    ns.AssignUniqueName(newTP);
                    newTP.Properties["WPFWindow"].ClearValue();

                    // An empty TabItem gives the TabPage a fresh Grid; otherwise its existing
                    // content item is detached and moved to the TabPage.
                    if (0 == tabItem.Content.Value.Content.Collection.Count)
                    {
                        Grid rootGrid = new Grid();
                        newTP.Content.SetValue(rootGrid);
                    }
                    else // Move existing collection under a new ModelItem
                    {
                        ModelItem nestled = tabItem.Content.Value;
                        tabItem.Content.ClearValue();
                        newTP.Content.SetValue(nestled);
                    }

                    changeObjects.Complete();
                }
            }

            if (null != newTP)
            {
                // Text is set once more after the scope completes.
                newTP.Properties["Text"].SetValue("none"); // Default TabPage.Text in PB = "none"
                Selection newSel = new Selection(newTP);
                Context.Items.SetValue(newSel);
            }
        }

        /// <summary>
        /// Removes Children[0], which OnModelChanged found to be an MDIClient when it posted this
        /// call.
        /// </summary>
        private void PostRemoveMDIClient(ModelItem panel)
        {
            if (null != panel)
            {
                using (ModelEditingScope changeObjects = panel.BeginEdit("Remove MDIClient"))
                {
                    panel.Properties["Children"].Collection.RemoveAt(0);
                    changeObjects.Complete();
                }
            }
        }

        /// <summary>
        /// Completes a dropped user object: it sends the drop position, lets the service pick the
        /// object to load, names the control, loads it, and reports the addition. Each service call
        /// blocks on ServerDoneSignal before its answer is read through GetObjectInfo.
        /// </summary>
        private void GetUserObject(ModelItem item, string containerName, string tabPageAdded, string tabPageAncestor, string tabPageContainer)
        {
            IPBLoadUserObject dispatcher = new pbLoadUserObject();
            bool isError = false;
            string objId = null;
            string objParentage = null;
            bool isNew = false;

            EventWaitHandle signal = dispatcher.ServerDoneSignal;

            string objX = null;
            string objY = null;
            // On a Canvas, Left and Top are sent as separate strings. Otherwise Margin's left and
            // top are joined in objX and objY stays null. Example: Margin 10,20,0,0 gives objX
            // "10,20".
            ModelProperty posX = item.Properties.Find("Canvas.Left");
            if (null != posX)
            {
                double dX = (double)posX.ComputedValue;
                objX = dX.ToString();
                ModelProperty posY = item.Properties.Find("Canvas.Top");
                if (null != posY)
                {
                    objY = ((double)posY.ComputedValue).ToString();
                }
            }
            else
            {
                ModelProperty posM = item.Properties.Find("Margin");
                if (null != posM)
                {
                    Thickness X = (Thickness)posM.ComputedValue;
                    objX = string.Format("{0},{1}", X.Left, X.Top);
                }
            }
            dispatcher.HasRedoStack(docCookie, item.Name, objX, objY);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref isError, ref objId, ref objParentage, ref isNew);
            // A reported error stops here and leaves the item as it is.
            if (isError)
            {
                return;
            }

            bool isDefaultUOSize = IsDefaultUOSize(item);
            dispatcher.SelectUserObject(docCookie);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref isError, ref objId, ref objParentage, ref isNew);
            // When no object was chosen, the dropped item is removed, with that removal marked to
            // be ignored.
            if (string.IsNullOrEmpty(objId)) // Canceled open menu/window
            {
                if (null != item.Parent)
                {
                    bIgnoreModelRemoved = true;
                    using (ModelEditingScope changeObjects = item.Parent.BeginEdit("Add UserObject"))
                    {
                        item.Parent.Properties["Children"].Collection.Remove(item);
                        changeObjects.Complete();
                    }
                }
                return;
            }

            // A chosen object without parentage is an integrity error: the resource message is
            // shown and the item is removed.
            if (null == objParentage)
            {
                string errMsg = string.Format(Resources.IntegrityErrorGenericText, "\n", objId);
                MessageBox.Show(errMsg, Resources.IntegrityErrorTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);

                if (null != item.Parent) // Cancel UO add
                {
                    bIgnoreModelRemoved = true;
                    using (ModelEditingScope changeObjects = item.Parent.BeginEdit("Add UserObject"))
                    {
                        item.Parent.Properties["Children"].Collection.Remove(item);
                        changeObjects.Complete();
                    }
                }

                return;
            }

            string controlName;
            // A fresh name is made unless the parentage is UserObject and the item's name differs
            // from objId, in which case the dropped name is kept. New objects are named from
            // objId. Existing ones are named from the parentage, kept in NewControlName so
            // UpdateName applies it on the next change event.
            if (!objParentage.Equals("UserObject", StringComparison.OrdinalIgnoreCase) || item.Name == objId)
            {
                INamingService ns = Context.Services.GetRequiredService<INamingService>();
                if (isNew)
                {
                    controlName = ns.GetUniqueName(objId, isNew, 0);
                }
                else
                {
                    NewControlName = controlName = ns.GetUniqueName(objParentage, isNew, 0);
                }
            }
            else
            {
                controlName = item.Name;
            }

            // The fourth argument asks for resizing only when the item does not have the default
            // size.
            dispatcher.LoadUserObject(docCookie, item.Name, controlName, !isDefaultUOSize, false);
            signal.WaitOne();

            if (isNew)
            {
                containerName = "*";
            }

            pbTrackCreation trackUtil = new pbTrackCreation();
            // When this event had already gathered a tab page report, the user object is appended
            // to it. Example: added "TabPage1; " plus "uo_1" gives "TabPage1; uo_1".
            if (tabPageAncestor.Equals("UserObject; "))
            {
                trackUtil.AddControl(tabPageAdded + controlName, tabPageAncestor + objId, tabPageContainer.Trim(SEPARATOR.ToCharArray()), docCookie);
            }
            else
            {
                trackUtil.AddControl(controlName, objId, containerName, docCookie);
            }

            // For an existing object the next change event is consumed and applies NewControlName;
            // for a new object the next removal is ignored instead.
            if (!isNew)
            {
                bIgnoreModelChanged = true;
            }

            if (isNew)
            {
                bIgnoreModelRemoved = true;
            }
            try
            {
                // Switches back to the selection tool; any exception is ignored.
                Context.Items.SetValue(new SelectionTool());
            }
            catch (Exception)
            {
            }

            if (!isNew)
            {
                // Selects the control once it can be found under its new name.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRestoreSelectName(controlName, Dispatcher.CurrentDispatcher); }), null);
            }
        }

        /// <summary>
        /// Returns the first flag from GetObjectInfo after asking the service about the name
        /// through IsControl.
        /// </summary>
        private bool IsMetaDataControl(string controlName)
        {
            IPBLoadUserObject dispatcher = null;
            dispatcher = new pbLoadUserObject();
            EventWaitHandle signal = null;

            bool isError = false;
            string objId = null;
            string objParentage = null;
            bool isNew = false;

            signal = dispatcher.ServerDoneSignal;
            dispatcher.IsControl(controlName);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref isError, ref objId, ref objParentage, ref isNew);
            dispatcher.ClearUserObject();

            return isError;
        }

        private void UpdateName(ModelItem item)
        {
            // The flag is set first, so the change raised by this rename is consumed by
            // OnModelChanged.
            bIgnoreModelChanged = true;
            item.Name = NewControlName;
            NewControlName = null;
        }

        /// <summary>
        /// Compares the PBHeight and PBWidth values with their defaults. Directly under a Grid a
        /// tolerance of 1.8% of the current value is allowed; elsewhere both must match exactly.
        /// </summary>
        private static bool IsDefaultUOSize(ModelItem item)
        {
            ModelProperty mp = item.Properties["PBHeight"];
            Int16 cv = (Int16)mp.ComputedValue;
            Int16 dv = (Int16)mp.DefaultValue;
            mp = item.Properties["PBWidth"];
            Int16 cw = (Int16)mp.ComputedValue;
            Int16 dw = (Int16)mp.DefaultValue;

            ModelItem uoRoot = item.Parent;
            if (null != uoRoot && (Type)uoRoot.ItemType == typeof(System.Windows.Controls.Grid))
            {
                int diffH = cv - dv;
                if (diffH < 0)
                {
                    diffH *= -1;
                }
                // Example: PBHeight 500 against a default of 491 gives a difference of 9 and a
                // margin of 500 * 0.018 = 9, so the height still counts as default.
                double marginH = cv * 0.018;

                int diffW = cw - dw;
                if (diffW < 0)
                {
                    diffW *= -1;
                }
                double marginW = cw * 0.018;

                return ((diffW <= marginW) && (diffH <= marginH));
            }

            return ((cv == dv) && (cw == dw));
        }

        /// <summary>
        /// Asks the data window service for a DataObject value. A non-empty value is set on the
        /// item, and the selection tool and the item's selection are restored.
        /// </summary>
        private void GetDataObject(ModelItem item)
        {
            pbLoadDataWindows.CreateClient();
            IPBLoadDataWindows dispatcher = new pbLoadDataWindows();
            string dataObject = dispatcher.GetDataObjectValue();
            if (!string.IsNullOrEmpty(dataObject))
            {
                item.Properties["DataObject"].SetValue(dataObject);
                Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.SelectionTool());
                Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(item));
            }
        }

        /// <summary>
        /// Asks the service whether the container name is a user object. A true answer posts
        /// ReParentItemToRoot for the item and returns true, which makes OnModelChanged report the
        /// item in the top-level container "*".
        /// </summary>
        private bool IsUOContainer(string strContainer, ModelItem item)
        {
            IPBLoadUserObject dispatcher = new pbLoadUserObject();
            bool isNOT = false;
            string objId = null;
            string objParentage = null;
            bool isNew = false;

            EventWaitHandle signal = dispatcher.ServerDoneSignal;
            dispatcher.IsUserObject(strContainer);
            signal.WaitOne();
            dispatcher.GetObjectInfo(ref isNOT, ref objId, ref objParentage, ref isNew);
            dispatcher.ClearUserObject();

            if (isNOT)
            {
                SendOrPostCallback postPatch = null;
                postPatch = (e) => { ReParentItemToRoot(item); };

                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(postPatch), null);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves an item out of a user object's content into the root's content, inside one editing
        /// scope, then restores the selection afterwards.
        /// </summary>
        private void ReParentItemToRoot(ModelItem item)
        {
            ModelItem root = item.Root;
            ModelItem newSel = null;

            using (ModelEditingScope changeObjects = root.BeginEdit("Move " + item.Name))
            {
                bool isMoved = false;
                bool isValidMove = false;
                ModelItem moveFrom = null;
                Thickness sthickness = new Thickness();

                // Only an item held in a collection can be moved. moveFrom is the grandparent,
                // which for a Grid parent is the control whose margin is carried over.
                if (item.Parent.Content.IsCollection)
                {
                    isValidMove = typeof(Grid).IsAssignableFrom(item.Parent.ItemType);
                    moveFrom = item.Parent.Parent;

                    if ((isValidMove) && (moveFrom.Properties["Margin"].IsSet))
                    {
                        sthickness = (Thickness)moveFrom.Properties["Margin"].ComputedValue;
                    }
                    bool b = item.Parent.Content.Collection.Remove(item);
                    isMoved = b;
                    // The removal is marked to be ignored only when it actually happened.
                    bIgnoreModelRemoved = b;
                }

                // The item is re-added to the root content's collection, unless it was in a
                // TabPage, is a TabItem, or the root content's content is not a collection. In
                // those cases it stays removed.
                if (isMoved)
                {
                    if (typeof(TabPage) == moveFrom.ItemType) // TabPage cannot be inherited to a UO
                    {
                        // The item has already been removed, so it is not re-added and the TabPage
                        // is selected instead.
                        MessageBox.Show("Controls cannot be placed within a TabPage inherited from a User Object.", "User Object", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        newSel = moveFrom;
                    }
                    else if (typeof(TabItem) != item.ItemType && root.Content.Value.Content.IsCollection)
                    {
                        // A Grid parent's layout is relative to the user object. Into a root Grid
                        // the margins are merged when the user object had one; into any other root
                        // the Margin is cleared.
                        if (isValidMove)
                        {
                            if (typeof(Grid).IsAssignableFrom(root.Content.Value.ItemType))
                            {
                                if (!sthickness.Equals(new Thickness()))
                                {
                                    ExtendMargin(item, sthickness, moveFrom);
                                }
                            }
                            else
                            {
                                item.Properties["Margin"].ClearValue();
                            }
                        }
                        root.Content.Value.Content.Collection.Add(item);
                        newSel = item;
                    }
                }

                changeObjects.Complete();
            }
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRestoreSelect(newSel); }), null);
        }

        /// <summary>
        /// Converts an item's margin, relative to the user object control, into a margin relative
        /// to that control's parent. Each side is changed only when the item already uses it.
        /// </summary>
        private void ExtendMargin(ModelItem item, Thickness extMargin, ModelItem uoControl)
        {
            Thickness intMargin = new Thickness();
            if (item.Properties["Margin"].IsSet)
            {
                intMargin = (Thickness)item.Properties["Margin"].ComputedValue;
            }
            // The container size comes from the user object's parent's actual size. NaN or 0
            // disables the conversions that need it.
            double uoWidth = (double)uoControl.Parent.Properties["ActualWidth"].ComputedValue;
            bool uoWidthValue = !Double.IsNaN(uoWidth) && 0 < uoWidth;
            double uoHeight = (double)uoControl.Parent.Properties["ActualHeight"].ComputedValue;
            bool uoHeightValue = !Double.IsNaN(uoHeight) && 0 < uoHeight;
            double uoControlWidth = 0;
            bool uoControlWidthValue = false;
            if (uoControl.Properties["Width"].IsSet)
            {
                uoControlWidth = (double)uoControl.Properties["Width"].ComputedValue;
                uoControlWidthValue = !Double.IsNaN(uoControlWidth) && 0 < uoControlWidth;
            }
            double uoControlHeight = 0;
            bool uoControlHeightValue = false;
            if (uoControl.Properties["Height"].IsSet)
            {
                uoControlHeight = (double)uoControl.Properties["Height"].ComputedValue;
                uoControlHeightValue = !Double.IsNaN(uoControlHeight) && 0 < uoControlHeight;
            }
            // Left and Right
            if (0 != intMargin.Left)
            {
                // Left adds the user object's left margin, or for a user object anchored only on
                // the right, its computed left offset. Example: container width 400, Width 200 and
                // Right 30 give 400 - (30 + 200) = 170, so an item Left of 10 becomes 180.
                if (0 != extMargin.Left)
                {
                    intMargin.Left += extMargin.Left;
                }
                else if (0 != extMargin.Right)
                {
                    if (uoControlWidthValue)
                    {
                        if (uoWidthValue)
                        {
                            intMargin.Left += (uoWidth - (extMargin.Right + uoControlWidth));
                        }
                    }
                }
            }
            // Top and Bottom
            if (0 != intMargin.Top)
            {
                // Top mirrors Left, using heights and the Bottom margin.
                if (0 != extMargin.Top)
                {
                    intMargin.Top += extMargin.Top;
                }
                else if (0 != extMargin.Bottom)
                {
                    if (uoControlHeightValue)
                    {
                        if (uoHeightValue)
                        {
                            intMargin.Top += (uoHeight - (extMargin.Bottom + uoControlHeight));
                        }
                    }
                }
            }
            if (0 != intMargin.Right)
            {
                // Right is handled the same way as Left, mirrored.
                if (0 != extMargin.Right)
                {
                    intMargin.Right += extMargin.Right;
                }
                else if (0 != extMargin.Left)
                {
                    if (uoControlWidthValue)
                    {
                        if (uoWidthValue)
                        {
                            intMargin.Right += (uoWidth - (extMargin.Left + uoControlWidth));
                        }
                    }
                }
                // Reassert fill if not on right side
                if (0 == intMargin.Left)
                {
                    // An item with no left margin is right-anchored, so its left is recomputed as
                    // container width minus right margin and item width. Example: width 400, Right
                    // 35 and item Width 100 give Left 265.
                    double w = (double)item.Properties["Width"].ComputedValue;
                    intMargin.Left = uoWidth - (intMargin.Right + w);
                }
            }
            // Bottom is adjusted when the item has a bottom margin or no top margin. The top is
            // recomputed from the height only in the converted-offset branch.
            if (0 != intMargin.Bottom || (0 == intMargin.Top))
            {
                if (0 != extMargin.Bottom)
                {
                    intMargin.Bottom += extMargin.Bottom;
                }
                else if (0 != extMargin.Top)
                {
                    if (uoControlHeightValue)
                    {
                        if (uoHeightValue)
                        {
                            intMargin.Bottom += (uoHeight - (extMargin.Top + uoControlHeight));
                            // Reassert fill if not on bottom side
                            if (0 == intMargin.Top)
                            {
                                double h = (double)item.Properties["Height"].ComputedValue;
                                intMargin.Top = uoHeight - (intMargin.Bottom + h);
                            }
                        }
                    }
                }
            }
            // The new margin is written later, at Background priority, after the caller's editing
            // scope has completed.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { item.Properties["Margin"].SetValue(intMargin); }), null);
        }

        /// <summary>
        /// Selects the item if one is given, then switches to the selection tool unless the current
        /// tool has six or more tasks.
        /// </summary>
        private void PostRestoreSelect(ModelItem item)
        {
            if (null != item)
            {
                Selection newSel = new Selection(item);
                Context.Items.SetValue(newSel);
            }

            Tool tool = Context.Items.GetValue<Tool>();
            if (tool.Tasks.Count < 6)
            {
                Context.Items.SetValue(new SelectionTool());
            }
        }

        /// <summary>
        /// Selects the control with the given name. If no item has that name yet, the method
        /// re-posts itself on the same dispatcher, with no retry limit, until the name resolves;
        /// without a ModelService it stops.
        /// </summary>
        private void PostRestoreSelectName(string itemName, Dispatcher disp)
        {
            ModelService ms;
            ModelItem item;

            ms = Context.Services.GetService<ModelService>();
            if (null != ms)
            {
                item = ms.FromName(null, itemName);
                if (null != item)
                {
                    try
                    {
                        Context.Items.SetValue(new Selection(item));
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    disp.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate { PostRestoreSelectName(itemName, disp); }), null);
                }
            }
        }

        /// <summary>
        /// Builds, for each pasted item, the parentage string and the child index that
        /// OnModelChanged compares with the copied lists, then rebases the indexes so both sides
        /// use the same scale.
        /// </summary>
        private void PopulatePasteIndexes(List<ModelItem> itemsPasted, List<string> pastedControlParentage, List<int> pastedControlChildIndex)
        {
            List<Type> pastedControlType = new List<Type>();
            foreach (ModelItem pasteItem in itemsPasted)
            {
                string parentage = string.Empty;
                // Parentage is the chain of parent type names from the item up to the first other
                // pasted item, in list order, that is its ancestor; it is empty when none is.
                // Example: a Button pasted inside a pasted Grid gets "Grid; ", and the Grid gets
                // "".
                foreach (ModelItem otherItem in itemsPasted)
                {
                    if (pasteItem != otherItem)
                    {
                        ModelItem test;
                        for (test = pasteItem; test != otherItem && null != test && null != test.Parent; test = test.Parent)
                        {
                            parentage += (test.Parent.ItemType.Name + SEPARATOR);
                        }

                        if (test == otherItem)
                        {
                            break;
                        }

                        parentage = string.Empty;
                    }
                }
                pastedControlType.Add(pasteItem.ItemType);
                pastedControlParentage.Add(parentage);

                // The child index is the position in the parent's collection, or 0 when the parent
                // holds a single item or there is none.
                int idx = 0;
                if (null != pasteItem.Parent && pasteItem.Parent.Content.IsCollection)
                {
                    idx = pasteItem.Parent.Content.Collection.IndexOf(pasteItem);
                }
                pastedControlChildIndex.Add(idx);
            }
            RebaseChildIndex(pastedControlType, pastedControlParentage, pastedControlChildIndex);
        }

        /// <summary>
        /// Groups entries of the same type and parentage, then replaces each group's child indexes
        /// by their rank within the group, so positions compare regardless of what else is in the
        /// parent.
        /// </summary>
        public static void RebaseChildIndex(List<Type> controlType, List<string> controlParentage, List<int> controlChildIndex)
        {
            List<List<int>> dupeSets = new List<List<int>>();
            for (int i = 0; i < controlType.Count; i++)
            {
                bool found = false;
                foreach (List<int> set in dupeSets)
                {
                    if (found = set.Contains(i))
                    {
                        break;
                    }
                }

                if (!found)
                {
                    List<int> buildDupe = new List<int>();
                    buildDupe.Add(i);

                    for (int j = 0; j < controlType.Count; j++)
                    {
                        if (i != j && controlType[j] == controlType[i] && string.Equals(controlParentage[j], controlParentage[i]))
                        {
                            buildDupe.Add(j);
                        }
                    }

                    dupeSets.Add(buildDupe);
                }
            }

            foreach (List<int> set in dupeSets)
            {
                // Each pass picks the smallest index still above the last assigned rank and gives
                // it the next rank. Example: a group with indexes 5, 2 and 9 becomes 1, 0 and 2.
                int itemOnLeft = -1;
                int itemOnRight = controlChildIndex[set[0]];
                int leftSet = set[0];
                for (int i = 0; i < set.Count; i++)
                {
                    foreach (int member in set)
                    {
                        if (itemOnLeft < controlChildIndex[member] && controlChildIndex[member] < itemOnRight)
                        {
                            itemOnRight = controlChildIndex[member];
                            leftSet = member;
                        }
                    }
                    controlChildIndex[leftSet] = i;
                    itemOnLeft = i;
                    itemOnRight = int.MaxValue;
                }
            }
        }

        /// <summary>
        /// Recursively renames every descendant whose name starts with the old name by swapping
        /// that prefix. Example: old uo_1, new uo_main, nested uo_1_cb becomes uo_main_cb.
        /// </summary>
        private void QualifyNestedNames(ModelItem item, string strOriginalName, string strName)
        {
            if (null != item.Content && null != item.Content.Value)
            {
                if (item.Content.IsCollection)
                {
                    ModelItemCollection items = item.Content.Value as ModelItemCollection;
                    foreach (ModelItem nestled in items)
                    {
                        if ((!string.IsNullOrEmpty(nestled.Name)) && nestled.Name.StartsWith(strOriginalName))
                        {
                            nestled.Name = strName + nestled.Name.Substring(strOriginalName.Length);
                        }

                        QualifyNestedNames(nestled, strOriginalName, strName);
                    }
                }
                else
                {
                    ModelItem nestled = item.Content.Value;
                    if ((!string.IsNullOrEmpty(nestled.Name)) && nestled.Name.StartsWith(strOriginalName))
                    {
                        nestled.Name = strName + nestled.Name.Substring(strOriginalName.Length);
                    }

                    QualifyNestedNames(nestled, strOriginalName, strName);
                }
            }
        }

        /// <summary>
        /// Searches the clipboard text for a "&lt;pbwpf:UserObject " tag followed, somewhere later,
        /// by Name="&lt;item name&gt;". The name only has to appear after a tag, not inside the
        /// same element. It returns true once such a pair is found.
        /// </summary>
        private bool IsUOInClipboard(ModelItem uoItem)
        {
            bool retValue = false;

            if (Clipboard.ContainsText(TextDataFormat.Text))
	        {
                string Xaml = Clipboard.GetText(TextDataFormat.Text);

                if (!string.IsNullOrEmpty(Xaml))
                {
                    int iUO = 0;
                    const string pbuo = "<pbwpf:UserObject ";
                    const string pbname = "Name=\"";
                    // Equals the length of the pbuo prefix, so each following search starts just
                    // past the tag.
                    const int pbuo_len = 18;

                    int index;
                    int indexName;
                    string pbuo_name = pbname + uoItem.Name + "\"";
                    do
                    {
                        index = Xaml.IndexOf(pbuo, iUO, StringComparison.OrdinalIgnoreCase);
                        if (-1 == index)
                            break;

                        iUO = index + pbuo_len;
                        indexName = Xaml.IndexOf(pbuo_name, iUO, StringComparison.OrdinalIgnoreCase);
                    } while ( -1 == indexName);

                    if (-1 != index)
                        retValue = true;
                }
	        }
            return retValue;
        }

        /// <summary>
        /// Decides whether a pasted copy sits before the same-named original. It climbs both
        /// ancestor chains to their first common ancestor and compares the collection positions of
        /// the two children of that ancestor on each path. Example: copy at index 1 and original at
        /// index 3 under the same Grid gives true.
        /// </summary>
        private bool IsXamlPastedBeforeOrig(ModelItem item)
        {
            ModelService ms = Context.Services.GetService<ModelService>();
            if (null != ms)
            {
                ModelItem origItem = ms.FromName(null, item.Name);
                ModelItem skipOrigParents = origItem;
                ModelItem parent = origItem.Parent;
                ModelItem skipOrigChild = item;
                ModelItem childParent = item.Parent;
                bool found = false;

                while (null != parent)
                {
                    skipOrigChild = item;
                    childParent = item.Parent;
                    while (null != childParent)
                    {
                        if (found = Equals(childParent, parent))
                        {
                            break;
                        }
                        skipOrigChild = childParent;
                        childParent = childParent.Parent;
                    }
                    if (found)
                    {
                        break;
                    }
                    skipOrigParents = parent;
                    parent = parent.Parent;
                }

                int xamlIndex, origIndex;
                if (found)
                {
                    xamlIndex = childParent.Content.Collection.IndexOf(skipOrigChild);
                    origIndex = parent.Content.Collection.IndexOf(skipOrigParents);
                }
                else
                {
                    // Without a common ancestor, the items' own positions in their parents are
                    // compared.
                    xamlIndex = item.Parent.Content.Collection.IndexOf(item);
                    origIndex = origItem.Parent.Content.Collection.IndexOf(origItem);
                }

                return xamlIndex <= origIndex;
            }

            return false;
        }
	}
}
