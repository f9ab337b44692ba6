using System;

namespace Welriria.MathParser
{
    /// <summary>
    /// Exception thrown when the parser has problems with an expression.
    /// </summary>
    public class ParserException : Exception
    {
        string m_err;
        string m_exp;

        /// <summary>
        /// errPart is the failing piece of text and expression the whole subexpression it came
        /// from.
        /// </summary>
        public ParserException(string msg, string errPart, string expression)
            : base(msg) 
        {
            m_err = errPart;
            m_exp = expression;
        }

        public string GetInvalidPortionOfExpression()
        {
            return m_err;
        }

        public string GetSubExpression()
        {
            return m_exp;
        }
    }
}
