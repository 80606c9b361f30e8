// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Features: feature providers and
// the connectors that the host's feature manager starts for them. Only the members 010 calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Windows.Design.Features
{
    /// <summary>Base of the classes named in a <see cref="FeatureAttribute"/>.</summary>
    public abstract partial class FeatureProvider
    {
    }

    /// <summary>Names a feature provider for the type it is put on.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class FeatureAttribute : Attribute
    {
        public FeatureAttribute(Type featureProviderType)
        {
            FeatureProviderType = featureProviderType;
        }

        public Type FeatureProviderType { get; private set; }
    }

    /// <summary>Names the connector the host starts once for the feature provider it is put on.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class FeatureConnectorAttribute : Attribute
    {
        public FeatureConnectorAttribute(Type featureConnectorType)
        {
            FeatureConnectorType = featureConnectorType;
        }

        public Type FeatureConnectorType { get; private set; }
    }

    /// <summary>Runs for one designer for as long as a provider of its type is in use.</summary>
    public abstract partial class FeatureConnector<TFeatureProviderType> : IDisposable where TFeatureProviderType : FeatureProvider
    {
        private readonly FeatureManager manager;

        protected FeatureConnector(FeatureManager manager)
        {
            this.manager = manager;
        }

        protected EditingContext Context { get { return manager.Context; } }

        protected FeatureManager Manager { get { return manager; } }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>What the feature manager knows of one connector.</summary>
    public partial class FeatureConnectorInformation
    {
        public FeatureConnectorInformation(Type featureConnectorType)
        {
            FeatureConnectorType = featureConnectorType;
        }

        public Type FeatureConnectorType { get; private set; }
    }

    /// <summary>The host's feature manager of one designer: its context and its connectors.</summary>
    public partial class FeatureManager
    {
        private readonly EditingContext context;
        private readonly List<FeatureConnectorInformation> runningConnectors = new List<FeatureConnectorInformation>();
        private readonly List<FeatureConnectorInformation> pendingConnectors = new List<FeatureConnectorInformation>();

        public FeatureManager(EditingContext context)
        {
            this.context = context;
        }

        public EditingContext Context { get { return context; } }

        /// <summary>Connectors the host has started (filled by the host).</summary>
        public IList<FeatureConnectorInformation> RunningConnectors { get { return runningConnectors; } }

        /// <summary>Connectors waiting for a context item or service (filled by the host).</summary>
        public IList<FeatureConnectorInformation> PendingConnectors { get { return pendingConnectors; } }
    }
}
