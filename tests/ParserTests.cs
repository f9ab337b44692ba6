/*
 * Checks the expression parser set up with the current culture, optimisation on, variables A to Z
 * at zero and NP as a constant. The tests cover evaluation with coefficients and X, operator
 * precedence and functions, which names an expression uses, replacing a constant, and the exact
 * wording of parse errors.
 */
using System;
using InterReg;
using Welriria.MathParser;
using Xunit;

namespace InterReg.Tests
{
    public class ParserTests
    {
        // Set up as InterRegFunction does: A..Z variables, NP a constant, optimisation on.
        static MathParser NewParser(string expression)
        {
            MathParser p = new MathParser();
            p.CultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            p.OptimizationOn = true;
            for (char c = 'A'; c <= 'Z'; c++)
                p.SetVariable(c.ToString(), (Real)0, null);
            p.CreateConstant("NP", (Real)0);
            p.Expression = expression;
            p.Parse();
            return p;
        }

        static double Value(string expression)
        {
            return ((Real)NewParser(expression).Evaluate()).DoubleValue;
        }

        [Fact]
        public void RegressionFormulaTakesCoefficientsAndX()
        {
            // Names are case-insensitive, so "a" is A; with A = 2, X = 3 and B = 1 the result is
            // 2·3² + 1 = 19.
            MathParser p = NewParser("a*X^2+B");
            p.Optimize();
            p.X = 3;
            p.SetVariable("A", 2, null);
            p.SetVariable("B", 1, (parser, name) => (Real)1);
            Assert.Equal(19.0, ((Real)p.Evaluate()).DoubleValue);
        }

        [Fact]
        public void FunctionsConstantsAndPrecedence()
        {
            Assert.Equal(1.0, Value("SIN(PI/2)"), 12);
            Assert.Equal(14.0, Value("2+3*4"));
            Assert.Equal(20.0, Value("[2+3]*4"));
            // Precedence worked through: -2^2 is -(2²) = -4, 2^3^2 is 2^9 = 512, square brackets
            // group like parentheses, and a comparison yields 1 or 0, so MAX(1, 3)·(2 < 1) + 3 =
            // 3·0 + 3 = 3.
            Assert.Equal(-4.0, Value("-2^2"));
            Assert.Equal(512.0, Value("2^3^2"));
            Assert.Equal(0.5, Value("2^-1"));
            Assert.Equal(1.0, Value("1+1 = 2"));
            Assert.Equal(3.0, Value("MAX(1, 3) * (2 < 1) + 3"));
        }

        [Fact]
        public void VariablesUsedByTheExpression()
        {
            MathParser p = NewParser("A*X + B*NP + PI");
            // GetVariables lists every defined name, A, B, C first and NP among them, while
            // IsVariableUsed reports only names in the expression; lower-case x counts as X, but
            // the constant NP and PI do not count.
            string[] vars = p.GetVariables();
            Assert.Equal(new[] { "A", "B", "C" }, new[] { vars[0], vars[1], vars[2] });
            Assert.Contains("NP", vars);
            Assert.True(p.IsVariableUsed("A"));
            Assert.True(p.IsVariableUsed("x"));
            Assert.False(p.IsVariableUsed("C"));
            Assert.False(p.IsVariableUsed("NP"));
            Assert.False(p.IsVariableUsed("PI"));
        }

        [Fact]
        public void ConstantIsReadAtParseTime()
        {
            MathParser p = NewParser("NP*2");
            // NP starts at 0; after deleting it and creating it again as 5 the same parser gives
            // 5·2 = 10, and assigning a constant through SetVariable throws.
            Assert.Equal(0.0, ((Real)p.Evaluate()).DoubleValue);
            p.DeleteVar("NP");
            p.CreateConstant("NP", (Real)5);
            Assert.Equal(10.0, ((Real)p.Evaluate()).DoubleValue);
            Assert.Throws<ParserException>(() => p.SetVariable("NP", (Real)1, null));
        }

        [Theory]
        [InlineData("FOO(X)", "'FOO' is not a function name.")]
        [InlineData("(X+1", "A closing bracket is missing in '(X+1'.")]
        [InlineData("X+1)", "Misplaced closing bracket in 'X+1)'.")]
        [InlineData("  ", "The expression is empty.")]
        [InlineData("X+Q1", "The variable 'Q1' does not exist.")]
        [InlineData("X+*2", "Syntax error in '*2'.")]
        [InlineData("SIN(1,2)", "The function 'SIN' takes 1 parameter(s).")]
        public void BadExpressionThrowsWithItsMessage(string expression, string message)
        {
            // The failure comes from Parse inside NewParser, and the message is compared exactly,
            // so any change of wording breaks this theory.
            ParserException ex = Assert.Throws<ParserException>(() => NewParser(expression));
            Assert.Equal(message, ex.Message);
        }
    }
}
