/*
 * Describes the model a regression fits: either a predefined polynomial family or a user-written
 * expression evaluated by MathParser. SetFunction picks the FX delegate, which evaluators call
 * with a coefficient array used from index 1, so the array needs Degree + 1 entries. Degree is the
 * number of coefficients. In the polynomial, coefficient i multiplies X^(i-1). For an expression,
 * Degree is the count of used variables other than X, each fed from the coefficient at its list
 * position plus one. Therm renders the same model with the numbers filled in.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace InterReg
{
    [Serializable]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class InterRegFunction
    {
        public enum FunctionTypes
        {
            Predefined = 0,
            Userdefined = 1
        }

        public InterRegFunction.FunctionTypes FunctionType { get; set; }

        public delegate Real MathFunction(Real X, Real[] Coefficients);
        /// <summary>
        /// XmlIgnore keeps the delegate out of XML serialization, so after loading, FX stays unset
        /// until SetFunction runs again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MathFunction FX;

        public enum PreDefinedFunctions
        {
            none = 0,
            MeanAverage = 1,
            Trend = 2,
            Polynom = 3
        }

        /// <summary>
        /// a few predefined functions
        /// </summary>
        public InterRegFunction.PreDefinedFunctions PredefinedFunction { get; set; }

        private Welriria.MathParser.MathParser Parser;
        private List<string> ParserVariables;

        public InterRegFunction()
        {
            FunctionType = InterRegFunction.FunctionTypes.Predefined;
            PredefinedFunction = PreDefinedFunctions.Polynom;

            //initialize the Parser and add 26 dummy parameters
            Parser = new Welriria.MathParser.MathParser();
            Parser.CultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            Parser.OptimizationOn = true;

            //add 26 variables
            for (char i = 'A'; i <= 'Z'; i++)
                Parser.SetVariable(i.ToString(), (Real)0, null);

            // NP starts at 0. NumberOfPoints re-creates it with the point count so that
            // expressions can use it.
            Parser.CreateConstant("NP", (Real)0);

            ParserVariables = new List<string>();
        }

        private int pDegree;
        /// <summary>
        /// Writes are ignored unless the function is the predefined Polynom. MeanAverage and Trend
        /// get their count from SetFunction, and expressions get theirs from UserDefinedTherm. E.g.
        /// Degree 3 yields c1 + c2·X + c3·X².
        /// </summary>
        public int Degree
        {
            get { return pDegree; }
            set
            {
                if (FunctionType != FunctionTypes.Predefined || PredefinedFunction != PreDefinedFunctions.Polynom) return;
                pDegree = value;
            }
        }

        int pNumberOfPoints;
        public int NumberOfPoints
        {
            get { return pNumberOfPoints; }
            set
            {
                pNumberOfPoints = value;
                // The constant is removed and created anew with the new value rather than updated.
                Parser.DeleteVar("NP");
                Parser.CreateConstant("NP", (Real)pNumberOfPoints);
            }
        }

        string pUserDefinedTherm;
        public string UserDefinedTherm
        {
            get { return pUserDefinedTherm; }
            set
            {
                pUserDefinedTherm = value;

                //parse the function
                Parser.Expression = pUserDefinedTherm;
                // A parse error is only shown; the variable scan and Optimize below still run.
                try { Parser.Parse(); }
                catch (Exception ex) { Program.ErrMsgBox(ex.Message); }
                ParserVariables.Clear();
                //determine the number of parameters
                String[] Variables = Parser.GetVariables();
                // Every variable the expression uses, except X in either case, becomes one
                // coefficient. For example, "A*X + B" gives two coefficients, so Degree is 2.
                foreach (string s in Variables)
                {
                    if (s.ToUpper() != "X")
                        if (Parser.IsVariableUsed(s))
                            ParserVariables.Add(s);
                }
                pDegree = ParserVariables.Count;

                Parser.Optimize();
            }
        }

        public void SetFunction(InterRegFunction.FunctionTypes FunctionType)
        {
            SetFunction(FunctionType, PreDefinedFunctions.none);
        }

        public void SetFunction(InterRegFunction.FunctionTypes FunctionType, PreDefinedFunctions PredefinedFunction)
        {
            this.FunctionType = FunctionType;
            // Switching back to Polynom keeps the earlier pDegree. MeanAverage fixes 1 coefficient
            // (a constant) and Trend fixes 2 (a line).
            this.PredefinedFunction = PredefinedFunction;

            if (FunctionType == FunctionTypes.Predefined)
            {
                switch (PredefinedFunction)
                {
                    case PreDefinedFunctions.MeanAverage:
                        this.FX = FXPolynom;
                        this.pDegree = 1;
                        break;
                    case PreDefinedFunctions.Trend:
                        this.FX = FXPolynom;
                        this.pDegree = 2;
                        break;
                    case PreDefinedFunctions.Polynom:
                        this.FX = FXPolynom;
                        break;
                    default:
                        // Predefined none evaluates to 0 everywhere.
                        this.FX = FXNull;
                        break;
                }
            }
            else
            {
                this.FX = FXUserDefined;
            }
        }

        /// <summary>
        /// Coefficient i + 1 goes to ParserVariables[i]. Any exception, such as one from a too
        /// short array, turns into 0.
        /// </summary>
        public Real FXUserDefined(Real X, Real[] Coefficients)
        {
            Parser.X = X;
            try
            {
                for (int i = 0; i < ParserVariables.Count; i++)
                {
                    Parser.SetVariable(ParserVariables[i], Coefficients[i + 1], null);
                }

                return (Real)Parser.Evaluate();
            }
            catch (Exception)
            {
                return (Real)0;
            }

        }

        /// <summary>
        /// Only upper-case letters count, so callers scan an upper-cased copy.
        /// </summary>
        private bool IsVariableChar(char c)
        {
            return (c >= 'A' && c <= 'Z');
        }

        /// <summary>
        /// Inserts coefficient values in place of single-letter variables. A letter next to another
        /// letter belongs to a longer name, such as a function, and is left alone. Scanning uses
        /// the upper-cased copy while text is copied from the original, so casing is kept.
        /// </summary>
        public string FXUserDefinedTherm(Real[] Coefficients)
        {
            String ret;

            string ss = this.pUserDefinedTherm;
            if (string.IsNullOrEmpty(ss))
            {
                return "";
            }
            ss = ss.ToUpper();
            char c;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            System.Collections.Generic.Dictionary<string, Real> vars = new Dictionary<string, Real>();
            for (int i = 0; i < ParserVariables.Count; i++) vars.Add(ParserVariables[i].ToUpper(), Coefficients[i + 1]);

            int startpos = 0; //last position of write
            for (int i = 0; i < ss.Length; i++)
            {
                //check if the char before is a variable char
                if (i > 0 && IsVariableChar(ss[i - 1]))
                {
                    continue;
                }
                //check if the char after is a variable char
                if (i < ss.Length - 1 && IsVariableChar(ss[i + 1]))
                {
                    continue;
                }

                c = ss[i];
                if (vars.ContainsKey(c.ToString()))
                {
                    sb.Append(pUserDefinedTherm.Substring(startpos, i - startpos));
                    sb.Append(MPHelpers.RealToString(vars[c.ToString()]));
                    startpos = i + 1;
                }
            }
            // If nothing was substituted, the whole expression is kept; otherwise the tail after
            // the last replaced letter is added.
            if (startpos == 0)
            {
                sb.Append(pUserDefinedTherm);
            }
            else if (startpos < ss.Length)
            {
                sb.Append(pUserDefinedTherm.Substring(startpos, ss.Length - startpos));
            }

            ret = sb.ToString();
            // E.g. "a*x + b" with a = 2 and b rendered as -3 first becomes "2*x + -3". These
            // replacements turn it into "2*x - 3", and the method returns "f(x) = 2*x - 3".
            ret = ret.Replace("+ -", " - ");
            ret = ret.Replace("- -", " + ");
            ret = ret.Replace("  ", " ");

            vars.Clear();
            return "f(x) = " + ret.Trim();
        }

        /// <summary>
        /// Returns 0 when the array is missing or its length is not Degree + 1. E.g. Degree 3 with
        /// coefficients 1, 2, 3 at X = 2 gives 3·4 + 2·2 + 1 = 17.
        /// </summary>
        public Real FXPolynom(Real X, Real[] Coefficients)
        {
            if (Coefficients == null || Coefficients.Length != (this.pDegree + 1)) return (Real)0;
            Real FYvalue = (Real)0;
            for (int i = Coefficients.Length - 1; i >= 1; i--)
            {
                FYvalue += Coefficients[i] * Real.Pow(X, i - 1);
            }
            return FYvalue;
        }

        /// <summary>
        /// Writes the highest power first, leaves zero terms out and writes each sign separately
        /// from the absolute value. E.g. coefficients 1, 0, -3 give "f(X) = -3 * X^2 + 1". All
        /// zeros give just the prefix, and a length mismatch gives "".
        /// </summary>
        public string FXPolynomTherm(Real[] Coefficients)
        {
            if (Coefficients == null || Coefficients.Length != (this.pDegree + 1)) return "";
            String strTemp = "";
            for (int i = Coefficients.Length - 1; i >= 1; i--)
            {
                if (Coefficients[i] != 0)
                {
                    if (Coefficients[i] < 0)
                    {
                        if (strTemp == "")
                        {
                            strTemp = "-";
                        }
                        else
                        {
                            strTemp += " - ";
                        }
                    }
                    else
                    {
                        if (strTemp != "")
                        {
                            strTemp += " + ";
                        }
                    }
                    if (i == 1)
                    {
                        strTemp += MPHelpers.RealToString(Real.Abs(Coefficients[i]));
                    }
                    else if (i == 2)
                    {
                        strTemp += MPHelpers.RealToString(Real.Abs(Coefficients[i])) + " * X";
                    }
                    else
                    {
                        strTemp += MPHelpers.RealToString(Real.Abs(Coefficients[i])) + " * X^" + (i - 1).ToString();
                    }
                }
            }
            return "f(X) = " + strTemp.Trim();
        }

        public Real FXNull(Real X, Real[] Coefficients)
        {
            return (Real)0;
        }

        public string FXNullTherm(Real[] Coefficients)
        {
            return "";
        }

        /// <summary>
        /// All three polynomial families share one renderer; none gives "".
        /// </summary>
        public string Therm(Real[] Coefficients)
        {
            if (FunctionType == FunctionTypes.Predefined)
            {
                switch (PredefinedFunction)
                {
                    case PreDefinedFunctions.MeanAverage:
                    case PreDefinedFunctions.Trend:
                    case PreDefinedFunctions.Polynom:
                        return FXPolynomTherm(Coefficients);
                    default:
                        return "";
                }
            }
            else
            {
                return FXUserDefinedTherm(Coefficients);
            }

        }
    }//End Of Class

}// end of namespace
