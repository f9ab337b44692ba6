/*
 * Lets a one-argument delegate act as an IFunction. Run passes only the first parameter, so extra
 * entries are ignored and an empty array throws.
 */
using System;

namespace Welriria.MathParser
{
    class OneParamFuncAdapter : IFunction
    {
        private OneParamFunc m_EventHandler;

        public OneParamFuncAdapter(OneParamFunc eventHandler)
        {
            m_EventHandler = eventHandler;
        }

        public int GetNumberOfParams()
        {
            return 1;
        }

        public IConvertible Run(IParameter[] p)
        {
            return m_EventHandler(p[0]);
        }
    }
}
