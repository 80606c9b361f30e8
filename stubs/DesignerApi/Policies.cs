// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Policies: item policies, which
// decide the items a feature provider (e.g. an adorner provider) is attached to.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Windows.Design.Model;

namespace Microsoft.Windows.Design.Policies
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class UsesItemPolicyAttribute : Attribute
    {
        public UsesItemPolicyAttribute(Type itemPolicyType)
        {
            ItemPolicyType = itemPolicyType;
        }

        public Type ItemPolicyType { get; private set; }
    }

    public partial class PolicyItemsChangedEventArgs : EventArgs
    {
        public PolicyItemsChangedEventArgs(ItemPolicy policy, IEnumerable<ModelItem> itemsAdded, IEnumerable<ModelItem> itemsRemoved)
        {
            Policy = policy;
            ItemsAdded = itemsAdded;
            ItemsRemoved = itemsRemoved;
        }

        public ItemPolicy Policy { get; private set; }
        public IEnumerable<ModelItem> ItemsAdded { get; private set; }
        public IEnumerable<ModelItem> ItemsRemoved { get; private set; }
    }

    public abstract partial class ItemPolicy
    {
        public event EventHandler<PolicyItemsChangedEventArgs> PolicyItemsChanged;

        public EditingContext Context { get; set; }

        public virtual IEnumerable<ModelItem> PolicyItems { get { return Enumerable.Empty<ModelItem>(); } }

        public virtual bool IsSurrogate { get { return false; } }

        public virtual IEnumerable<ModelItem> GetSurrogateItems(ModelItem item)
        {
            return Enumerable.Empty<ModelItem>();
        }

        protected virtual void OnActivated()
        {
        }

        protected virtual void OnDeactivated()
        {
        }

        protected void OnPolicyItemsChanged(PolicyItemsChangedEventArgs e)
        {
            EventHandler<PolicyItemsChangedEventArgs> handler = PolicyItemsChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
