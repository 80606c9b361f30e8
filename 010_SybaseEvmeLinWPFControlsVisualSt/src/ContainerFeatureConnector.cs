/*
 * Watches designer tasks and, when a toolbox drop or a drag-move ends, checks whether the controls
 * landed in a container that the pbLoadUserObject server reports as a user object; if so, it moves
 * them back out. The constructor waits for the ModelService. Initialize then runs at Background
 * priority, reads the root's Uid into docCookie and subscribes to FocusedTask changes.
 * OnFocusedTaskChange snapshots the named selection into selectChildren and hooks the task's
 * Completed event. OnFocusedTaskCompleted compares the new selection with that snapshot,
 * re-parents controls when the result is invalid, and defers reselection to PostRestoreSelect.
 * Drag-moves that change a control's container and are not undone are reported to a
 * pbTrackCreation server together with docCookie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Services;
using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.DesignerServices;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// OnFocusedTaskChange writes selectChildren and bOldAncestorTabContainer, and
    /// OnFocusedTaskCompleted reads them, so the two handlers must run in that order for the same
    /// task.
    /// </summary>
    internal class ContainerFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
    {
        /// <summary>
        /// Snapshot of one named selected control, taken when a task gains focus. It holds the
        /// control's name and its type name. It holds the name of its nearest named non-GroupBox
        /// ancestor from the Sybase.EvmeLin.WPF.Controls namespace, or '*' when there is none. It
        /// also holds its model item, its direct parent, and its margin.
        /// </summary>
        private struct selectChild
        {
            public string strControl;
            public string strAncestor;
            public string strContainer;
            public ModelItem control;
            public ModelItem container;
            public Thickness margin;
        }

        /// <summary>
        /// Joins names in the lists sent to SetControlProperty, and its characters are trimmed from
        /// both ends afterwards, so for controls a and b the built list 'a; b; ' is sent as 'a; b'.
        /// </summary>
        public const string SEPARATOR = "; ";
        /// <summary>
        /// Document identifier parsed from the root's Uid in Initialize; it stays 0 when that
        /// property is missing or empty and is passed along with every SetControlProperty report.
        /// </summary>
        private uint docCookie;
        private List<selectChild> selectChildren;
        /// <summary>
        /// Set through GetObjectInfo when a selected control sits in a TabPage whose named parent
        /// the server reports as an ancestor object; it is reset at the start of each focused task,
        /// and once true it stops further server queries for the remaining controls of that
        /// selection.
        /// </summary>
        private bool bOldAncestorTabContainer;

        public ContainerFeatureConnector(FeatureManager manager) : base(manager)
        {
            docCookie = 0;
            selectChildren = new List<selectChild>();
            // Subscribe calls OnModelAvailable once the ModelService is published, so all setup
            // waits until a model exists.
            Context.Services.Subscribe<Microsoft.Windows.Design.Services.ModelService>(OnModelAvailable);
        }

        private void OnModelAvailable(Microsoft.Windows.Design.Services.ModelService ms)
        {
            // Model is available, we can initialize
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(
                delegate(object state)
                {
                    // Initialize runs later at Background priority on the current dispatcher,
                    // after the subscription callback has returned.
                    Initialize(ms);
                }), null);
        }

        /// <summary>
        /// Creates the pbTrackCreation client first. It then returns without subscribing to focus
        /// changes when the root has no Uid property or an empty Uid, so in that case no task is
        /// ever checked.
        /// </summary>
        private void Initialize(Microsoft.Windows.Design.Services.ModelService ms)
        {
            // Create the server for container operations and start the target process
            pbTrackCreation.CreateClient();

            // Get the current docCookie from the properties static resources
            ModelProperty modelProperty = ms.Root.Properties.Find("Uid");
            if (null == modelProperty) { return; }
            object uid = modelProperty.Value.GetCurrentValue();
            string strUid = uid as string;
            if (String.IsNullOrEmpty(strUid)) { return; }
            // A Uid that is not a valid unsigned number makes uint.Parse throw here.
            docCookie = uint.Parse(strUid);

            // Now connect for focus change
            Context.Items.Subscribe<Microsoft.Windows.Design.Interaction.FocusedTask>(this.OnFocusedTaskChange);
        }

        /// <summary>
        /// Both subscriptions are removed only when disposing is true; the base class always
        /// finishes the disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Context.Items.Unsubscribe<Microsoft.Windows.Design.Interaction.FocusedTask>(this.OnFocusedTaskChange);
                Context.Services.Unsubscribe<Microsoft.Windows.Design.Services.ModelService>(OnModelAvailable);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs on every focus change that carries a task. It rebuilds the selectChildren snapshot
        /// from the current selection. For a toolbox drop, or when at least one named control was
        /// captured, it attaches OnFocusedTaskCompleted to that task's Completed event.
        /// </summary>
        private void OnFocusedTaskChange(FocusedTask focused) 
        {
            if (null != focused.Task)
            {
                string strTask = focused.Task.ToString();
                // The task kind is recognized by its ToString text; a toolbox drop is hooked below
                // even when no named control is selected.
                bool bDesignerToolboxTask = strTask.Equals("MS.Internal.Creation.DragDropCreationTask");
                // Clearing here discards the previous task's snapshot, so OnFocusedTaskCompleted
                // only ever sees data from the latest focused task.
                selectChildren.Clear();
                bOldAncestorTabContainer = false;

                Selection selection = Context.Items.GetValue<Selection>();
                if (null != selection && selection.SelectedObjects != null) 
                {
                    foreach (ModelItem selectedModelItem in selection.SelectedObjects)
                    {
                        // Unnamed items are skipped, so selectChildren holds only named controls,
                        // in selection order; the drag-move check pairs entries with the later
                        // selection by that order.
                        if (!String.IsNullOrEmpty(selectedModelItem.Name)) 
                        {
                            selectChild child;
                            child.strControl = selectedModelItem.Name;
                            child.strAncestor = selectedModelItem.ItemType.Name;
                            string strContainer = String.Empty;
                            ModelItem modelItem = selectedModelItem.Parent;

                            // Walks up the parents to the first named item whose type is in the
                            // Sybase.EvmeLin.WPF.Controls namespace and is not GroupBox; unnamed
                            // items, GroupBoxes and other types are passed through.
                            while (null != modelItem)
                            {
                                if (!String.IsNullOrEmpty(modelItem.ItemType.Namespace) && modelItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls") &&
                                    !modelItem.ItemType.Equals(typeof(GroupBox)) && !String.IsNullOrEmpty(modelItem.Name)) 
                                {
                                    strContainer = modelItem.Name;

                                    // The server is asked only about a TabPage with a named
                                    // parent, and only while no earlier control has set
                                    // bOldAncestorTabContainer; in every other case the walk stops
                                    // with this item as the container.
                                    if (!modelItem.IsItemOfType(typeof(TabPage)) || null == modelItem.Parent || String.IsNullOrEmpty(modelItem.Parent.Name) || bOldAncestorTabContainer) 
                                    {
                                        // Only care if this control has been added to a TabPage
                                        break;
                                    }

                                    // Get information from the IPBLoadUserObject server that is necessary for supporting User Object inheritance                                        
                                    IPBLoadUserObject pbServer = new pbLoadUserObject();
                                    string strClass = null;
                                    string strPBLibrary = null;
                                    bool isTab = false;

                                    // Each server query follows the same order: start the request,
                                    // block on ServerDoneSignal with no timeout, read the answer
                                    // with GetObjectInfo, then ClearUserObject. Only the first ref
                                    // result is kept here, written straight into
                                    // bOldAncestorTabContainer.
                                    EventWaitHandle doneSignal = pbServer.ServerDoneSignal;

                                    pbServer.IsAncestorObject(modelItem.Parent.Name);
                                    doneSignal.WaitOne();
                                    pbServer.GetObjectInfo(ref bOldAncestorTabContainer, ref strClass, ref strPBLibrary, ref isTab);

                                    pbServer.ClearUserObject();
                                    break;
                                }
                                modelItem = modelItem.Parent;
                            }

                            // A null item means the walk passed the root without a match, and '*'
                            // then marks the control as having no container.
                            if (null == modelItem)
                            {
                                strContainer = "*";
                            }

                            child.strContainer = strContainer;
                            child.control = selectedModelItem;
                            // The direct parent is kept rather than the matched container, so an
                            // undone drag-move can put the control back into exactly the panel it
                            // came from.
                            child.container = selectedModelItem.Parent;

                            // The margin is captured only under an old-ancestor tab container,
                            // where it is later written back as is; otherwise 0 is stored.
                            if (bOldAncestorTabContainer && selectedModelItem.Properties["Margin"].IsSet)
                            {
                                child.margin = (Thickness)selectedModelItem.Properties["Margin"].ComputedValue;
                            }
                            else
                            {
                                child.margin = new Thickness(0);
                            }

                            selectChildren.Add(child);
                        }
                    }
                }

                // Any other task is not hooked when no named control was selected, so it finishes
                // without any check.
                if (bDesignerToolboxTask || 0 < selectChildren.Count) 
                {
                    focused.Task.Completed += this.OnFocusedTaskCompleted;
                }
            }
        }

        /// <summary>
        /// Runs for each hooked task. It unhooks itself and reads the resulting selection. It then
        /// works in three stages: find the one container all moved controls share, ask the server
        /// whether that container is a user object, and, if the placement is invalid, move the
        /// controls back and reselect them later.
        /// </summary>
        private void OnFocusedTaskCompleted(object sender, EventArgs e)
        {
            // Stop listening for task completions.
            Task task = sender as Task;
            // Removing the handler means a later task is checked only if OnFocusedTaskChange hooks
            // it again.
            task.Completed -= this.OnFocusedTaskCompleted;

            // Connect with Designer Server and do stuff...
            string strTask = task != null ? task.ToString() : "";
            // Only these two task kinds lead to checking; for any other task strPrevParent and
            // strSelection stay empty and the method changes nothing.
            bool bDesignerToolboxTask = strTask.Equals("MS.Internal.Creation.DragDropCreationTask");
            bool bDragMoveTask = strTask.Equals("MS.Internal.Interaction.DragMoveTask");

            // Get the selection and see if we can set the parent
            Selection selection = Context.Items.GetValue<Selection>();
            if (null != selection && selection.SelectedObjects != null)
            {
                // invalid decides whether controls are moved back, and strPrevParent is the
                // container name shared by all checked controls. strOutsideTabPage holds a Tab's
                // name when that container is a TabPage inside a Tab. oldAncestorTabContainer
                // becomes true only from the second server query.
                bool invalid = false;
                string strSelection = string.Empty;
                string strAncestors = string.Empty;
                string strParent = string.Empty;
                string strPrevParent = string.Empty;
                Type parentType = null;
                string strOutsideTabPage = string.Empty;
                bool oldAncestorTabContainer = false;

                // For a toolbox drop, every selected item needs a matching container and all must
                // share its name; one item without one, or with a different one, ends the method
                // with nothing changed.
                if (bDesignerToolboxTask)
                {
                    foreach (ModelItem selected in selection.SelectedObjects)
                    {
                        string strContainer = string.Empty;
                        Type actualType = null;
                        ModelItem modelItem = selected.Parent;

                        while (null != modelItem)
                        {
                            if (!String.IsNullOrEmpty(modelItem.ItemType.Namespace) && modelItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls") &&
                                !modelItem.ItemType.Equals(typeof(GroupBox)) && !String.IsNullOrEmpty(modelItem.Name))
                            {
                                strContainer = modelItem.Name;
                                actualType = modelItem.ItemType;
                                break;
                            }
                            modelItem = modelItem.Parent;
                        }

                        if (null == modelItem)
                        {
                            return;
                        }

                        // Example: dropping two controls into panelA sets strPrevParent to panelA
                        // on the first, and the second passes; if the second landed in panelB the
                        // method would return here.
                        if (String.IsNullOrEmpty(strPrevParent))
                        {
                            strPrevParent = strContainer;
                            parentType = actualType;

                            // Keeps the enclosing Tab's name so the server can be asked about it
                            // as well when the TabPage itself is not a user object.
                            if ((typeof(TabPage) == parentType) && (typeof(Tab) == modelItem.Parent.ItemType))
                            {
                                // User Object with Tab Control
                                strOutsideTabPage = modelItem.Parent.Name;
                            }
                        }
                        else if (strContainer != strPrevParent)
                        {
                            // Invalid selection because the common selection parent does not match
                            return;
                        }
                    }
                }
                else if (bDragMoveTask)
                {
                    // Named selected controls are paired by position with the snapshot. Running
                    // out of snapshot entries returns without changes, and a name mismatch on a
                    // non-GroupBox marks the move invalid.
                    int nSelectChildIndex = 0;

                    foreach (ModelItem selected in selection.SelectedObjects)
                    {
                        if (String.IsNullOrEmpty(selected.Name)) { continue; }

                        selectChild child;

                        if (nSelectChildIndex < selectChildren.Count)
                        {
                            child = selectChildren[nSelectChildIndex++];
                        }
                        else
                        {
                            return;
                        }

                        // Setting invalid here later returns every snapshot control to its
                        // recorded parent.
                        if (child.strControl != selected.Name && typeof(GroupBox) != selected.ItemType)
                        {
                            // Currently, no support an changing focus on a different set of controls, because cannot detect control deletes
                            invalid = true;
                            break;
                        }

                        string strContainer = string.Empty;
                        Type actualType = null;
                        ModelItem modelItem = selected.Parent;

                        // Same ancestor walk as in OnFocusedTaskChange, so new and snapshot
                        // container names are comparable.
                        while (null != modelItem)
                        {
                            if (!String.IsNullOrEmpty(modelItem.ItemType.Namespace) && modelItem.ItemType.Namespace.Equals("Sybase.EvmeLin.WPF.Controls") &&
                                !modelItem.ItemType.Equals(typeof(GroupBox)) && !String.IsNullOrEmpty(modelItem.Name))
                            {
                                strContainer = modelItem.Name;
                                actualType = modelItem.ItemType;
                                break;
                            }
                            modelItem = modelItem.Parent;
                        }

                        if (null == modelItem)
                        {
                            strContainer = "*";
                        }

                        // Only controls whose container changed are checked and reported; a move
                        // within one container adds nothing, so strSelection stays empty.
                        if (child.strContainer != strContainer)
                        {
                            if (string.Empty == strPrevParent)
                            {
                                // Setting common container now
                                strPrevParent = strContainer;
                                parentType = actualType;

                                if ((typeof(TabPage) == parentType) && (typeof(Tab) == modelItem.Parent.ItemType))
                                {
                                    // User Object with Tab Control
                                    strOutsideTabPage = modelItem.Parent.Name;
                                }
                            }
                            else if (strContainer != strPrevParent)
                            {
                                // Invalid selection because the common selection parent does not match
                                return;
                            }

                            // The lists record each control's old container from the snapshot,
                            // while strPrevParent carries the new one. For example, moving a and b
                            // from p1 to p2 yields 'a; b; ', their type names, 'p1; p1; ' and new
                            // parent p2.
                            strSelection += child.strControl + SEPARATOR;
                            strAncestors += child.strAncestor + SEPARATOR;
                            strParent += child.strContainer + SEPARATOR;
                        }
                    }

                    if (!invalid)
                    {
                        // When the snapshot came from an old-ancestor tab container, any container
                        // change is invalid, and the server check below is then skipped.
                        invalid = bOldAncestorTabContainer && !String.IsNullOrEmpty(strPrevParent);
                    }
                }

                // The user-object query is skipped when nothing matched, when the new container is
                // '*', or when it is either GroupBox type, an Expander or a TabControl.
                if (!invalid && !String.IsNullOrEmpty(strPrevParent) && !strPrevParent.Equals("*") &&
                    typeof(GroupBox) != parentType &&
                    typeof(System.Windows.Controls.GroupBox) != parentType &&
                    typeof(System.Windows.Controls.Expander) != parentType &&
                    typeof(System.Windows.Controls.TabControl) != parentType)
                {
                    // If the parent is not a nonvisual object, check for valid nesting into the User Object
                    IPBLoadUserObject pbServer = new pbLoadUserObject();

                    bool isUserObject = false;
                    string strClass = null;
                    string strPBLibrary = null;
                    bool isTab = false;

                    EventWaitHandle doneSignal = pbServer.ServerDoneSignal;

                    pbServer.IsUserObject(strPrevParent);
                    doneSignal.WaitOne();
                    pbServer.GetObjectInfo(ref isUserObject, ref strClass, ref strPBLibrary, ref isTab);
                    pbServer.ClearUserObject();

                    // A user-object container makes the placement invalid; the class, library and
                    // tab outputs are not used.
                    invalid = isUserObject;

                    // The enclosing Tab is asked only when the TabPage itself is not a user
                    // object. Its answer sets both invalid and oldAncestorTabContainer, which
                    // makes the restore code take the item three levels above each control instead
                    // of two.
                    if (!isUserObject && !String.IsNullOrEmpty(strOutsideTabPage))
                    {
                        // User Object with Tab Control
                        isUserObject = false;
                        strClass = null;
                        strPBLibrary = null;
                        isTab = false;
                        pbServer.IsUserObject(strOutsideTabPage);
                        doneSignal.WaitOne();
                        pbServer.GetObjectInfo(ref isUserObject, ref strClass, ref strPBLibrary, ref isTab);
                        pbServer.ClearUserObject();
                        invalid = oldAncestorTabContainer = isUserObject;
                    }
                }

                // Moves each affected control out and collects in newSel what should be selected
                // once the designer has finished.
                if (invalid)
                {
                    // If selected elements are dropped onto a User Object, they must be put into a control
                    List<ModelItem> newSel = new List<ModelItem>();

                    if (bDesignerToolboxTask)
                    {
                        // Each dropped control is removed from its parent's collection and added
                        // to the collection of the root's content, so it lands in the document's
                        // top-level panel.
                        foreach (ModelItem selected in selection.SelectedObjects)
                        {
                            bool added = false;
                            bool isInGrid = false;
                            ModelItem old = null;
                            Thickness prevMargin = new Thickness(0);

                            ModelItem curRoot = selected.Root;

                            if (selected.Parent.Content.IsCollection)
                            {
                                isInGrid = typeof(System.Windows.Controls.Grid).IsAssignableFrom(selected.Parent.ItemType);

                                if (oldAncestorTabContainer)
                                {
                                    // old is the item two levels above the control, or three with
                                    // oldAncestorTabContainer; its margin is read only when the
                                    // control sat directly in a Grid.
                                    old = selected.Parent.Parent.Parent;
                                }
                                else
                                {
                                    old = selected.Parent.Parent;
                                }

                                if (isInGrid && old.Properties["Margin"].IsSet)
                                {
                                    prevMargin = (Thickness)old.Properties["Margin"].ComputedValue;
                                }

                                // Remove reports whether the control was found; only then is it
                                // re-added, so a control whose parent content is not a collection
                                // stays where it is.
                                added = selected.Parent.Content.Collection.Remove(selected);
                            }

                            if (added)
                            {
                                // For a TabPage container not flagged by the Tab query, the
                                // control stays removed, a warning is shown, and old is selected
                                // in its place.
                                if (typeof(TabPage) == parentType && !oldAncestorTabContainer)
                                {
                                    System.Windows.MessageBox.Show("Controls cannot be placed within a TabPage inherited from a User Object.",
                                        "User Object", MessageBoxButton.OK, MessageBoxImage.Warning);
                                    newSel.Add(old);
                                }
                                else if (curRoot.Content.Value.Content.IsCollection)
                                {
                                    // Grid to Grid with a nonzero old margin shifts the control by
                                    // it through ExtendMargin. Grid to a non-Grid root clears the
                                    // margin, and a control not in a Grid keeps its margin.
                                    if (isInGrid)
                                    {
                                        if (typeof(System.Windows.Controls.Grid).IsAssignableFrom(curRoot.Content.Value.ItemType))
                                        {
                                            if (!prevMargin.Equals(new Thickness(0)))
                                            {
                                                // Cannot use Undo to redo the previous margin values, because rows and columns may have inserted
                                                // a new row/column and Undo cannot delete an element, thereby also deleting the row/column.
                                                ExtendMargin(selected, prevMargin, old);
                                            }
                                        }
                                        else
                                        {
                                            // Cannot maintain margin if not being dropped back into a Grid
                                            selected.Properties["Margin"].ClearValue();
                                        }
                                    }

                                    // If the root's content is not a collection the control is
                                    // neither re-added nor selected.
                                    curRoot.Content.Value.Content.Collection.Add(selected);
                                    newSel.Add(selected);
                                }
                            }
                        }
                    } 
                    else if (bDragMoveTask)
                    {
                        // Every snapshot control is restored, including ones whose container did
                        // not change. Each is removed from its current parent and added back to
                        // its recorded parent.
                        foreach (selectChild child in selectChildren)
                        {
                            bool added = false;
                            bool isInGrid = false;
                            ModelItem old = null;
                            Thickness prevMargin = new Thickness(0);

                            if (child.control.Parent.Content.IsCollection)
                            {
                                isInGrid = typeof(System.Windows.Controls.Grid).IsAssignableFrom(child.control.Parent.ItemType);

                                if (oldAncestorTabContainer)
                                {
                                    old = child.control.Parent.Parent.Parent;
                                }
                                else
                                {
                                    old = child.control.Parent.Parent;
                                }

                                if (isInGrid && old.Properties["Margin"].IsSet)
                                {
                                    prevMargin = (Thickness)old.Properties["Margin"].ComputedValue;
                                }

                                added = child.control.Parent.Content.Collection.Remove(child.control);
                            }

                            if (added)
                            {
                                // Under an old-ancestor tab container the saved margin is written
                                // back and no Grid adjustment is made.
                                if (bOldAncestorTabContainer)
                                {
                                    // Reset margin to the original, since that makes it work for both nonvisual objects and other controls
                                    child.control.Properties["Margin"].SetValue(child.margin);
                                }
                                else if (isInGrid)
                                {
                                    // The target here is the recorded original parent: a Grid
                                    // parent gets the ExtendMargin shift, and any other parent has
                                    // the margin cleared.
                                    if (typeof(System.Windows.Controls.Grid).IsAssignableFrom(child.container.ItemType))
                                    {
                                        if (!prevMargin.Equals(new Thickness(0)))
                                        {
                                            // Cannot use Undo to redo the previous margin values, because rows and columns may have inserted
                                            // a new row/column and Undo cannot delete an element, thereby also deleting the row/column.
                                            ExtendMargin(child.control, prevMargin, old);
                                        }
                                    }
                                    else
                                    {
                                        // Cannot maintain margin if not being dropped back into a Grid
                                        child.control.Properties["Margin"].ClearValue();
                                    }
                                }

                                child.container.Content.Collection.Add(child.control);
                                newSel.Add(child.control);
                            }
                        }

                        // Clearing the list stops the SetControlProperty report for a move that
                        // was undone.
                        strSelection = string.Empty;
                    }

                    // This must be done Async so the designer code can finish before we continue trying to change selection and tool
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(
                        delegate(object state)
                        {
                            // newSel is captured by the delegate; PostRestoreSelect runs even when
                            // it is empty and may still reset the tool.
                            PostRestoreSelect(newSel);
                        }), null);
                }

                if (!String.IsNullOrEmpty(strSelection))
                {
                    // Trimming removes the separator left after the last entry of each list.
                    strSelection = strSelection.Trim(SEPARATOR.ToCharArray());
                    strAncestors = strAncestors.Trim(SEPARATOR.ToCharArray());
                    strParent = strParent.Trim(SEPARATOR.ToCharArray());

                    IPBTrackCreation pbServer = new pbTrackCreation();
                    // Reports the new Parent value strPrevParent for the listed controls, with
                    // their types, old parents and docCookie, to a new pbTrackCreation instance.
                    pbServer.SetControlProperty(strSelection, strAncestors, strParent, "Parent", strPrevParent, docCookie);
                }
            }
         }

        /// <summary>
        /// Adds extMargin, the margin uoControl had in its parent, to item's own margin so the item
        /// keeps the same margin space after leaving uoControl. For each side, a nonzero own margin
        /// grows by the same side of extMargin. If that side of extMargin is 0, the offset is
        /// derived from the opposite side, uoControl's size and its parent's actual size.
        /// </summary>
        private void ExtendMargin(ModelItem item, Thickness extMargin, ModelItem uoControl)
        {
            // Move the location of the control within its container to keep the same margin space
            Thickness intMargin = new Thickness(0);
            if (item.Properties["Margin"].IsSet)
            {
                intMargin = (Thickness)item.Properties["Margin"].ComputedValue;
            }

            // The parent's ActualWidth and ActualHeight count only when positive and not NaN.
            double parentWidth = (double)uoControl.Parent.Properties["ActualWidth"].ComputedValue;
            bool validParentW = !double.IsNaN(parentWidth) && 0 < parentWidth;
            double parentHeight = (double)uoControl.Parent.Properties["ActualHeight"].ComputedValue;
            bool validParentH = !double.IsNaN(parentHeight) && 0 < parentHeight;

            double controlW = 0;
            bool validControlW = false;
            // uoControl's Width and Height count only when set explicitly and positive; otherwise
            // no opposite-side derivation happens.
            if (uoControl.Properties["Width"].IsSet)
            {
                controlW = (double)uoControl.Properties["Width"].ComputedValue;
                validControlW = !double.IsNaN(controlW) && 0 < controlW;
            }

            double controlH = 0;
            bool validControlH = false;
            if (uoControl.Properties["Height"].IsSet)
            {
                controlH = (double)uoControl.Properties["Height"].ComputedValue;
                validControlH = !double.IsNaN(controlH) && 0 < controlH;
            }

            // Example: own Left 10 with extMargin Left 40 gives 50. With extMargin Left 0, Right
            // 30, control width 100 and parent width 300, the offset is 300-(30+100)=170, giving
            // 180.
            if (0 != intMargin.Left)
            {
                if (0 != extMargin.Left)
                {
                    intMargin.Left += extMargin.Left;
                }
                else if (0 != extMargin.Right)
                {
                    if (validControlW && validParentW)
                    {
                        intMargin.Left += (parentWidth - (extMargin.Right + controlW));
                    }
                }
            }

            // Top follows the same rule as Left, using heights.
            if (0 != intMargin.Top)
            {
                if (0 != extMargin.Top)
                {
                    intMargin.Top += extMargin.Top;
                }
                else if (0 != extMargin.Bottom)
                {
                    if (validControlH && validParentH)
                    {
                        intMargin.Top += (parentHeight - (extMargin.Bottom + controlH));
                    }
                }
            }

            // Right follows the same rule, taking the offset from extMargin Left when extMargin
            // Right is 0.
            if (0 != intMargin.Right)
            {
                if (0 != extMargin.Right)
                {
                    intMargin.Right += extMargin.Right;
                }
                else if (0 != extMargin.Left)
                {
                    if (validControlW && validParentW)
                    {
                        intMargin.Right += (parentWidth - (extMargin.Left + controlW));                        
                    }
                }

                // With no own left margin, Left is derived from the new Right and the item's
                // Width. For example, parent 300, Right 50 and Width 80 give Left 170. A NaN Width
                // leaves Left at 0.
                if (0 == intMargin.Left)
                {
                    double itemW = (double)item.Properties["Width"].ComputedValue;
                    if (!double.IsNaN(itemW))
                    {
                        intMargin.Left = parentWidth - (intMargin.Right + itemW);
                    }
                }
            }

            // Bottom is also adjusted when Top is 0. Top is then derived from Bottom and the
            // item's Height, but only when the offset came from extMargin Top.
            if (0 != intMargin.Bottom || 0 == intMargin.Top)
            {
                if (0 != extMargin.Bottom)
                {
                    intMargin.Bottom += extMargin.Bottom;
                }
                else if (0 != extMargin.Top)
                {
                    if (validControlH && validParentH)
                    {
                        intMargin.Bottom += (parentHeight - (extMargin.Top + controlH));
                        if (0 == intMargin.Top)
                        {
                            double itemH = (double)item.Properties["Height"].ComputedValue;
                            if (!double.IsNaN(itemH))
                            {
                                intMargin.Top = parentHeight - (intMargin.Bottom + itemH);
                            }
                        }
                    }
                }
            }

            // This must be done in the next message loop, or the controls Margin will be overridden
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(
                delegate(object state)
                {
                    // intMargin is a struct captured by the delegate, so the value computed above
                    // is the one written at Background priority.
                    item.Properties["Margin"].SetValue(intMargin);
                }), null);
        }

        /// <summary>
        /// Replaces the selection with newSel when it has items. It then sets the SelectionTool
        /// only when the current tool has fewer than six tasks, and otherwise leaves the tool as it
        /// is.
        /// </summary>
        private void PostRestoreSelect(List<ModelItem> newSel)
        {
            if (0 < newSel.Count)
            {
                Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(newSel));
            }

            Tool tool = Context.Items.GetValue<Tool>();
            // This check verifies that the tool is something other than the create tool.
            // If the tool is a create tool, leave it alone; otherwise, switch it back to the selection tool.
            if (6 > tool.Tasks.Count)
            {
                // This sets the tool to Selection, so it behaves more like WPF RAD designer.
                Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.SelectionTool());
            }
        }
    }
}
