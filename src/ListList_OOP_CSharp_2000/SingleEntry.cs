/*
 * Leaf entry with a fixed name and an optional parent, and the base type for list nodes. Its
 * virtual child operations act as an empty leaf: FirstEntry and NextEntry return null, while
 * AddEntry and AddNode throw, so only list nodes take children. FullName walks parent links up to
 * the root and joins the names with backslashes.
 */
using System;

namespace ListList_OOP_CSharp_2000
{ // class specification used in ListList

  //======================================================== SingleEntry ====
  public class SingleEntry
	{
    // field
    private string FEntryName;
    /// <summary>
    /// Protected so ListEntry's constructor can set it; null marks a root.
    /// </summary>
    protected SingleEntry ParentList = null;


    //++++++++++++++++++++++
    // CONSTRUCTOR:
    //++++++++++++++++++++++
    public SingleEntry(string EName)
    {
      FEntryName = EName;
    }
    public SingleEntry(string EName, SingleEntry Parent)
      : this(EName)
		{
      ParentList = Parent;
    }
    //++++++++++++++++++++++
    // PROPERTY: EntryName
    //++++++++++++++++++++++
    public string EntryName
    {
      get
      {
        return FEntryName;
      }
    }
    //++++++++++++++++++++++
    // METHOD: GetDisplayName
    //++++++++++++++++++++++
    public virtual string GetDisplayName()
    {
      return EntryName;
    }
    //++++++++++++++++++++++
    // METHOD: FullName
    //++++++++++++++++++++++
    public string FullName()
    {
      if (this.ParentList != null)
      {
        // Recurses once per ancestor: entry "de" in list "abc" under root "C:" gives "C:\abc\de".
        return (ParentList.FullName() + '\\' + EntryName);
      } 
      else 
      {
		    return EntryName;
      }
    }
    //++++++++++++++++++++++
    // METHOD: FindEntry
    //++++++++++++++++++++++
    public virtual SingleEntry FindEntry(string EName)
    {
      // Exact equality of the whole name.
      if (EntryName == EName)
      {
        return this;
      } 
      else 
      {
        return null;
      }
    }
    //++++++++++++++++++++++
    // METHOD: AddEntry, AddNode, FirstEntry, NextEntry
    //++++++++++++++++++++++
    public virtual SingleEntry AddEntry(string EName)
    {
      // Callers add children only to nodes returned by AddNode or to a root ListEntry.
      throw new Exception("SingleEntry.AddEntry: not implemented");
    }
    public virtual SingleEntry AddNode(string NName)
    {
      throw new Exception("SingleEntry.AddNode: not implemented");
    }
    public virtual SingleEntry FirstEntry() 
		{
      return null;
    }
    public virtual SingleEntry NextEntry(SingleEntry CurEntry)
    {
      return null;
    }
  } // of class SingleEntry
}
