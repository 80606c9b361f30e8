// Stand-in for the designer host's internal design-model engine (namespaces Microsoft.Expression.*), types that
// SizePositionFeatureConnector uses: the instance shown for a root Window, property setting, grid cell sizes, and
// the exception the host throws when it cannot build the instance for an edit that is being completed; and the
// namespace Microsoft.Expression.Platform.WPF.UIFramework, which 010 imports and takes no type from.
using System;

namespace Microsoft.Expression.DesignModel.Core
{
    public partial class InstanceBuilderException : Exception
    {
        public InstanceBuilderException(string message)
            : base(message)
        {
        }
    }
}

namespace Microsoft.Expression.DesignModel.Metadata
{
    public enum MemberType
    {
        LocalProperty
    }

    /// <summary>A property of a platform type that the designer can set on an instance.</summary>
    public partial class ReferenceStep
    {
        private readonly System.Windows.DependencyProperty property;

        public ReferenceStep(System.Windows.DependencyProperty property)
        {
            this.property = property;
        }

        public void SetValue(object target, object value)
        {
            ((System.Windows.DependencyObject)target).SetValue(property, value);
        }
    }
}

namespace Microsoft.Expression.Platform.WPF.Metadata
{
    using Microsoft.Expression.DesignModel.Metadata;

    public static partial class WPFMetadataHelper
    {
        /// <summary>The dependency property <paramref name="name"/> of <paramref name="type"/> (the field NameProperty).</summary>
        public static ReferenceStep GetProperty(System.Type type, MemberType memberType, string name)
        {
            System.Reflection.FieldInfo field = type.GetField(name + "Property",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy);
            return field == null ? null : new ReferenceStep((System.Windows.DependencyProperty)field.GetValue(null));
        }
    }
}

namespace Microsoft.Expression.Platform.WPF.InstanceBuilders
{
    using System.Windows.Controls;

    /// <summary>What the designer shows in place of a Window at the root of the design surface.</summary>
    public partial class WindowInstance : ContentControl
    {
    }

    /// <summary>Sizes of the cells of a Grid.</summary>
    public static partial class GridLayoutHelper
    {
        public static double GetGridUnitHeight(Grid grid, int row)
        {
            return row < grid.RowDefinitions.Count ? grid.RowDefinitions[row].ActualHeight : grid.ActualHeight;
        }

        public static double GetGridUnitWidth(Grid grid, int column)
        {
            return column < grid.ColumnDefinitions.Count ? grid.ColumnDefinitions[column].ActualWidth : grid.ActualWidth;
        }
    }
}

namespace Microsoft.Expression.Platform.WPF.UIFramework
{
    /// <summary>No API: a namespace exists in an assembly only through a type in it.</summary>
    internal static class NamespaceMarker
    {
    }
}
