/*
 * Declares the contract for naming designer model items: assigning a unique name, building one
 * from a type name and index, and checking names.
 */
namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    using System;

    using Microsoft.Windows.Design;
    using Microsoft.Windows.Design.Model;
    public interface INamingService
    {
        string AssignUniqueName(ModelItem item);
        string GetUniqueName(string strItemType, bool nonVisual, int addIndex);
        bool HasBaseName(Type itemType, string itemName);
        bool IsUniqueName(string itemName);
    }
}
