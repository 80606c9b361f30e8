// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Model: the designer's model of the
// edited XAML (items, their properties and views), as 010 reads and edits it. The host builds the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Microsoft.Windows.Design.Metadata;

namespace Microsoft.Windows.Design.Model
{
    public partial class ModelItem : INotifyPropertyChanged
    {
        private readonly ModelPropertyCollection properties = new ModelPropertyCollection();
        private object instance;

        public ModelItem()
        {
        }

        public ModelItem(object instance)
        {
            this.instance = instance;
            ItemType = instance == null ? typeof(object) : instance.GetType();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string Name { get; set; }
        public Type ItemType { get; set; }
        public ModelItem Parent { get; set; }
        public EditingContext Context { get; set; }
        public ViewItem View { get; set; }
        public ModelPropertyCollection Properties { get { return properties; } }

        /// <summary>The property that holds the item's content (Content, Children or Items).</summary>
        public ModelProperty Content { get; set; }

        public ModelItem Root
        {
            get
            {
                ModelItem item = this;
                while (item.Parent != null)
                    item = item.Parent;
                return item;
            }
        }

        /// <summary>The item's events.</summary>
        public ModelEventCollection Events { get; } = new ModelEventCollection();

        public object GetCurrentValue()
        {
            return instance;
        }

        public bool IsItemOfType(Type type)
        {
            return type.IsAssignableFrom(ItemType);
        }

        public ModelEditingScope BeginEdit()
        {
            return new ModelEditingScope(null);
        }

        public ModelEditingScope BeginEdit(string description)
        {
            return new ModelEditingScope(description);
        }

        internal void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>The item and every item below it, through its properties' values and collections.</summary>
        internal IEnumerable<ModelItem> SelfAndDescendants()
        {
            yield return this;
            foreach (ModelProperty property in properties)
            {
                IEnumerable<ModelItem> children = property.IsCollection ? property.Collection
                    : (property.Value != null ? new[] { property.Value } : Enumerable.Empty<ModelItem>());
                foreach (ModelItem child in children)
                    foreach (ModelItem item in child.SelfAndDescendants())
                        yield return item;
            }
        }
    }

    public partial class ModelProperty
    {
        private object computedValue;

        public ModelProperty(ModelItem parent, string name)
        {
            Parent = parent;
            Name = name;
        }

        public string Name { get; private set; }
        public ModelItem Parent { get; private set; }
        public ModelItem Value { get; private set; }
        public object DefaultValue { get; set; }
        public bool IsSet { get; private set; }
        public ModelItemCollection Collection { get; set; }
        public bool IsCollection { get { return Collection != null; } }

        public object ComputedValue
        {
            get { return IsSet ? computedValue : DefaultValue; }
        }

        public ModelItem SetValue(object value)
        {
            computedValue = value is ModelItem ? ((ModelItem)value).GetCurrentValue() : value;
            Value = value as ModelItem ?? (value == null ? null : new ModelItem(value) { Parent = Parent, Context = Parent.Context });
            if (Value != null)
                Value.Parent = Parent;
            IsSet = true;
            Parent.OnPropertyChanged(Name);
            return Value;
        }

        public void ClearValue()
        {
            computedValue = null;
            Value = null;
            IsSet = false;
            Parent.OnPropertyChanged(Name);
        }
    }

    /// <summary>An item's properties by name; the indexer throws KeyNotFoundException for an unknown name.</summary>
    public partial class ModelPropertyCollection : KeyedCollection<string, ModelProperty>
    {
        public ModelProperty this[PropertyIdentifier identifier]
        {
            get { return this[identifier.Name]; }
        }

        public ModelProperty Find(string name)
        {
            return Contains(name) ? this[name] : null;
        }

        protected override string GetKeyForItem(ModelProperty item)
        {
            return item.Name;
        }
    }

    /// <summary>The items of a collection property.</summary>
    public partial class ModelItemCollection : ModelItem, IEnumerable<ModelItem>
    {
        private readonly List<ModelItem> items = new List<ModelItem>();

        public ModelItemCollection(ModelItem owner)
        {
            Parent = owner;
            Context = owner.Context;
        }

        public int Count { get { return items.Count; } }
        public ModelItem this[int index] { get { return items[index]; } }

        public void Add(ModelItem item) { Insert(items.Count, item); }
        public ModelItem Add(object value) { return Insert(items.Count, value); }
        public int IndexOf(ModelItem item) { return items.IndexOf(item); }
        public bool Remove(ModelItem item) { return items.Remove(item); }
        public void RemoveAt(int index) { items.RemoveAt(index); }

        public void Insert(int index, ModelItem item)
        {
            item.Parent = Parent;
            items.Insert(index, item);
        }

        public ModelItem Insert(int index, object value)
        {
            ModelItem item = value as ModelItem ?? new ModelItem(value) { Context = Context };
            Insert(index, item);
            return item;
        }

        public IEnumerator<ModelItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Groups model changes into one undo unit.</summary>
    public partial class ModelEditingScope : IDisposable
    {
        public ModelEditingScope(string description)
        {
            Description = description;
        }

        public string Description { get; set; }
        public bool Completed { get; private set; }
        public bool Reverted { get; private set; }

        public void Complete() { Completed = true; }
        public void Revert() { Reverted = true; }
        public void Dispose() { }
    }

    /// <summary>The item's view: the live element on the design surface.</summary>
    public partial class ViewItem
    {
        public ViewItem(object platformObject)
        {
            PlatformObject = platformObject;
        }

        public object PlatformObject { get; private set; }
        public Type ItemType { get { return PlatformObject.GetType(); } }
        public System.Windows.Size RenderSize { get { return ((System.Windows.UIElement)PlatformObject).RenderSize; } }

        public IEnumerable<ViewItem> VisualChildren
        {
            get
            {
                var visual = PlatformObject as System.Windows.DependencyObject;
                int count = visual == null ? 0 : VisualTreeHelper.GetChildrenCount(visual);
                for (int i = 0; i < count; i++)
                    yield return new ViewItem(VisualTreeHelper.GetChild(visual, i));
            }
        }

        public GeneralTransform TransformToView(ViewItem view)
        {
            return ((Visual)PlatformObject).TransformToVisual((Visual)view.PlatformObject);
        }
    }

    public partial class ModelChangedEventArgs : EventArgs
    {
        public IEnumerable<ModelItem> ItemsAdded { get; set; } = new ModelItem[0];
        public IEnumerable<ModelItem> ItemsRemoved { get; set; } = new ModelItem[0];
        public IEnumerable<ModelProperty> PropertiesChanged { get; set; } = new ModelProperty[0];
    }

    public static partial class ModelFactory
    {
        public static ModelItem CreateItem(EditingContext context, Type itemType)
        {
            return new ModelItem(Activator.CreateInstance(itemType)) { Context = context };
        }

        public static Type ResolveType(EditingContext context, TypeIdentifier typeIdentifier)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(typeIdentifier.Name, false))
                .FirstOrDefault(type => type != null);
        }
    }

    /// <summary>Sets the defaults of an item the user creates.</summary>
    public partial class DefaultInitializer : Features.FeatureProvider
    {
        public virtual void InitializeDefaults(ModelItem item, EditingContext context)
        {
        }
    }

    /// <summary>Gives the value a property shows at design time in place of its set value.</summary>
    public partial class DesignModeValueProvider : Features.FeatureProvider
    {
        private readonly PropertyIdentifierCollection properties = new PropertyIdentifierCollection();

        public PropertyIdentifierCollection Properties { get { return properties; } }

        public virtual object TranslatePropertyValue(ModelItem item, PropertyIdentifier identifier, object value)
        {
            return value;
        }
    }

    public partial class PropertyIdentifierCollection : Collection<PropertyIdentifier>
    {
        public void Add(Type declaringType, string name)
        {
            Add(new PropertyIdentifier(declaringType, name));
        }
    }

    /// <summary>An event of a model item and the names of its handlers.</summary>
    public partial class ModelEvent
    {
        public ModelEvent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public ICollection<string> Handlers { get; } = new List<string>();
    }

    public partial class ModelEventCollection : KeyedCollection<string, ModelEvent>
    {
        public ModelEvent Find(string name)
        {
            return Contains(name) ? this[name] : null;
        }

        protected override string GetKeyForItem(ModelEvent item)
        {
            return item.Name;
        }
    }
}
