using Microsoft.Windows.Design.Metadata;

// The designer finds the class that registers this assembly's features through this attribute.
[assembly: ProvideMetadata(typeof(Sybase.EvmeLin.WPF.Controls.VisualStudio.Design.Metadata))]

// The tests reach the internal connectors' plain logic (tests/WPFControlsVisualStudio.Tests).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WPFControlsVisualStudio.Tests")]
