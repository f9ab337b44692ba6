using System;

namespace Welriria.MathParser
{
    /// <summary>
    /// A function argument; every Node is one, so a function reads its argument by evaluating the
    /// subtree.
    /// </summary>
    public interface IParameter
    {
        IConvertible GetValue();
        InterReg.Real GetValueAsDouble();
        string GetValueAsString();
    }
}
