/*
 * Plots a user-defined function through an InterRegFunction set to the Userdefined type,
 * evaluating it with the graph's coefficients. The text typed for Therm is kept in m_Therm and
 * passed on to the function object. After deserialization the text is pushed again, so the
 * restored function matches the saved text.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using InterReg.Properties;
namespace InterReg
{
    // Variable definition: Plotted function

    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PlotFunction : GraphBase
    {


        public InterRegFunction FXFunction { get; set; }

        // Plot function: therm as string if partly userdefine
        private string m_Therm = "";
        public string Therm
        {
            get
            {
                return m_Therm;
            }

            set
            {
                m_Therm = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Empty text leaves the function's previous therm in place; only non-empty
                    // text replaces it.
                    FXFunction.UserDefinedTherm = value;
                }
            }
        }

        public PlotFunction()
        {
            // The function object is created before Therm is set, because the setter writes into
            // it.
            FXFunction = new InterRegFunction();
            Therm = "";
            GraphColor = Color.Gray;
            GraphType = GraphTypes.gtFunction;
            GraphSubType = GraphSubTypes.gstPlotFunction;

            FXFunction.SetFunction(InterRegFunction.FunctionTypes.Userdefined);
        }

        // fertige dieses Objekt durch Setzen benötigter Werte in der deserialisierten GraphBase
        public override void FinalizeDeserialization(GraphList graphlist)
        {
            base.FinalizeDeserialization(graphlist);
            FXFunction.SetFunction(InterRegFunction.FunctionTypes.Userdefined);
            // m_Therm is written directly, so an empty saved text also reaches the function, which
            // does not happen through the Therm setter.
            FXFunction.UserDefinedTherm = m_Therm;
        }


        public override Real FX(Real X)
        {
            return FXFunction.FX.Invoke(X, m_Coefficients);
        }

        // F(X) userdefined therm e.g: "F(X) = 1,25 * X - 3,333"
        public override string FXTherm()
        {
            return FXFunction.Therm(Coefficients);
        }


    }

}
