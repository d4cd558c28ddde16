/*
 * Windows Forms window that builds a random tree of named entries and then either lists it or
 * benchmarks it. Both button handlers reset RootDir through ClearList. BuildBaseList then fills it
 * by calling the recursive BuildListList until the shared EntryCount budget reaches zero. The
 * listing walks the tree depth-first with FirstEntry/NextEntry. The benchmark repeats build,
 * searches and teardown ten times, sums DateTime.Now differences per phase, and shows them in a
 * message box.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ListList_OOP_CSharp_2000
{
  //========================================================== LLForm ====
  public class LLForm : System.Windows.Forms.Form
   {
    // control field
    private System.ComponentModel.Container components = null;
    // list fields
    private ListEntry RootDir = null;
    /// <summary>
    /// Seeded with 0 and never reset, so the first tree after start is the same on every run, while
    /// later clicks continue the sequence.
    /// </summary>
    private AnsiCRandom Rand = new AnsiCRandom();
    // evaluation field(s)
    private int EntryCount;
    // window controls
    private System.Windows.Forms.Button bCreateTree;
    private System.Windows.Forms.Button bBenchCreate;
    private System.Windows.Forms.ListBox listBox1;

    [DllImport("winmm.dll", EntryPoint="timeGetTime")]
    private static extern int timeGetTime();

    //++++++++++++++++++++++++
    // CONSTRUCTOR: LLForm
    //++++++++++++++++++++++++
    public LLForm()
    {
      InitializeComponent();
    }
    //++++++++++++++++++++++++
    // OVERRIDE: Dispose
    //++++++++++++++++++++++++
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    //+++++++++++++++++++
    // METH: InitializeComponent
    //+++++++++++++++++++
    private void InitializeComponent()
		{
			this.bCreateTree = new System.Windows.Forms.Button();
			this.bBenchCreate = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// bCreateTree
			// 
			this.bCreateTree.Location = new System.Drawing.Point(24, 16);
			this.bCreateTree.Name = "bCreateTree";
			this.bCreateTree.Size = new System.Drawing.Size(184, 23);
			this.bCreateTree.TabIndex = 0;
			this.bCreateTree.Text = "bCreateTree (100 Entries)";
			this.bCreateTree.Click += new System.EventHandler(this.bCreateTree_Click);
			// 
			// bBenchCreate
			// 
			this.bBenchCreate.Location = new System.Drawing.Point(24, 48);
			this.bBenchCreate.Name = "bBenchCreate";
			this.bBenchCreate.Size = new System.Drawing.Size(184, 23);
			this.bBenchCreate.TabIndex = 2;
			this.bBenchCreate.Text = "bBenchCreate (1 Mio Entries)";
			this.bBenchCreate.Click += new System.EventHandler(this.bBenchCreate_Click);
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(8, 88);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(216, 303);
			this.listBox1.TabIndex = 3;
			// 
			// LLForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 405);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.bBenchCreate);
			this.Controls.Add(this.bCreateTree);
			this.Name = "LLForm";
			this.Text = "C#: ListList_OOP 2003";
			this.ResumeLayout(false);
		}
    [STAThread]
    static void Main() 
    {
      Application.Run(new LLForm());
    }
    //++++++++++++++++++++++++++
    // METH: BuildListList
    //++++++++++++++++++++++++++
    private void BuildListList(SingleEntry List, int Level) 
    {
      // creates a random list-list-entry
      int i, n, j, k;
      StringBuilder s = new StringBuilder(8);
      // Next(25) yields 0..24, so each call tries 1 to 25 children.
      n = Rand.Next(25) + 1;
      // Checked before each child, so outer loops stop too once a recursive call has used up the
      // budget; a list made with the last unit stays empty.
      for (i = 1; i <= n && EntryCount > 0; i++) 
      {
        EntryCount--;
        j = Rand.Next(8) + 1;
        // Reuses one builder: setting Length to j (1..8) resizes it before its characters are
        // overwritten with lowercase letters.
        s.Length = j;
        for (k = 0; k < j; k++) 
        {
          s[k] = (char)('a' + Rand.Next(26));
        }
        // A sublist appears with chance 1 in 10*Level: at level 1 Next(10) < 1 is 1/10, at level 2
        // Next(20) < 1 is 1/20, so deep nesting grows rarer.
        if (Rand.Next(10 * Level) < 1)
        {
          // AddNode returns the new list node, which is filled at once one level deeper.
          BuildListList(List.AddNode(s.ToString()), Level + 1);
        } 
        else 
        {
          List.AddEntry(s.ToString());
        }  
      }
		}
    //++++++++++++++++++++++++++
    // METH: ClearList
    //++++++++++++++++++++++++++
    public void ClearList() 
    {
      // Drops the whole tree for a fresh empty root named "C:"; GC.Collect then forces collection,
      // and the benchmark times both as destruction.
      RootDir = new ListEntry("C:");
      GC.Collect();
    }
    //++++++++++++++++++++++++++
    // METH: BuildBaseList
    //++++++++++++++++++++++++++
    private void BuildBaseList(int ECount) 
    {
      EntryCount = ECount;
      // Repeats top-level passes because one call adds at most 25 children to the root; RootDir
      // must already exist, as it starts null.
      while (EntryCount > 0)
      {
        BuildListList(RootDir, 1);
      }
    }
    //==============================
    // USER: bCreateTree
    //==============================  
    private void bCreateTree_Click(object sender, System.EventArgs e)
    {
      this.listBox1.Items.Clear();
      ClearList();
      // construct the tree
      BuildBaseList(100);
      // output as list
      PrintListList(RootDir, 1);
    }
    //++++++++++++++++++++++++++
    // METH: ShowEntry
    //++++++++++++++++++++++++++
    private void ShowEntry(string S)
    {
      this.listBox1.Items.Add(S);
    }
    //++++++++++++++++++++++++++
    // METH: PrintListList
    //++++++++++++++++++++++++++
    private void PrintListList(SingleEntry List, int Level)
    {
      // traverses the list and calls ShowEntry
      string s = "";

      // Two spaces per level beyond the first: Level 3 gives four spaces, the root none.
      for (int i = 1; i < Level; i++)
      {
        s += "  ";
      }
      ShowEntry(s + List.GetDisplayName());
      // Leaves return null from FirstEntry, ending the recursion; NextEntry looks up e's index
      // each step, so each list is walked in quadratic time.
      for (SingleEntry e = List.FirstEntry(); e != null; 
                                              e = List.NextEntry(e))
      {
        PrintListList(e, Level + 1);
      }
    }
    //++++++++++++++++++++++++++
    // METH: FindListEntry
    //++++++++++++++++++++++++++
    private string FindListEntry(SingleEntry List, string EName)
    {
      SingleEntry e;

      // Returns the first match in depth-first order, the start node itself checked first.
      e = List.FindEntry(EName);
      if (e != null)
      {
        // Full path such as "C:\abc\de", built by walking parent links.
        return e.FullName();
      } 
      else 
      {
        // Empty string means no entry has exactly that name.
        return "";
      }
    }
    //==============================
    // USER: bBenchCreate
    //==============================  
    private void bBenchCreate_Click(object sender, System.EventArgs e)
    {
      int i, j;
      DateTime x;
      TimeSpan TotTime, ConstTime, DestTime, FindTime; // total, construct, 
      // destruct, find-times
			
      TotTime = new System.TimeSpan(0);// = 0
      ConstTime = new System.TimeSpan(0);
      DestTime = new System.TimeSpan(0);
      FindTime = new System.TimeSpan(0);

      ClearList();
      this.listBox1.Items.Clear();
      // Measures the whole loop, including list box output and repainting.
      DateTime StartTime = DateTime.Now;
			for (i = 1; i <= 10; i++)
      {
        // Construct
        x = DateTime.Now;
        // Each of the ten rounds builds 100000 entries onto the freshly cleared root, one million
        // in total.
        BuildBaseList(100000);
        ConstTime += System.DateTime.Now - x;

        // Find
        x = DateTime.Now;
        ShowEntry("Search a: " + FindListEntry(RootDir, "a"));
        ShowEntry("Search ax: " + FindListEntry(RootDir, "ax"));
        ShowEntry("Search axv: " + FindListEntry(RootDir, "axv"));
        ShowEntry("Search axve: " + FindListEntry(RootDir, "axve"));

        for (j = 1; j <= 20; j++)
        {
          // Names are built only from lowercase letters and the root is "C:", so "X" never matches
          // and every search traverses the whole tree.
          FindListEntry(RootDir, "X");
        }
        FindTime += System.DateTime.Now - x;

        // Destruct
        listBox1.Update();
        x = DateTime.Now;
        // Also leaves an empty root for the next round's build.
        ClearList();
        DestTime += System.DateTime.Now - x;
      }
      // output
      MessageBox.Show("Time:\t\t" + (System.DateTime.Now - StartTime)
        + "\nfor Construction:\t" + ConstTime
        + "\nfor Destruction:\t" + DestTime
        + "\nfor Find:\t\t" + FindTime, this.Text
      );
    }
  } // of class LLForm
}
