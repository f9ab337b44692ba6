/*
 * A dictionary of graphs by key. FinalizeDeserialization hands itself to every graph so each one
 * can re-resolve the references it stored as keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace InterReg
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GraphList : Dictionary<string, GraphBase>
    {
        public GraphList()
        {
        }

        public void FinalizeDeserialization()
        {
            foreach (GraphBase gd in Values)
                gd.FinalizeDeserialization(this);
        }

    }
}
