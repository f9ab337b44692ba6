/*
 * Base for integral graphs that span from Graph1 down to an optional Graph2 between the points
 * MinX and MaxX. Each link exists twice, as an object reference and as a string key. InitData
 * brings each pair into line after deserialization or Init, using the graph list to turn keys into
 * references. FX gives the integrand as the difference of the two curves, and CalcIntegral yields
 * 0 here.
 */
using System;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class IntegralBase : GraphBase
    {
        internal GraphBase Graph1;
        internal GraphBase Graph2;

        public String Graph1Key {get;set;}
        public String Graph2Key {get;set;}

        public GraphPoint MinX {get;set;}
        public GraphPoint MaxX {get;set;}

        public String MinXKey { get; set; }
        public String MaxXKey { get; set; }


        public StepSizes StepSize {get;set;}

        public IntegralBase()
        {
            this.Graph1 = null;
            this.Graph2 = null;
            this.MinX = new GraphPoint();
            this.MaxX = new GraphPoint();
            this.StepSize = StepSizes.None;
            this.GraphType = GraphTypes.gtIntegral;
            this.CanEvaluate = false;
        }

        public override void FinalizeDeserialization(GraphList graphlist)
        {
 	        base.FinalizeDeserialization(graphlist);
            InitData(graphlist);
        }

        /// <summary>
        /// For graphs, a set reference wins and refreshes the key; otherwise the key is looked up.
        /// For MinX and MaxX, the key wins when it finds a point; if the lookup fails, the current
        /// point stays and its key is copied back.
        /// </summary>
        private void InitData(GraphList graphlist)
        {
            if (this.Graph1 != null)
            {
                this.Graph1Key = this.Graph1.Key;
            }            
            else if (!String.IsNullOrEmpty(this.Graph1Key))
            {
                this.Graph1 = FindGraphByKey(this.Graph1Key, graphlist);
            }
            if (this.Graph2 != null)
            {
                this.Graph2Key = this.Graph2.Key;
            }
            else if (!String.IsNullOrEmpty(this.Graph2Key))
            {
                this.Graph2 = FindGraphByKey(this.Graph2Key, graphlist);
            }

            if (!String.IsNullOrEmpty(this.MinXKey))
            {
                GraphPoint gp = FindPointByKey(this.MinXKey, graphlist);
                if (gp != null)
                {
                    this.MinX = gp;
                }
            }
            if (this.MinX != null)
                this.MinXKey = this.MinX.Key;

            if (!String.IsNullOrEmpty(this.MaxXKey))
            {
                GraphPoint gp = FindPointByKey(this.MaxXKey, graphlist);
                if (gp != null)
                {
                    this.MaxX = gp;
                }
            }
            if (this.MaxX != null)
                this.MaxXKey = this.MaxX.Key;

        }

        public override void Init(System.Data.DataTable DT, int listID)
        {
            base.Init(DT, listID);
            ucPlotter CL = Program.fMainForm.CurrentPlotter;
            // Without a current plotter there is no graph list, and the links stay as they are.
            if (CL == null) return;
            InitData(CL.Graphs);
        }

        public virtual Real CalcIntegral()
        {
            return (Real)0;
        }

        public override Real FX(Real X)
        {
            // With no first graph the result is 0. Without Graph2 the integrand is Graph1 measured
            // against the x axis.
            if (this.Graph1 == null) return (Real)0;
            if (this.Graph2 == null) return this.Graph1.FX(X);
            return (this.Graph1.FX(X) - this.Graph2.FX(X));
        }

        /// <summary>
        /// Lower bounding curve; it is the x axis (0) when there is no Graph2.
        /// </summary>
        public Real FXYMin(Real X)
        {
            if (this.Graph2 == null) return (Real)0;
            return this.Graph2.FX(X);
        }

        /// <summary>
        /// Upper bounding curve; it needs Graph1 to be set.
        /// </summary>
        public Real FXYMax(Real X)
        {
            return this.Graph1.FX(X);
        }
    }//End Of Class

}// end of namespace
