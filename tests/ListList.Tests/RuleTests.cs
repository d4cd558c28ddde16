/*
 * Pins down the OOP program's rules through its types directly: the fixed random sequence,
 * pre-order name search, child walking and the refusal of children by plain entries.
 */
using System;
using ListList_OOP_CSharp_2000;
using Xunit;

namespace ListList.Tests
{
    // The rules the OOP program's jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void AnsiCRandomGivesTheAnsiCSequence()
        {
            // The sequence wraps around 2^32 at once, so a build with overflow checking throws.
            AnsiCRandom Rand = new AnsiCRandom(1);
            foreach (int Expected in new[] { 16838, 5758, 10113, 17515, 31051 })
                Assert.Equal(Expected, Rand.Next(32768));
        }

        [Fact]
        public void FindEntrySearchesPreOrderByExactName()
        {
            ListEntry Root = new ListEntry("C:");
            SingleEntry Sub = Root.AddNode("sub");
            SingleEntry Deep = Sub.AddEntry("x");
            Root.AddEntry("x");
            SingleEntry Inner = Sub.AddNode("in");

            Assert.Same(Root, Root.FindEntry("C:"));
            Assert.Same(Sub, Root.FindEntry("sub"));
            // Pre-order visits sub's own x before the root's x, which was added later, so Deep
            // wins even though the other x is a direct child.
            Assert.Same(Deep, Root.FindEntry("x"));
            Assert.Same(Inner, Root.FindEntry("in"));
            // Names must match exactly and with case: a prefix or a different case finds nothing.
            Assert.Null(Root.FindEntry("s"));
            Assert.Null(Root.FindEntry("X"));
            Assert.Equal(@"C:\sub\x", Deep.FullName());
            Assert.Equal("C:", Root.FullName());
        }

        [Fact]
        public void FirstAndNextEntryWalkTheChildren()
        {
            ListEntry Root = new ListEntry("C:");
            Assert.Null(Root.FirstEntry());
            SingleEntry A = Root.AddEntry("a");
            SingleEntry B = Root.AddNode("b");

            Assert.Same(A, Root.FirstEntry());
            Assert.Same(B, Root.NextEntry(A));
            Assert.Null(Root.NextEntry(B));
            // A separate entry named like A gets null, so the walk does not go by name alone.
            Assert.Null(Root.NextEntry(new SingleEntry("a")));
            Assert.Null(A.FirstEntry());
        }

        [Fact]
        public void PlainEntryTakesNoChildren()
        {
            SingleEntry Plain = new ListEntry("C:").AddEntry("a");
            // Throws<Exception> passes only for the plain Exception type, not a subclass.
            Assert.Throws<Exception>(() => Plain.AddEntry("b"));
            Assert.Throws<Exception>(() => Plain.AddNode("b"));
        }
    }
}
