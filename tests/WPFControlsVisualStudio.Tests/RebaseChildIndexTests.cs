using System;
using System.Collections.Generic;
using Sybase.EvmeLin.WPF.Controls.VisualStudio.Design;
using Xunit;

namespace WPFControlsVisualStudio.Tests
{
    // Copy and paste match each pasted control to its copy by type, parentage and child index;
    // RebaseChildIndex turns the raw child indexes into 0..n-1 within each type-and-parentage set.
    public class RebaseChildIndexTests
    {
        [Fact]
        public void IndexesAreRankedWithinEachTypeAndParentageSet()
        {
            var types = new List<Type> { typeof(string), typeof(int), typeof(string), typeof(string), typeof(string) };
            var parentage = new List<string> { "Grid; ", "Grid; ", "Grid; ", "Grid; ", "Tab; Grid; " };
            var indexes = new List<int> { 7, 4, 2, 9, 5 };

            CreationFeatureConnector.RebaseChildIndex(types, parentage, indexes);

            // strings under "Grid; " had 7, 2, 9 -> 1, 0, 2; the int and the string under a Tab stand alone.
            Assert.Equal(new List<int> { 1, 0, 0, 2, 0 }, indexes);
        }

        [Fact]
        public void EqualIndexesStillGetDistinctRanksInListOrder()
        {
            var types = new List<Type> { typeof(string), typeof(string), typeof(string) };
            var parentage = new List<string> { "Grid; ", "Grid; ", "Grid; " };
            var indexes = new List<int> { 3, 3, 0 };

            CreationFeatureConnector.RebaseChildIndex(types, parentage, indexes);

            Assert.Equal(new List<int> { 1, 2, 0 }, indexes);
        }
    }
}
