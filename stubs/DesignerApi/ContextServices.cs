// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Services: the model, naming,
// value-translation and event-binding services that 010 looks up in the editing context.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;

namespace Microsoft.Windows.Design.Services
{
    public partial class ModelService
    {
        public ModelService(ModelItem root)
        {
            Root = root;
        }

        public event EventHandler<ModelChangedEventArgs> ModelChanged;

        public ModelItem Root { get; private set; }

        /// <summary>The items of the given type in the tree under scope (the whole document when scope is null).</summary>
        public IEnumerable<ModelItem> Find(ModelItem startingItem, Type type)
        {
            return (startingItem ?? Root).SelfAndDescendants().Where(item => item.IsItemOfType(type));
        }

        public ModelItem FromName(ModelItem scope, string name)
        {
            return (scope ?? Root).SelfAndDescendants().FirstOrDefault(item => item.Name == name);
        }

        /// <summary>Called by the host after it changed the model.</summary>
        public void OnModelChanged(ModelChangedEventArgs args)
        {
            EventHandler<ModelChangedEventArgs> handler = ModelChanged;
            if (handler != null)
                handler(this, args);
        }
    }

    /// <summary>Makes names for new items: the type's name with a lower-case first letter, plus a number.</summary>
    public partial class NameService
    {
        public string CreateValidName(string proposal)
        {
            string name = proposal.Substring(proposal.LastIndexOf('.') + 1);
            return name.Length == 0 ? name : char.ToLowerInvariant(name[0]) + name.Substring(1);
        }

        public string AssignUniqueName(ModelItem container, ModelItem item)
        {
            string baseName = CreateValidName(item.ItemType.FullName);
            List<string> taken = (container ?? item.Root).SelfAndDescendants().Select(other => other.Name).ToList();
            int index = 1;
            while (taken.Contains(baseName + index))
                index++;
            item.Name = baseName + index;
            return item.Name;
        }
    }

    /// <summary>Makes the designer read a property's design-time value again.</summary>
    public partial class ValueTranslationService
    {
        public void InvalidateProperty(ModelItem item, PropertyIdentifier property)
        {
            item.OnPropertyChanged(property.Name);
        }
    }

    /// <summary>The code editor's side of event handlers (host-provided; nothing here writes code).</summary>
    public abstract partial class EventBindingService
    {
        public abstract bool AllowClassNameForMethodName();
        public abstract bool AddEventHandler(ModelEvent modelEvent, string methodName);
        public abstract bool CreateMethod(ModelEvent modelEvent, string methodName);
        public abstract string CreateUniqueMethodName(ModelEvent modelEvent);
        public abstract IEnumerable<string> GetMethodHandlers(ModelEvent modelEvent);
        public abstract bool IsExistingMethodName(ModelEvent modelEvent, string methodName);
        public abstract bool ShowMethod(ModelEvent modelEvent, string methodName);
        public abstract void ValidateMethodName(ModelEvent modelEvent, string methodName);
    }
}
