using System;
using System.Collections.Generic;
using System.Linq;

namespace InterReg
{
    public class clsUserFunctions
    {
        public List<string> list;
        public int MaxFunctions = 20;

        public clsUserFunctions()
        {
            list = new List<string>(MaxFunctions);
        }

        /// <summary>
        /// Newest first. Blank input and case-insensitive duplicates are skipped, and once the list
        /// passes MaxFunctions the oldest entry is dropped.
        /// </summary>
        public void AddFunction(string S)
        {
            if (S.Trim() == "")
            {
                return;
            }

            foreach (string s in list)
            {
                if (s.ToUpper() == S.ToUpper())
                {
                    return; //Eject! We already contained this function
                }
            }
            list.Insert(0, S);    //Add it onto the top of this List

            if (list.Count > MaxFunctions)
            {
                list.RemoveAt(list.Count - 1);    //Start removing functions from the end if we have too many
            }
        }
    }
}
