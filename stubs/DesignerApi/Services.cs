// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Services: the designer's services.
// 006 only imports the namespace; the members 010 calls are added in ContextServices.cs.
namespace Microsoft.Windows.Design.Services
{
    /// <summary>The service that gives access to the designer's model.</summary>
    public partial class ModelService
    {
    }
}
