/*
 * Checks TabOrderActivator's per-document mode table and its shared static state. Activate and
 * Deactivate set the event ActivateSignal and record the document's cookie in DocCookie, while
 * IsActivated reports the mode of each cookie separately.
 */
using Sybase.EvmeLin.WPF.Controls.VisualStudio.Design;
using Xunit;

namespace WPFControlsVisualStudio.Tests
{
    // The IDE switches a document's tab-order mode through TabOrderActivator (remoted); the
    // designer's TabOrderFeatureConnector waits on ActivateSignal and reads DocCookie and Modes.
    public class TabOrderActivatorTests
    {
        [Fact]
        public void ModeIsKeptPerDocumentAndEachChangeSignalsTheDocument()
        {
            var activator = new TabOrderActivator();
            // ActivateSignal and DocCookie are static, so the signal is reset first; a signal left
            // set elsewhere would let WaitOne(0) pass without this test's calls.
            TabOrderActivator.ActivateSignal.Reset();

            activator.Activate(4101);
            activator.Activate(4102);
            Assert.True(TabOrderActivator.ActivateSignal.WaitOne(0));
            Assert.Equal(4102u, TabOrderActivator.DocCookie);
            Assert.True(activator.IsActivated(4101));

            TabOrderActivator.ActivateSignal.Reset();
            activator.Deactivate(4101);
            Assert.True(TabOrderActivator.ActivateSignal.WaitOne(0));
            Assert.Equal(4101u, TabOrderActivator.DocCookie);
            Assert.False(activator.IsActivated(4101));
            Assert.True(activator.IsActivated(4102));

            activator.Close(4102);
            Assert.False(activator.IsActivated(4102));
            // Close keeps the document's entry in Modes and marks it Closed rather than removing
            // it.
            Assert.Equal(TabOrderMode.Closed, (TabOrderMode)TabOrderActivator.Modes[4102u]);
        }

        [Fact]
        public void UnknownDocumentIsNotActivated()
        {
            Assert.False(new TabOrderActivator().IsActivated(4199));
        }
    }
}
