/*
 * Entries form a tree in which each entry holds its name and a link to its parent. TListEntry adds
 * a child list and marks itself as a list. FullName follows the parent links up to the root.
 */
using System.Collections;

// File- or DirEntry

namespace ListList_CSharp_2000 {
	public class TSingleEntry
	{
		protected bool FIsList;

        public bool IsList
        {
            get {return FIsList;}
        }
        public TSingleEntry ParentList;
		public string EntryName;

        public string FullName()
        {
            if (ParentList != null) 
                return ParentList.FullName() + '\\' + EntryName;
            else
                return EntryName;
        }
	}

    // begin List of File- or DirEntrys
	public class TListEntry : TSingleEntry
	{
		public ArrayList EntryList = null;

		public TListEntry()
		{
			EntryList = new ArrayList();
			FIsList = true;
		}
	}
}
