/*
 * A named value known to a MathParser, holding either a stored value or a provider delegate.
 * Whenever a provider is set, GetRuntimeValue asks it, passing the owning parser and the name.
 * IsConstant is only stored here.
 */
using Welriria.MathParser;
using System;

namespace Welriria.MathParser
{
    class Variable
    {
        MathParser m_Parser;
        string m_Name;
        bool m_IsConstant;
        System.IConvertible m_Value;
        VariableDelegate m_ValueProvider;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public bool IsConstant
        {
            get { return m_IsConstant; }
            set { m_IsConstant = value; }
        }

        public System.IConvertible Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public VariableDelegate ValueProvider
        {
            get { return m_ValueProvider; }
            set { m_ValueProvider = value; }
        }

        public System.IConvertible GetRuntimeValue()
        {
            // While a provider is set, Value is ignored.
            if (m_ValueProvider != null)
            {
                return m_ValueProvider(m_Parser, m_Name);
            }
            else
            {
                return m_Value;
            }
        }

        /// <summary>
        /// Outside the class, a Variable can only be built with the four-argument constructor.
        /// </summary>
        private Variable()
        {
        }

        /// <summary>
        /// valueProvider may be null, in which case the stored value newVal is what GetRuntimeValue
        /// returns.
        /// </summary>
        public Variable(MathParser parser, string aName, IConvertible newVal, VariableDelegate valueProvider)
        {
            m_Parser = parser;
            m_Name = aName;
            m_Value = newVal;
            m_ValueProvider = valueProvider;
        }
    }

}
