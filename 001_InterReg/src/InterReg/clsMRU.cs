using System;
using System.Collections.Generic;
using System.Windows.Forms;
using KS.Common;
using Janus.Windows.UI.CommandBars;

namespace InterReg
{
    /// <summary>
    /// Keeps recent files as commands in the first menu of the bar. The entries sit just above the
    /// separator and the final command, and every index is computed as Count - 2 - MRUCount. So
    /// MRUCount must always match the entries actually present.
    /// </summary>
    class clsMRU
    {
        //Determines that when adding the MRU, whether it gets stored at the beginning
        //of the list, or at the end.
        private enum MRUOrder
        {
            Ascending = 1,
            Descending = 2,
        }

        //Private members
        private UICommandBar pMenu;        //the Menu That we will be (Application.MainForm.Menu[0] usually)
        private int MRUCount = 0;   //Current Number of MRU in the list

        //This is the Maximum Number of MRU's we want to show
        //Change accordingly
        private const int MaxMRU = 6;


        //Constructor
        public clsMRU(UICommandBar MenuBar)
        {
            //Set our Menu to the passed menu (this must be set)
            pMenu = MenuBar;

            //get our list of MRUFiles
            GetMRUFileList();
        }

        //Populate our list of Previously Selected Folders (MRUList)
        private void GetMRUFileList()
        {
            int Counter = 0;
            string StoredFileName;

            do
            {
                Counter += 1;

                // Keys are MRU plus the counter through LeadingZero. Reading stops at the first
                // empty value, so a gap hides every later entry.
                StoredFileName = Program.GetMySetting("MRU" + Strings.LeadingZero(Counter.ToString(), 2), "").ToString();               

                if (StoredFileName != "")
                {
                    // Ascending and unsaved, so stored order is kept and nothing is written back
                    // while loading.
                    AddMRUItem(StoredFileName, false, MRUOrder.Ascending);
                }
            } while (StoredFileName != "");

            ReorderMnemomics();

        }

        //Save a List of MRUItems
        public void SaveMRUFileList()
        {
            // Index of the top entry. Settings are written in menu order, top entry first.
            int MenuIndex = pMenu.Commands[0].Commands.Count - 2 - MRUCount;
            int Counter = 0;
            for (int i = MenuIndex; i < MenuIndex + MRUCount; i++)
            {
                Counter += 1;
                Program.SaveMySetting("MRU" + Strings.LeadingZero(Counter.ToString(), 2), pMenu.Commands[0].Commands[i].TagString);
            }
            // The value after the last entry is cleared, so a removed entry is not read again.
            Program.SaveMySetting("MRU" + Strings.LeadingZero((Counter + 1).ToString(), 2), "");
        }

        //Hides or shows the separator, depending on the amount in the MRU_Items
        private void ShowSeparator()
        {
            int SeparatorIndex = 0;

            if (MRUCount > 0)
            {
                //Make sure we have separators, otherwise add one
                if (!(pMenu.Commands[0].Commands.Contains("MRUSeparator")))
                {
                    UICommand pNewCommand = new UICommand("MRUSeparator", "", CommandType.Separator);
                    // Inserted before the final command, so the MRU entries added afterwards land
                    // above it.
                    SeparatorIndex = pMenu.Commands[0].Commands.Count - 1;
                    pMenu.Commands[0].Commands.Insert(SeparatorIndex, pNewCommand);
                }
            }
            else
            {
                //There are separators, but we no longer need them.
                if ((pMenu.Commands[0].Commands.Contains("MRUSeparator")))
                {
                    pMenu.Commands[0].Commands.Remove(pMenu.Commands[0].Commands["MRUSeparator"]);
                }
            }
        }

        private void ReorderMnemomics()
        {
            //Fixes the Ampersand (&) or accelerator for the MRU's
            UICommand pMenuItem;
            int menuIndex;
            int Counter = 0;

            menuIndex = pMenu.Commands[0].Commands.Count - 2 - MRUCount;
            for (int i = menuIndex; i < menuIndex + MRUCount; i++)
            {
                Counter += 1;
                pMenuItem = pMenu.Commands[0].Commands[i];

                // Renumbers top to bottom as &1, &2 and so on. Text up to the first space is
                // replaced and the shortened name kept.
                pMenuItem.Text = "&" + Counter.ToString() + " " + Strings.StrMid(pMenuItem.Text, KS.Common.Strings.InStr(pMenuItem.Text, " ") + 1);
            }
        }

        //Remove a single item from the MRU List
        public void RemoveMRUItem(string filename)
        {
            int MenuIndex = CheckForDuplicateMRU(filename);

            // CheckForDuplicateMRU returns -1 for a file not in the list, so unknown names are
            // ignored.
            if (MenuIndex < 0 || MenuIndex > pMenu.Commands[0].Commands.Count-1 )
                return;

            UICommand pMenuItem = pMenu.Commands[0].Commands[MenuIndex];
            if ((pMenuItem != null))
            {
                pMenu.Commands[0].Commands.Remove(pMenuItem);
                MRUCount -= 1;
                ShowSeparator();
                ReorderMnemomics();

                SaveMRUFileList();
            }
        }

        //Adds a new MRU Item to the list
        public void AddMRUItem(string NewItem)
        {
            AddMRUItem(NewItem, true, MRUOrder.Descending);
        }

        //Adds a new MRU Item to the list, allows for setting whether it gets stored on top or at the end
        private void AddMRUItem(string NewItem, bool bSaveList, MRUOrder Order)
        {
            UICommand pMenuItem;
            int MenuIndex;
            //See if we already have this item in our list, if so remove it
            if (MRUCount > 0)
            {
                int menuIndex = CheckForDuplicateMRU(NewItem);
                if ((menuIndex > -1))
                {
                    // A single entry is already on top, so nothing moves or is saved.
                    if (MRUCount == 1)
                    {
                        return;
                    }

                    pMenuItem = pMenu.Commands[0].Commands[menuIndex];
                    pMenu.Commands[0].Commands.Remove(pMenuItem);
                    MRUCount -= 1;

                    // Reinserted at the first MRU slot, which moves a file opened again to the
                    // top.
                    pMenu.Commands[0].Commands.Insert(pMenu.Commands[0].Commands.Count - 2 - MRUCount, pMenuItem);
                    MRUCount += 1;

                    ReorderMnemomics();

                    if (bSaveList)
                    {
                        SaveMRUFileList();
                    }
                    return;
                }
            }

            MRUCount += 1;

            ShowSeparator();

            //Using the MenuItem.Tag propery to store our MRU
            string ShortName = Strings.ShortenFileName(NewItem, 40);
            // The number shown here is put right by ReorderMnemomics. While loading, that runs
            // once after all entries are added.
            pMenuItem = new UICommand("MRU", "&" + (MRUCount + 1).ToString() + " " + ShortName);
            pMenuItem.TagString = NewItem;

            

            // Ascending appends below the existing entries, as used while loading. Descending puts
            // the new entry on top.
            if (Order == MRUOrder.Ascending)
            {
                MenuIndex = pMenu.Commands[0].Commands.Count - 2;
            }
            else
            {
                MenuIndex = pMenu.Commands[0].Commands.Count - 2 - MRUCount + 1;
            }

            pMenu.Commands[0].Commands.Insert(MenuIndex, pMenuItem);

            if (MRUCount > MaxMRU)
            {
                // Count - 3 is the bottom entry, just above the separator and the final command.
                // So the oldest file is dropped once more than MaxMRU are listed.
                MenuIndex = pMenu.Commands[0].Commands.Count - 3;
                pMenu.Commands[0].Commands.RemoveAt(MenuIndex);
                MRUCount -= 1;
            }

            if (bSaveList)
            {
                ReorderMnemomics();
                SaveMRUFileList();
            }
        }

        private int CheckForDuplicateMRU(string NewItem)
        {
            //function to check for duplicates
            //Turns out even casing can be different and for a user, it's the same folder
            NewItem = NewItem.ToUpper();

            // Compares the full stored path, not the shortened menu text, ignoring case.
            int menuIndex = pMenu.Commands[0].Commands.Count - 2 - MRUCount;
            for (int i = menuIndex; i < menuIndex + MRUCount; i++)
            {
                if (pMenu.Commands[0].Commands[i].TagString.ToUpper() == NewItem)
                    return i;
            }

            return -1;
        }
    }
}
