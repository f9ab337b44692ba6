/*
 * Checks the Real number type: arithmetic rounded at Real.DefaultPrecision, parsing and
 * formatting, culture-independent decimal and XML conversion, NaN and infinity flags, ordering and
 * hashing. It also runs the root finder and the two integrators, which evaluate user functions in
 * Real.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using InterReg;
using Xunit;

namespace InterReg.Tests
{
    public class RealTests
    {
        [Fact]
        public void ArithmeticIsExactWithinThePrecision()
        {
            Real third = new Real(1) / new Real(3);
            // Rounding at the working precision brings (1/3)·3 back to exactly 1.
            Assert.True(third * 3 == new Real(1));

            Real root = Real.Sqrt(new Real(2));
            Real error = Real.Abs(root * root - 2);
            // The bound is 2^(4 - DefaultPrecision); with a precision of 32 that is 2^-28, about
            // 3.7e-9.
            Assert.True(error < Real.Pow(new Real(2), -(int)Real.DefaultPrecision + 4));
        }

        [Fact]
        public void ParseAndToStringRoundTrip()
        {
            Real r = Real.Parse("-123.456789e-3");
            // ToString(9) gives nine significant digits in normalised form: -0.123456789 becomes
            // "-1.23456789e-1".
            Assert.Equal("-1.23456789e-1", r.ToString(9));
            Assert.True(Real.Parse(r.ToString()) == r);
            Assert.Equal("-2", new Real(-2).ToString());
            Assert.Equal("1.5e20", Real.Parse("150000000000000000000").ToString(20));
            // Zero times a negative number prints as "0", with no sign.
            Assert.Equal("0", (new Real(0) * -3).ToString());

            // Decimal and XML take the invariant form whatever the culture; XML keeps infinities.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a decimal comma, so getting 1.5m proves ToDecimal ignores the
            // culture; the finally block restores the thread's culture whatever happens.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5m, new Real(1.5).ToDecimal());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            var xml = new XmlSerializer(typeof(Real));
            var text = new StringWriter();
            xml.Serialize(text, Real.NegativeInfinity);
            // An XML round trip keeps negative infinity as a flag, not a number.
            Assert.True(((Real)xml.Deserialize(new StringReader(text.ToString()))).IsNegativeInfinity);
        }

        [Fact]
        public void NaNAndInfinityFlagsFollowTheDoubleAndArithmetic()
        {
            Real nan = new Real(double.NaN);
            Real pinf = new Real(double.PositiveInfinity);
            Real ninf = new Real(double.NegativeInfinity);
            Assert.True(nan.IsNaN);
            Assert.True(pinf.IsPositiveInfinity);
            Assert.True(ninf.IsNegativeInfinity);
            Assert.True((nan + new Real(1)).IsNaN);
            Assert.True((pinf * new Real(2)).IsPositiveInfinity);
            Assert.True((ninf + new Real(1)).IsNegativeInfinity);
            Assert.False(new Real(1).IsNaN);

            Assert.True((-pinf).IsNegativeInfinity);
            Assert.True(ninf.Negate().IsPositiveInfinity);
            Assert.True((new Real(1) - pinf).IsNegativeInfinity);
            // Division by infinity gives 0 and 1/0 gives positive infinity, which prints as "INF".
            Assert.Equal(0.0, (new Real(1) / pinf).DoubleValue);
            Real quotient = new Real(1) / new Real(0);
            Assert.True(quotient.IsPositiveInfinity);
            Assert.Equal("INF", quotient.ToString());
            Assert.Equal(0.0, Real.Exp(ninf).DoubleValue);
            Assert.Equal(0.0, Real.Pow(new Real(2), ninf).DoubleValue);
            Assert.True(Real.Pow(new Real(2), pinf).IsPositiveInfinity);
        }

        [Fact]
        public void ComparisonsOrderValues()
        {
            Real a = new Real(-1.5);
            Real b = new Real(2);
            Assert.True(a < b);
            Assert.True(b > a);
            Assert.True(a <= new Real(-1.5));
            Assert.True(a != b);
            // CompareTo returns exactly -1 here, and it also accepts a double.
            Assert.Equal(-1, a.CompareTo(b));
            Assert.True(a.CompareTo(-2) > 0);
            Assert.Equal(-3, (int)Real.Pow(new Real(-3), 1));

            // NaN equals nothing; infinities order by their sign.
            Real nan = Real.NaN, pinf = Real.PositiveInfinity, ninf = Real.NegativeInfinity;
            // NaN is equal to nothing; infinities are distinct and order by sign.
            Assert.False(nan == b);
            Assert.False(pinf == ninf);
            Assert.True(pinf > b && ninf < a && pinf > 1.0);
            var sorted = new List<Real> { pinf, b, ninf, a };
            // Sort uses CompareTo, which puts the infinities at the two ends.
            sorted.Sort();
            Assert.Equal(new[] { double.NegativeInfinity, -1.5, 2, double.PositiveInfinity }, sorted.Select(r => r.DoubleValue));
            // Equal values built by the constructor and by Parse hash alike.
            Assert.Equal(new Real(1.5).GetHashCode(), Real.Parse("1.5").GetHashCode());
        }

        [Fact]
        public void PegasusFindsTheRootOfXSquaredMinusTwo()
        {
            pegasus p = new pegasus();
            p.FX = x => x * x - 2;
            int info = 0;
            // f(1) = -1 and f(2) = 2 bracket the root √2; the expected info for this bracket is 0.
            Real root = p.calcroot(new Real(1), new Real(2), Real.Parse("1e-14"), 1000, ref info);
            Assert.Equal(0, info);
            Assert.True(Real.Abs(root - Real.Sqrt(new Real(2))) < Real.Parse("1e-15"));
        }

        [Fact]
        public void RombergAndSimpsonIntegrateXSquared()
        {
            Real third = new Real(1) / new Real(3);
            romberg r = new romberg();
            r.FX = x => x * x;
            Real area = r.computeAreaRomberg(new Real(0), new Real(1), Real.Parse("1e-15"), 3, 20);
            // ∫x² over [0, 1] is exactly 1/3, so Romberg must come within 1e-14.
            Assert.True(Real.Abs(area - third) < Real.Parse("1e-14"));

            simpsonq s = new simpsonq();
            s.FX = x => x * x;
            Real area2 = s.integralsimpson(new Real(0), new Real(1), Real.Parse("1e-12"), new Real(30));
            // Simpson with a looser 1e-12 request must reach 1/3 within 1e-10.
            Assert.True(Real.Abs(area2 - third) < Real.Parse("1e-10"));
        }
    }
}
