/*
 * Builds random trees of named entries in a Windows Forms window, then lists them or times them.
 * BuildBaseList sets the shared EntryCount budget and keeps calling BuildListList on RootDir until
 * the budget is spent, so the tree holds exactly the requested number of entries. ClearList must
 * run first, because it creates RootDir. The first button builds 100 entries and prints them
 * indented in the list box. The second runs ten rounds of build, search and clear with 100000
 * entries each, adds up the time per phase and shows the totals in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ListList_CSharp_2000 {
    /// <summary>
    /// Zusammenfassung für LLForm.
    /// </summary>
    public class LLForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button bCreateTree;
        private System.Windows.Forms.Button bBenchCreate;
        private System.Windows.Forms.ListBox listBox1;
        
        [DllImport("winmm.dll")]
        private static extern int timeGetTime();

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public LLForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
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

        #region Vom Windows Form Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.bCreateTree = new System.Windows.Forms.Button();
            this.bBenchCreate = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // bCreateTree
            // 
            this.bCreateTree.Location = new System.Drawing.Point(24, 8);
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
            this.Text = "C#: ListList 2003";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            Application.Run(new LLForm());
        }

        
        /// <summary>
        /// Read by BuildBaseList's while loop to decide whether RootDir needs another batch of
        /// top-level entries.
        /// </summary>
        int EntryCount;
        TListEntry RootDir = null;
        Random Rand = new Random();

        /// <summary>
        /// Appends 1 to 25 entries to List. Each entry gets a name of 1 to 8 random lowercase
        /// letters.
        /// </summary>
        void BuildListList(TListEntry List, int Level)
        {
            int NewItems = Rand.Next(25)+1;  // 1 .. 25
            int NameLength;
            TSingleEntry E;
            string Name;

            // Every loop checks the same shared counter, so a call that spends the budget ends every
            // enclosing call too, and a container made with the last unit stays empty.
            for (int i = 1; i <= NewItems && EntryCount > 0; i++)
            {
                EntryCount --;
                NameLength = Rand.Next(8)+1;  // 1 .. 8
                Name = "";
                // The values 97 to 122 are the character codes of 'a' to 'z'.
                for (int j = 1; j <= NameLength; j++)
                    Name += (char)(Rand.Next(26) + 97); 
                // The test passes with chance 1 in 10*Level: 1 in 10 at level 1 and 1 in 20 at
                // level 2, so deeper lists rarely nest further and the recursion stays shallow.
                if (Rand.Next(10*Level) < 1) // is a container
                {
                    E = new TListEntry();
                    // The container is filled before it is named and attached, and its children
                    // draw units from the same budget.
                    BuildListList((TListEntry) E, Level + 1);
                }
                else
                    E = new TSingleEntry();
                E.EntryName = Name;
                List.EntryList.Add(E);
                // This parent link is what FullName walks upward to build the path.
                E.ParentList = List;
            }
        }


        /// <summary>
        /// Replaces the root with a fresh empty list named "C:" and drops the old tree. Because the
        /// collection is forced here, the time to reclaim the old tree falls inside the Destr
        /// measurement in bBenchCreate_Click.
        /// </summary>
        void ClearList()
        {
            RootDir = new TListEntry();
            RootDir.EntryName = "C:";
            GC.Collect(); // benchmark: garbage collection mindestens zur Entlastung des Hauptspeichers
        }

        /// <summary>
        /// Several rounds are needed because one BuildListList call adds at most 25 top-level
        /// entries. Building 100 entries usually takes more than one round, and each round appends
        /// more top-level entries to RootDir.
        /// </summary>
        void BuildBaseList(int ECount)
        {
            EntryCount = ECount;

            while (EntryCount > 0)
                BuildListList(RootDir, 1);
        }

        private void bCreateTree_Click(object sender, System.EventArgs e)
        {
            listBox1.Items.Clear();
            ClearList();
            BuildBaseList(100);
            PrintListList(RootDir, 1);
            // The printed tree is discarded right away; only its text stays in the list box.
            ClearList();
        }

        void ShowEntry(string S)
        {
            listBox1.Items.Add(S);
        }
        
        /// <summary>
        /// Level 1 gets no indent and each deeper level adds two spaces. A list's children are
        /// indented two spaces beyond its "###" header line.
        /// </summary>
        void PrintListList(TListEntry List, int Level)
        {
            string S = "";
            TSingleEntry E;

            // Prefix erzeugen
            for (int k = 1; k < Level; k++)
                S+= "  ";

            ShowEntry(S + List.EntryName + " ###");
            S += "  ";
            for (int i = 0; i < List.EntryList.Count; i++)
            {
                E = (TSingleEntry) List.EntryList[i];
                if (E.IsList)
                    PrintListList((TListEntry) E, Level+1);
                else
                    ShowEntry(S + E.EntryName);
            } 
        }

        /// <summary>
        /// Returns the backslash-joined path of the match, such as "C:\abc\a", or an empty string
        /// if no entry has that name.
        /// </summary>
        string FindListEntry(TListEntry List, string EName)
        {
            TSingleEntry E = FindEntry(List, EName);
            if (E != null)
                return E.FullName();
            else
                return "";
        }
        
        /// <summary>
        /// Checks every direct child before descending into sub-lists in order. A deep match inside
        /// an earlier sub-list therefore wins over a shallower one in a later sub-list.
        /// </summary>
        TSingleEntry FindEntry(TListEntry List, string EName)
        {
            TSingleEntry Result = null;

            // erst auf dieser Ebene suchen
            foreach (TSingleEntry E in List.EntryList)
                if (E.EntryName == EName)
                {
                    Result = E; break;
                }
            // dann andere Ebenen durchsuchen
            if (Result == null)
                foreach (TSingleEntry E in List.EntryList)
                    if (E.IsList)
                    {
                        Result = FindEntry((TListEntry) E, EName); 
                        if (Result != null)
                            break;
                    }
            return Result;
        }

        private void bBenchCreate_Click(object sender, System.EventArgs e)
        {
         	listBox1.Items.Clear();

            TimeSpan Null   = new TimeSpan(0); 
            TimeSpan Create = new TimeSpan(0);
            TimeSpan Destr  = new TimeSpan(0);
            TimeSpan Find   = new TimeSpan(0);
 
            ClearList();

            // Benchmark
            DateTime AllStart = DateTime.Now;
            DateTime Start;

            // Each round builds into the fresh root left by the previous ClearList, so every round
            // times a build of the same size.
            for (int Dummy = 1; Dummy <= 10; Dummy++)
            {
                Start = DateTime.Now;
                BuildBaseList(100000);
                Create += DateTime.Now - Start;
                Start = DateTime.Now;

                // Longer names are less likely to occur among random 1 to 8 letter names, so these
                // searches may show an empty path.
                ShowEntry("Search a: "+FindListEntry(RootDir, "a"));
                ShowEntry("Search ax: "+FindListEntry(RootDir, "ax"));
                ShowEntry("Search axv: "+FindListEntry(RootDir, "axv"));
                ShowEntry("Search axve: "+FindListEntry(RootDir, "axve"));
                // Generated names contain only lowercase letters, so each search for "X" walks the
                // entire tree.
                for (int i = 1; i <= 20; i++)
                    FindListEntry(RootDir, "X");
                Find += DateTime.Now - Start;
 
                // Repaints the list box so the results appear while this loop still blocks the UI
                // thread.
                listBox1.Update();
                Start = DateTime.Now;
                ClearList();
                Destr += DateTime.Now - Start;
            } 

            // The total also includes the list box updates and loop overhead, which none of the
            // three phase sums count.
            MessageBox.Show("Time:\t\t" + (DateTime.Now-AllStart) + 
                "\nfor Construction:\t" + Create + 
                "\nfor Destruction:\t" + Destr + 
                "\nfor Find:\t\t" + Find, this.Text );
		
        }
        
    }
}
