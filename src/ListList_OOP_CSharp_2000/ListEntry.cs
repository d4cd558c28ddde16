/*
 * Tree node that keeps its children in an ArrayList in insertion order. AddEntry and AddNode
 * create a child with this node as parent, append it and return it, so a caller can fill a new
 * sublist at once. FindEntry checks this node's own name first, then searches the children
 * depth-first and stops at the first hit.
 */
using System;
using System.Collections;

namespace ListList_OOP_CSharp_2000
{
  // class specification used in ListList

  //======================================================== ListEntry ====
  public class ListEntry : SingleEntry
	{
    // fields
    private ArrayList EntryList = null;

    //++++++++++++++++++++++
    // CONSTRUCTOR:
    //++++++++++++++++++++++
    public ListEntry(string EName) : base(EName)
    {
      EntryList = new ArrayList(30);
    }
    public ListEntry(string EName, SingleEntry Parent)
      : this(EName)
		{
      // A node made with the one-argument constructor has no parent and acts as a root for
      // FullName.
      ParentList = Parent;
    }
    //++++++++++++++++++++++
    // METHOD: GetDisplayName
    //++++++++++++++++++++++
    public override string GetDisplayName()
    {
      return EntryName + " (LIST)";
    }
    //++++++++++++++++++++++
    // METHOD: FindEntry
    //++++++++++++++++++++++
    public override SingleEntry FindEntry(string EName)
    {
      SingleEntry x = base.FindEntry(EName);

      if (x == null)
      {
        // Each child's own FindEntry recurses into its sublist, so the search covers the whole
        // subtree.
        foreach (SingleEntry i in this.EntryList)
        {
          x = i.FindEntry(EName);
          if (x != null)
          {
            break;// out of foreach
          }
        }
      }
      return x;
    }
    //++++++++++++++++++++++
    // METHOD: AddEntry, AddNode, FirstEntry, NextEntry
    //++++++++++++++++++++++
    public override SingleEntry AddEntry(string EName)
    {
      SingleEntry E;
      E = new SingleEntry(EName, this);
      EntryList.Add(E);
      return E;

    }
    public override SingleEntry AddNode(string NName)
    {
      ListEntry L;
      L = new ListEntry(NName, this);
      EntryList.Add(L);
      return L;
    }
    public override SingleEntry FirstEntry() 
		{
      if (EntryList.Count == 0)
      {
        return null;
      } 
      else 
      {
        return (SingleEntry)EntryList[0];
      }
    }
    public override SingleEntry NextEntry(SingleEntry CurEntry)
    {
      int i;
      // SingleEntry does not override Equals, so IndexOf matches by reference; an entry absent
      // from this list, or the last one, yields null.
      i = EntryList.IndexOf(CurEntry);
      if (i != -1 && i + 1 < EntryList.Count) 
      {
        return (SingleEntry)EntryList[i + 1];
      } 
      else 
      {
        return null;
      }
    }
  } // of class ListEntry
}
