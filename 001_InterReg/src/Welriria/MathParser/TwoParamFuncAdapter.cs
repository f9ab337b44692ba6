/*
 * Lets a two-argument delegate act as an IFunction. Run passes only the first two parameters, so
 * fewer than two throws and extras are ignored.
 */
using System;

namespace Welriria.MathParser
{
    class TwoParamFuncAdapter : IFunction
    {
        private TwoParamFunc m_EventHandler;

        public TwoParamFuncAdapter(TwoParamFunc eventHandler)
        {
            m_EventHandler = eventHandler;
        }

        public int GetNumberOfParams()
        {
            return 2;
        }

        public IConvertible Run(IParameter[] p)
        {
            return m_EventHandler(p[0], p[1]);
        }
    }
}
