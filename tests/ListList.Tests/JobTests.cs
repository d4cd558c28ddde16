using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ListList.Tests
{
    // Drives each program's real window as a user does: show it, click a button, read the list box.
    public class JobTests
    {
        // Clicks the named button; a message box the click opens is closed, and its caption returned.
        static string Click(Form Window, string ButtonName)
        {
            string Caption = null;
            Timer Closer = new Timer();
            Closer.Interval = 200;
            Closer.Tick += delegate
            {
                foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
                    if (F != Window)
                    {
                        Caption = F.Text;
                        F.Close();
                    }
            };
            Closer.Start();
            ((Button)Window.Controls[ButtonName]).PerformClick();
            Closer.Dispose();
            return Caption;
        }

        static string[] Lines(Form Window)
        {
            return ((ListBox)Window.Controls["listBox1"]).Items.Cast<string>().ToArray();
        }

        // Checks the printed tree: root first, then exactly 100 entries, each indented two spaces
        // deeper than its list, containers marked with Suffix.
        static void CheckTree(string[] Tree, string Suffix)
        {
            Assert.Equal(101, Tree.Length);
            Assert.Equal("C:" + Suffix, Tree[0]);
            Regex Line = new Regex("^((?:  )+)([a-z]{1,8})(" + Regex.Escape(Suffix) + ")?$");
            for (int i = 1; i < Tree.Length; i++)
            {
                Match M = Line.Match(Tree[i]);
                Assert.True(M.Success, Tree[i]);
                int Level = M.Groups[1].Length / 2;
                int Previous = (Tree[i - 1].Length - Tree[i - 1].TrimStart().Length) / 2;
                bool PreviousIsList = Tree[i - 1].EndsWith(Suffix);
                Assert.True(Level <= Previous || (PreviousIsList && Level == Previous + 1), Tree[i]);
            }
        }

        // Checks ten rounds of the four searches: the found entry's full name ends in the
        // searched name, or nothing is shown.
        static void CheckSearches(string[] Found)
        {
            string[] Names = { "a", "ax", "axv", "axve" };
            Assert.Equal(40, Found.Length);
            for (int i = 0; i < 40; i++)
            {
                string Prefix = "Search " + Names[i % 4] + ": ";
                Assert.StartsWith(Prefix, Found[i]);
                string Path = Found[i].Substring(Prefix.Length);
                Assert.True(Path == "" || Regex.IsMatch(Path, @"^C:(\\[a-z]{1,8})*\\" + Names[i % 4] + "$"), Found[i]);
            }
        }

        [Fact]
        public void PlainCreateTreeListsAHundredEntries()
        {
            using (var Window = new ListList_CSharp_2000.LLForm())
            {
                Window.Show();
                Assert.Null(Click(Window, "bCreateTree"));
                CheckTree(Lines(Window), " ###");
            }
        }

        [Fact]
        public void PlainBenchShowsSearchesAndTimes()
        {
            using (var Window = new ListList_CSharp_2000.LLForm())
            {
                Window.Show();
                Assert.Equal("C#: ListList 2003", Click(Window, "bBenchCreate"));
                string[] Found = Lines(Window);
                CheckSearches(Found);
                // Direct children are searched before sublists, and a large root always holds an "a".
                for (int i = 0; i < 40; i += 4)
                    Assert.Equal(@"Search a: C:\a", Found[i]);
            }
        }

        [Fact]
        public void OopCreateTreeRepeatsOnAFreshWindow()
        {
            string[] First, Second;
            using (var Window = new ListList_OOP_CSharp_2000.LLForm())
            {
                Window.Show();
                Click(Window, "bCreateTree");
                First = Lines(Window);
                Click(Window, "bCreateTree");
                Second = Lines(Window);
            }
            CheckTree(First, " (LIST)");
            CheckTree(Second, " (LIST)");
            Assert.NotEqual(First, Second);
            using (var Window = new ListList_OOP_CSharp_2000.LLForm())
            {
                Window.Show();
                Click(Window, "bCreateTree");
                Assert.Equal(First, Lines(Window));
            }
        }

        [Fact]
        public void OopBenchShowsSearchesAndTimes()
        {
            using (var Window = new ListList_OOP_CSharp_2000.LLForm())
            {
                Window.Show();
                Assert.Equal("C#: ListList_OOP 2003", Click(Window, "bBenchCreate"));
                CheckSearches(Lines(Window));
            }
        }
    }
}
