/*
 * Function-call node that keeps its argument nodes and the function to run on them. Every value
 * request runs the function again on the arguments, so results follow changes in the variables
 * below. IsUsed searches the arguments before comparing with the function itself. Optimize
 * replaces each argument with what MathParser.OptimizeNode returns.
 */
using System;

namespace Welriria.MathParser 
{
    /// <summary>
    /// Ein Knoten für Funktionen
    /// </summary>
    class NParamNode : Node
    { 
        public Node[] nodes; //Knoten die als Parameter übergeben weden
        public IFunction fPtr; //Adresse der auszuführenden Funktion

        public NParamNode(Node[] n, IFunction FuncAddr)
        {
            nodes = n;
            fPtr = FuncAddr;
        }

        public override IConvertible GetValue()
        {
            return fPtr.Run(nodes);
        }

        public override InterReg.Real GetValueAsDouble()
        {
            IConvertible ret = fPtr.Run(nodes);
            if (ret is InterReg.Real) return (InterReg.Real) ret;
            if (ret is double) return (InterReg.Real) (double) ret;
            // Text results are read with invariant culture.
            if (ret is string) return double.Parse((string)ret, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            return System.Convert.ToDouble(ret);
        }

        public override string GetValueAsString()
        {
            object ret = fPtr.Run(nodes);
            if(ret is string) return (string)ret;
            return System.Convert.ToString(ret);
        }

        public override bool IsUsed(Object Addr)
        {
            // A match anywhere in an argument subtree counts, so a variable nested deep inside
            // still reports as used.
            for (int i=0; i<nodes.Length; i++) 
                if (nodes[i].IsUsed(Addr)) return true;
            return Addr.Equals(fPtr);
        }

        public override void Optimize()
        {
            for (int i = 0; i < nodes.Length; i++)
            {
                // Arguments are replaced in place; this node itself stays a function call.
                nodes[i] = MathParser.OptimizeNode(nodes[i]);
            }
        }
    }

}
