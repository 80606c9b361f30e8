// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design: the editing context through which
// 010's feature connectors publish and find services and context items. Only the members 010 calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.Design
{
    public delegate void SubscribeServiceCallback<TServiceType>(TServiceType serviceInstance);
    public delegate void SubscribeContextCallback<TContextItemType>(TContextItemType item) where TContextItemType : ContextItem;

    /// <summary>A value kept in the editing context (selection, tool, ...), keyed by <see cref="ItemType"/>.</summary>
    public abstract partial class ContextItem
    {
        public abstract Type ItemType { get; }
    }

    public partial class EditingContext
    {
        private readonly ServiceManager services = new ServiceManager();
        private readonly ContextItemManager items = new ContextItemManager();

        public ServiceManager Services { get { return services; } }
        public ContextItemManager Items { get { return items; } }
    }

    /// <summary>The services published in a context; subscribers are called when their service is published.</summary>
    public partial class ServiceManager
    {
        private readonly Dictionary<Type, object> published = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Delegate> subscribers = new Dictionary<Type, Delegate>();

        public void Publish<TServiceType>(TServiceType serviceInstance)
        {
            published[typeof(TServiceType)] = serviceInstance;
            Delegate callbacks;
            if (subscribers.TryGetValue(typeof(TServiceType), out callbacks) && callbacks != null)
                ((SubscribeServiceCallback<TServiceType>)callbacks)(serviceInstance);
        }

        public TServiceType GetService<TServiceType>() where TServiceType : class
        {
            object service;
            return published.TryGetValue(typeof(TServiceType), out service) ? (TServiceType)service : null;
        }

        public TServiceType GetRequiredService<TServiceType>() where TServiceType : class
        {
            TServiceType service = GetService<TServiceType>();
            if (service == null)
                throw new NotSupportedException("Service not published: " + typeof(TServiceType).FullName);
            return service;
        }

        public void Subscribe<TServiceType>(SubscribeServiceCallback<TServiceType> callback)
        {
            Delegate callbacks;
            subscribers.TryGetValue(typeof(TServiceType), out callbacks);
            subscribers[typeof(TServiceType)] = Delegate.Combine(callbacks, callback);
            object service;
            if (published.TryGetValue(typeof(TServiceType), out service))
                callback((TServiceType)service);
        }

        public void Unsubscribe<TServiceType>(SubscribeServiceCallback<TServiceType> callback)
        {
            Delegate callbacks;
            if (subscribers.TryGetValue(typeof(TServiceType), out callbacks))
                subscribers[typeof(TServiceType)] = Delegate.Remove(callbacks, callback);
        }
    }

    /// <summary>The context items of a context; a type that was never set gives a new default item.</summary>
    public partial class ContextItemManager
    {
        private readonly Dictionary<Type, ContextItem> values = new Dictionary<Type, ContextItem>();
        private readonly Dictionary<Type, Delegate> subscribers = new Dictionary<Type, Delegate>();

        public TItemType GetValue<TItemType>() where TItemType : ContextItem, new()
        {
            ContextItem value;
            if (!values.TryGetValue(typeof(TItemType), out value))
                values[typeof(TItemType)] = value = new TItemType();
            return (TItemType)value;
        }

        public void SetValue(ContextItem value)
        {
            // The designer's ContextItemManager also calls the new item's OnItemChanged with the
            // context and the previous item. This stub has no such hook: it only stores the value
            // under its ItemType and calls the subscribers for that type.
            values[value.ItemType] = value;
            Delegate callbacks;
            if (subscribers.TryGetValue(value.ItemType, out callbacks) && callbacks != null)
                callbacks.DynamicInvoke(value);
        }

        public void Subscribe<TItemType>(SubscribeContextCallback<TItemType> callback) where TItemType : ContextItem
        {
            Delegate callbacks;
            subscribers.TryGetValue(typeof(TItemType), out callbacks);
            subscribers[typeof(TItemType)] = Delegate.Combine(callbacks, callback);
        }

        public void Unsubscribe<TItemType>(SubscribeContextCallback<TItemType> callback) where TItemType : ContextItem
        {
            Delegate callbacks;
            if (subscribers.TryGetValue(typeof(TItemType), out callbacks))
                subscribers[typeof(TItemType)] = Delegate.Remove(callbacks, callback);
        }
    }

    /// <summary>Identifiers of the platform's properties.</summary>
    public static partial class PlatformTypes
    {
        public static class FrameworkElement
        {
            public static readonly Metadata.PropertyIdentifier WidthProperty = new Metadata.PropertyIdentifier(typeof(System.Windows.FrameworkElement), "Width");
            public static readonly Metadata.PropertyIdentifier HeightProperty = new Metadata.PropertyIdentifier(typeof(System.Windows.FrameworkElement), "Height");
        }
    }
}

namespace Microsoft.Windows.Design.Metadata
{
    /// <summary>Names a property of a type.</summary>
    public partial struct PropertyIdentifier
    {
        public PropertyIdentifier(Type declaringType, string name)
            : this()
        {
            DeclaringType = declaringType;
            Name = name;
        }

        public Type DeclaringType { get; private set; }
        public string Name { get; private set; }
    }

    /// <summary>Names a type by its full name.</summary>
    public partial struct TypeIdentifier
    {
        public TypeIdentifier(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public delegate void AttributeCallback(AttributeCallbackBuilder builder);

    /// <summary>Adds the attributes of one type's members, handed to an <see cref="AttributeCallback"/>.</summary>
    public sealed partial class AttributeCallbackBuilder
    {
        private readonly AttributeTableBuilder table;

        internal AttributeCallbackBuilder(AttributeTableBuilder table, Type callbackType)
        {
            this.table = table;
            CallbackType = callbackType;
        }

        public Type CallbackType { get; private set; }

        public void AddCustomAttributes(string memberName, params Attribute[] attributes)
        {
            table.AddCustomAttributes(CallbackType, memberName, attributes);
        }
    }

    public partial class AttributeTableBuilder
    {
        public void AddCallback(Type type, AttributeCallback callback)
        {
            // In this stub the callback runs at once, inside AddCallback. In the designer's
            // AttributeTableBuilder, the callback is kept and runs only when metadata for that
            // type is first needed.
            callback(new AttributeCallbackBuilder(this, type));
        }
    }
}
