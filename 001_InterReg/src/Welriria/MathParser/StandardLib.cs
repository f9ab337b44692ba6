/*
 * Builds two name-keyed tables of IFunction objects once, in the static constructor: Functions,
 * looked up when the parser meets a name followed by a bracket, and Operators, looked up by symbol
 * when it builds an operator node. Each entry wraps a Real function in a one- or two-parameter
 * adapter that evaluates its argument nodes as Real when the node runs.
 */
using System;
using System.Collections.Generic;
using InterReg;

namespace Welriria.MathParser
{
    /// <summary>
    /// The built-in functions and operators, computed on Real. A comparison gives 1 when it holds
    /// and 0 otherwise; NEG is the unary minus.
    /// </summary>
    static class StandardLib
    {
        /// <summary>
        /// Keys are upper case because the parser upper-cases the expression before the lookup, and
        /// these dictionaries compare case-sensitively.
        /// </summary>
        public static readonly Dictionary<string, IFunction> Functions = new Dictionary<string, IFunction>();
        public static readonly Dictionary<string, IFunction> Operators = new Dictionary<string, IFunction>();

        /// <summary>
        /// Registration uses Add, which throws on a name given twice, so each name may appear only
        /// once per table.
        /// </summary>
        static StandardLib()
        {
            One(Functions, "SIN", Real.Sin);
            One(Functions, "COS", Real.Cos);
            One(Functions, "TAN", Real.Tan);
            One(Functions, "COTAN", r => Real.Cos(r) / Real.Sin(r));
            One(Functions, "ATAN", Real.Atan);
            One(Functions, "SINH", Real.Sinh);
            One(Functions, "COSH", Real.Cosh);
            One(Functions, "EXP", Real.Exp);
            One(Functions, "LN", Real.Log);
            One(Functions, "LOG", Real.Log10);
            One(Functions, "SQR", Real.Sqr);
            One(Functions, "SQRT", Real.Sqrt);
            One(Functions, "ABS", Real.Abs);
            One(Functions, "SIGN", r => Real.Sign(r));
            One(Functions, "TRUNC", Real.Trunc);
            One(Functions, "CEIL", Real.Ceiling);
            One(Functions, "FLOOR", Real.Floor);
            Two(Functions, "POW", Real.Pow);
            Two(Functions, "MIN", Real.Min);
            Two(Functions, "MAX", Real.Max);
            // MOD keeps the remainder after a truncated quotient, e.g. MOD(7; 3) = 7 - 3 *
            // Trunc(2.33) = 7 - 6 = 1.
            Two(Functions, "MOD", (a, b) => a - b * Real.Trunc(a / b));

            // NEG has its own key because the parser looks up "NEG" for a leading minus and "-"
            // for subtraction.
            One(Operators, "NEG", r => -r);
            Two(Operators, "+", (a, b) => a + b);
            Two(Operators, "-", (a, b) => a - b);
            Two(Operators, "*", (a, b) => a * b);
            Two(Operators, "/", (a, b) => a / b);
            Two(Operators, "^", Real.Pow);
            // Truth turns a comparison into 1 or 0, so it can take part in arithmetic: (X > 0) * X
            // gives X for a positive X, otherwise 0.
            Two(Operators, "<", (a, b) => Truth(a < b));
            Two(Operators, ">", (a, b) => Truth(a > b));
            Two(Operators, "=", (a, b) => Truth(a == b));
            Two(Operators, "<>", (a, b) => Truth(a != b));
            Two(Operators, "<=", (a, b) => Truth(a <= b));
            Two(Operators, ">=", (a, b) => Truth(a >= b));
        }

        static void One(Dictionary<string, IFunction> table, string name, Func<Real, Real> f)
        {
            // GetValueAsDouble evaluates the argument subtree on every call, so variables are read
            // when the expression is evaluated, not when it is parsed.
            table.Add(name, new OneParamFuncAdapter(p => f(p.GetValueAsDouble())));
        }

        static void Two(Dictionary<string, IFunction> table, string name, Func<Real, Real, Real> f)
        {
            table.Add(name, new TwoParamFuncAdapter((p1, p2) => f(p1.GetValueAsDouble(), p2.GetValueAsDouble())));
        }

        static Real Truth(bool b)
        {
            return b ? 1 : 0;
        }
    }
}
