using System;

namespace Welriria.MathParser
{
    /// <summary>
    /// A function or operator of the parser; the parser checks an argument count against
    /// GetNumberOfParams before it builds the call.
    /// </summary>
    public interface IFunction
    {
        int GetNumberOfParams();
        IConvertible Run(IParameter[] p);
    }
}
