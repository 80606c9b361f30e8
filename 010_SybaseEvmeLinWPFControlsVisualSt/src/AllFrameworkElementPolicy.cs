/*
 * Reports, as the policy's items, the designer model items that sit in the current tab-order scope
 * and whose type has a public TabOrder property. On activation it subscribes to the ModelService
 * and to the TabOrderScopeItem context item. Model changes are turned into add and remove lists. A
 * scope change removes everything found under the old scope and adds everything found under the
 * new one. The ms and modelScope fields are shared by all paths. Added items and items found by
 * search are skipped when a Tab or UserObject lies between them and the scope.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policies;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Services;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// The exclusion walk appears four times with the same shape, so a change to the rule has to be
    /// made in every copy to keep PolicyItems consistent with the change events.
    /// </summary>
    class AllFrameworkElementPolicy : ItemPolicy
    {
        /// <summary>
        /// Set by the service subscription callback or lazily by PolicyItems, whichever runs first;
        /// the event handler is attached only in the callback path.
        /// </summary>
        private ModelService ms;
        /// <summary>
        /// Null until a TabOrderScopeItem with a scope is published; while null the ancestor walks
        /// stop at the model root.
        /// </summary>
        private ModelItem modelScope;

        /// <summary>
        /// Both subscriptions are undone in OnDeactivated, so activation and deactivation must stay
        /// paired.
        /// </summary>
        protected override void OnActivated()
        {
            base.Context.Services.Subscribe<ModelService>(new SubscribeServiceCallback<ModelService>(OnModelAvailable));
            base.Context.Items.Subscribe<TabOrderScopeItem>(new SubscribeContextCallback<TabOrderScopeItem>(OnTabOrderScopeItemChanged));
        }

        protected override void OnDeactivated()
        {
            // A new delegate matches the subscribed one because delegates compare equal by target
            // and method.
            base.Context.Items.Unsubscribe<TabOrderScopeItem>(new SubscribeContextCallback<TabOrderScopeItem>(OnTabOrderScopeItemChanged)); 
            base.Context.Services.Unsubscribe<ModelService>(new SubscribeServiceCallback<ModelService>(OnModelAvailable));
            if (ms != null)
            {
                // Be neat and tidy
                ms.ModelChanged -= OnModelChangedEventHandler;
            }

            base.OnDeactivated();
        }

        /// <summary>
        /// Attaches the change handler to the service it is given; OnDeactivated detaches it from
        /// the same ms.
        /// </summary>
        private void OnModelAvailable(ModelService model)
        {
            ms = model;
            ms.ModelChanged += OnModelChangedEventHandler;
        }

        /// <summary>
        /// Additions are filtered by scope, the Tab/UserObject ancestry and TabOrder, while
        /// removals are filtered only by TabOrder, since a removed item's old position is not
        /// rechecked.
        /// </summary>
        private void OnModelChangedEventHandler(object sender, ModelChangedEventArgs args)
        {
            List<ModelItem> removals = new List<ModelItem>();
            List<ModelItem> additions = new List<ModelItem>();

            // Must detect cases for inclusion so that we raise this event for items of interest

            foreach (ModelItem item in args.ItemsAdded)
            {
                // The boundary of the ancestor walk is the item's own root unless a scope has been
                // set.
                ModelItem currentSceope = item.Root;
                if (null != modelScope)
                    currentSceope = modelScope;

                // Check this item is not inside of tabpage
                bool isTabPageChild = false;
                ModelItem parent = item.Parent;
                // Example: for item → Grid → Tab → scope, Grid fails the test, Tab passes and the
                // loop breaks with the flag true, so the item is skipped; an item directly under
                // the scope never enters the loop and stays included.
                while (parent != null && parent != currentSceope)
                {
                    // The assignment both stores and tests the result, so when the walk ends
                    // without a break the flag holds the last false result.
                    if (isTabPageChild = (typeof(Tab) == parent.ItemType || typeof(UserObject) == parent.ItemType))
                        break;

                    parent = parent.Parent;
                }

                if (!isTabPageChild)
                {
                    // Only types exposing a public TabOrder property take part in tab ordering.
                    PropertyInfo propInfo = item.ItemType.GetProperty("TabOrder");
                    if (null != propInfo)
                        additions.Add(item);
                }
            }

            // Detect cases for removal 

            foreach (ModelItem item in args.ItemsRemoved)
            {
                // Any removed item whose type has TabOrder is reported, even one that was never
                // reported as added.
                PropertyInfo propInfo = item.ItemType.GetProperty("TabOrder");
                if (null != propInfo)
                    removals.Add(item);
            }

            // A single event carries both lists, which may be empty.
            this.OnPolicyItemsChanged(new PolicyItemsChangedEventArgs(this, additions, removals));
        }

        /// <summary>
        /// Builds a fresh list on each read by searching under modelScope and applying the same
        /// ancestry and TabOrder filters as the change handler.
        /// </summary>
        public override IEnumerable<ModelItem> PolicyItems
        {
            get
            {
                List<ModelItem> list = new List<ModelItem>();

                // Fetches the service directly when the subscription callback has not run yet;
                // this path does not attach the change handler.
                if (ms == null)
                    ms = base.Context.Services.GetService<ModelService>();

                if (ms != null)
                {
                    // With no ModelService available the result is an empty list.
                    foreach (ModelItem item in ms.Find(modelScope, typeof(System.Windows.FrameworkElement)))
                    {
                        ModelItem currentScope = ms.Root;
                        if (null != modelScope)
                            currentScope = modelScope;

                        // Check this item is not inside of tabpage
                        bool isLimitedChild = false;
                        ModelItem parent = item.Parent;
                        while (parent != null && parent != currentScope)
                        {
                            if (isLimitedChild = (typeof(Tab) == parent.ItemType || typeof(UserObject) == parent.ItemType))
                                break;

                            parent = parent.Parent;
                        }

                        if (!isLimitedChild)
                        {
                            PropertyInfo propInfo = item.ItemType.GetProperty("TabOrder");
                            if (null != propInfo)
                                list.Add(item);
                        }
                    }
                }

                return list;
            }
        }

        public override bool IsSurrogate
        {
            get { return false; }
        }

        /// <summary>
        /// Yields at most one item: the first FrameworkElement found whose type has a TabOrder
        /// property.
        /// </summary>
        public override IEnumerable<ModelItem> GetSurrogateItems(ModelItem item)
        {
            foreach (ModelItem child in ms.Find(null, typeof(System.Windows.FrameworkElement)))
            {
                // Check if the item has tabOrder property
                PropertyInfo tabInfo = child.ItemType.GetProperty("TabOrder");
                if (null != tabInfo)
                {
                    yield return child;
                    break;
                }
            }
        }

        /// <summary>
        /// Runs whenever a TabOrderScopeItem is published; the scope test is by reference.
        /// </summary>
        private void OnTabOrderScopeItemChanged(TabOrderScopeItem ctxItem)
        {
            ModelItem newScope = ctxItem.ModelScope;
            // Publishing the same scope again produces no event.
            if (newScope != modelScope)
            {
                // just call OnPolicyItemsChanged with added/removed items due to reload
                List<ModelItem> removals = new List<ModelItem>();
                List<ModelItem> additions = new List<ModelItem>();

                // The removal set is computed against the old modelScope, so modelScope must not
                // be overwritten until after this loop.
                foreach (ModelItem item in ms.Find(modelScope, typeof(System.Windows.FrameworkElement)))
                {
                    ModelItem currentScope = ms.Root;
                    if (null != modelScope)
                        currentScope = modelScope;

                    // Check this item is not inside of tabpage
                    bool isLimitedChild = false;
                    ModelItem parent = item.Parent;
                    while (parent != null && parent != currentScope)
                    {
                        if (isLimitedChild = (typeof(Tab) == parent.ItemType || typeof(UserObject) == parent.ItemType))
                            break;

                        parent = parent.Parent;
                    }

                    if (!isLimitedChild)
                    {
                        PropertyInfo propInfo = item.ItemType.GetProperty("TabOrder");
                        if (null != propInfo)
                            removals.Add(item);
                    }
                }

                // The addition set uses newScope both as the search root and as the walk boundary.
                foreach (ModelItem item in ms.Find(newScope, typeof(System.Windows.FrameworkElement)))
                {
                    ModelItem currentScope = ms.Root;
                    if (null != newScope)
                        currentScope = newScope;

                    // Check this item is not inside of tabpage
                    bool isLimitedChild = false;
                    ModelItem parent = item.Parent;
                    while (parent != null && parent != currentScope)
                    {
                        if (isLimitedChild = (typeof(Tab) == parent.ItemType || typeof(UserObject) == parent.ItemType))
                            break;

                        parent = parent.Parent;
                    }

                    if (!isLimitedChild)
                    {
                        PropertyInfo propInfo = item.ItemType.GetProperty("TabOrder");
                        if (null != propInfo)
                            additions.Add(item);
                    }
                }

                // Update the new model scope
                modelScope = newScope;

                // Sent after modelScope is updated, so a PolicyItems read made while handling the
                // event already reflects the new scope.
                this.OnPolicyItemsChanged(new PolicyItemsChangedEventArgs(this, additions, removals));
            }
        }
    }
}
