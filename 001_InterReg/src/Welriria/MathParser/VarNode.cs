/*
 * Every read goes through GetRuntimeValue, which prefers a provider delegate over the stored
 * value. Optimize leaves this node as it is, because its value can change between evaluations.
 */
using System;

namespace Welriria.MathParser
{
    /// <summary>
    /// Node for a variable.
    /// If the referenced variable is changed the value of 
    /// the Node implicitly changes too.
    /// </summary>
    class VarNode : Node
    {
        Variable pVar;

        public VarNode(Variable variable)
        {
            pVar = variable;
        }

        public override IConvertible GetValue()
        {
            return pVar.GetRuntimeValue(); 
        }

        public override InterReg.Real GetValueAsDouble()
        {           
            IConvertible ret = pVar.GetRuntimeValue();
            if(ret is InterReg.Real) return (InterReg.Real) ret;
            if(ret is double) return (InterReg.Real) (double) ret;
            // Strings are parsed with invariant culture, so "2.5" is 2.5 in any locale.
            if(ret is string) return double.Parse((string) ret, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            return (InterReg.Real) System.Convert.ToDouble(ret);
        }

        public override string GetValueAsString()
        {
            IConvertible ret = pVar.GetRuntimeValue();
            if (ret is string) return (string)ret;
            return System.Convert.ToString(ret);
        }

        public override bool IsUsed(Object Addr)
        {
            // Compares against the Variable object itself, not its name.
            return Addr.Equals(pVar);
        }

        public override void Optimize()
        {   
        }
    }
}
