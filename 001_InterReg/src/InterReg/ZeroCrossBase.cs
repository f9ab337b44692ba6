/*
 * Marks itself as a zero-crossing special-point graph that cannot be evaluated directly; it holds
 * two input graphs, an X interval, and tolerance and iteration limits.
 */
using System;

namespace InterReg
{
	public class ZeroCrossBase : GraphBase
	{
		public GraphBase Graph1;
		public GraphBase Graph2;
		public Real MinX = 0;
		public Real MaxX = 0;
		internal Real epsg = AP.Math.MachineEpsilon;
		internal Real epsf = AP.Math.MachineEpsilon;
		internal Real epsx = AP.Math.MachineEpsilon;
		internal int maxiter = modGlobal.MaxIter;

		public ZeroCrossBase()
		{
			GraphType = GraphTypes.gtSpecialPoints;
			GraphSubType = GraphSubTypes.gstZeroCrossings;
			bCanEvaluate = false;
		}

		public virtual void init()
		{
		}
	}
}
