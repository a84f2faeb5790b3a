/*
 * Tests how mujarraylist looks items up by name or index, steps cyclically from a named item and
 * picks a free index, and how cbase orders by name. Every list comes from seznam, whose items are
 * named "o" plus their index.
 */
using server5;
using Xunit;

namespace server5.Tests
{
    public class mujarraylistTests
    {
        /// <summary>
        /// Items are added in argument order, so tests can set up unsorted indices and gaps.
        /// </summary>
        private static mujarraylist seznam(params int[] indexy)
        {
            mujarraylist l = new mujarraylist();
            foreach (int i in indexy)
                l.Add(new cbase(i, "o" + i));
            return l;
        }

        [Fact]
        public void najdi_by_name_and_by_index_returns_first_match_or_null()
        {
            mujarraylist l = seznam(4, 7);
            // A second "o4" with another index lets the test check that najdi returns the first
            // one added and that pocet counts both.
            l.Add(new cbase(9, "o4"));
            Assert.Equal(4, ((cbase)l.najdi("o4")).index);
            Assert.Equal("o7", ((cbase)l.najdi(7)).jmeno);
            Assert.Null(l.najdi("x"));
            Assert.Null(l.najdi(5));
            Assert.Equal(2, l.pocet("o4"));
            Assert.Equal(0, l.pocet("x"));
        }

        [Fact]
        public void next_steps_on_and_wraps_round_to_the_first()
        {
            mujarraylist l = seznam(0, 1, 2);
            Assert.Equal("o1", ((cbase)l.next("o0")).jmeno);
            Assert.Equal("o0", ((cbase)l.next("o2")).jmeno);
            // An unknown name falls back to the first item, and an empty list gives null.
            Assert.Equal("o0", ((cbase)l.next("unknown")).jmeno);
            Assert.Equal("o0", ((cbase)seznam(0).next("o0")).jmeno);
            Assert.Null(new mujarraylist().next("o0"));
        }

        [Fact]
        public void createindex_gives_the_smallest_free_index()
        {
            // Indices 3, 0, 1 are unsorted, and the lowest gap, 2, is expected.
            Assert.Equal(2, seznam(3, 0, 1).createindex());
            Assert.Equal(0, new mujarraylist().createindex());
            // With argument 3 on indices 0, 1, 3, the expected result is 4, not the gap at 2.
            Assert.Equal(4, seznam(0, 1, 3).createindex(3));
        }

        [Fact]
        public void cbase_compares_by_name_with_null_first()
        {
            Assert.True(new cbase(1, "Alfa").CompareTo(new cbase(0, "Beta")) < 0);
            // A null name sorts before any name, two nulls compare equal, and a non-cbase argument
            // throws.
            Assert.True(new cbase(1, null).CompareTo(new cbase(0, "Alfa")) < 0);
            Assert.Equal(0, new cbase(1, null).CompareTo(new cbase(2, null)));
            Assert.Throws<System.ArgumentException>(() => new cbase(1, "Alfa").CompareTo("Alfa"));
        }
    }
}
