// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Metadata: the attribute table
// through which a design assembly adds attributes (editors, toolbox flags) to the control types.
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.Design.Metadata
{
    /// <summary>Implemented by the class that a design assembly names in <see cref="ProvideMetadataAttribute"/>.</summary>
    public partial interface IProvideAttributeTable
    {
        AttributeTable AttributeTable { get; }
    }

    /// <summary>Assembly-level attribute by which the designer finds a design assembly's metadata class.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed partial class ProvideMetadataAttribute : Attribute
    {
        public ProvideMetadataAttribute(Type metadataProviderType)
        {
            MetadataProviderType = metadataProviderType;
        }

        public Type MetadataProviderType { get; private set; }
    }

    /// <summary>The attributes added to types and to their members.</summary>
    public sealed partial class AttributeTable
    {
        private readonly Dictionary<Type, List<Attribute>> _typeAttributes;
        private readonly Dictionary<Tuple<Type, string>, List<Attribute>> _memberAttributes;

        internal AttributeTable(Dictionary<Type, List<Attribute>> typeAttributes, Dictionary<Tuple<Type, string>, List<Attribute>> memberAttributes)
        {
            _typeAttributes = typeAttributes;
            _memberAttributes = memberAttributes;
        }

        public IEnumerable<Type> AttributedTypes
        {
            get { return _typeAttributes.Keys; }
        }

        public IEnumerable<Attribute> GetCustomAttributes(Type type)
        {
            List<Attribute> list;
            return _typeAttributes.TryGetValue(type, out list) ? list : new List<Attribute>();
        }

        public IEnumerable<Attribute> GetCustomAttributes(Type ownerType, string memberName)
        {
            List<Attribute> list;
            return _memberAttributes.TryGetValue(Tuple.Create(ownerType, memberName), out list) ? list : new List<Attribute>();
        }
    }

    /// <summary>Collects attributes and creates an <see cref="AttributeTable"/>.</summary>
    public partial class AttributeTableBuilder
    {
        private readonly Dictionary<Type, List<Attribute>> _typeAttributes = new Dictionary<Type, List<Attribute>>();
        private readonly Dictionary<Tuple<Type, string>, List<Attribute>> _memberAttributes = new Dictionary<Tuple<Type, string>, List<Attribute>>();

        public void AddCustomAttributes(Type type, params Attribute[] attributes)
        {
            List<Attribute> list;
            if (!_typeAttributes.TryGetValue(type, out list))
                _typeAttributes[type] = list = new List<Attribute>();
            list.AddRange(attributes);
        }

        public void AddCustomAttributes(Type ownerType, string memberName, params Attribute[] attributes)
        {
            Tuple<Type, string> key = Tuple.Create(ownerType, memberName);
            List<Attribute> list;
            if (!_memberAttributes.TryGetValue(key, out list))
                _memberAttributes[key] = list = new List<Attribute>();
            list.AddRange(attributes);
            if (!_typeAttributes.ContainsKey(ownerType)) _typeAttributes[ownerType] = new List<Attribute>();
        }

        public AttributeTable CreateTable()
        {
            return new AttributeTable(
                new Dictionary<Type, List<Attribute>>(_typeAttributes),
                new Dictionary<Tuple<Type, string>, List<Attribute>>(_memberAttributes));
        }
    }
}
