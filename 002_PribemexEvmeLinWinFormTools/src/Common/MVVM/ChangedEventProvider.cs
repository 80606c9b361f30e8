/*
 * Gives each property P of a NotifyPropertyChanged object a "PChanged" event in its type
 * description, raised when the object raises PropertyChanged for P. Windows Forms bindings on
 * Mono follow a data source only through such events, not through INotifyPropertyChanged, so
 * without them the views would not follow their view models there. On .NET Framework the
 * bindings read PropertyChanged directly and these events go unused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Pribemex.EvmeLin.WinFormTools.Common.MVVM
{
    public class ChangedEventProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// The PropertyChanged handler added for each handler of a "PChanged" event, per object and
        /// kept no longer than the object, since the bindings never remove their handlers.
        /// </summary>
        private static readonly ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>> Handlers =
            new ConditionalWeakTable<object, Dictionary<Delegate, PropertyChangedEventHandler>>();

        public ChangedEventProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new ChangedEventTypeDescriptor(base.GetTypeDescriptor(objectType, instance));
        }

        private class ChangedEventTypeDescriptor : CustomTypeDescriptor
        {
            public ChangedEventTypeDescriptor(ICustomTypeDescriptor parent) : base(parent)
            {
            }

            public override EventDescriptorCollection GetEvents()
            {
                return GetEvents(null);
            }

            public override EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                List<EventDescriptor> events = base.GetEvents(attributes).Cast<EventDescriptor>().ToList();
                foreach (PropertyDescriptor property in GetProperties())
                {
                    events.Add(new ChangedEventDescriptor(property));
                }
                return new EventDescriptorCollection(events.ToArray());
            }
        }

        private class ChangedEventDescriptor : EventDescriptor
        {
            private readonly PropertyDescriptor _property;

            public ChangedEventDescriptor(PropertyDescriptor property) : base(property.Name + "Changed", null)
            {
                _property = property;
            }

            public override Type ComponentType => _property.ComponentType;
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                var handler = (EventHandler)value;
                PropertyChangedEventHandler onChanged = (sender, e) =>
                {
                    if (e.PropertyName == _property.Name) handler(sender, EventArgs.Empty);
                };
                lock (Handlers) Handlers.GetOrCreateValue(component)[value] = onChanged;
                ((INotifyPropertyChanged)component).PropertyChanged += onChanged;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                PropertyChangedEventHandler onChanged;
                lock (Handlers)
                {
                    if (!Handlers.TryGetValue(component, out var handlers) || !handlers.TryGetValue(value, out onChanged)) return;
                    handlers.Remove(value);
                }
                ((INotifyPropertyChanged)component).PropertyChanged -= onChanged;
            }
        }
    }
}
