// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Model: the designer's model of the
// edited XAML. 006 only imports the namespace; the members 010 calls are added in ModelEditing.cs.
namespace Microsoft.Windows.Design.Model
{
    /// <summary>An element of the edited document.</summary>
    public partial class ModelItem
    {
    }
}
