/*
 * Base of every expression-tree node: it gives its value as IConvertible, Real or string, answers
 * IsUsed and optimizes its own subtree.
 */
using System;

namespace Welriria.MathParser
{
    public abstract class Node : IParameter
    {  
        public abstract IConvertible GetValue();

        public abstract InterReg.Real GetValueAsDouble();

        public abstract string GetValueAsString();

        public abstract bool IsUsed(Object Addr);
        public abstract void Optimize();
    }
}
