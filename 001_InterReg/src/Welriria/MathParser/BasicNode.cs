/*
 * Leaf node holding one constant value. Strings pass through as text, and any other value is read
 * as a Real. A constant refers to no variable or function, so IsUsed reports false and Optimize
 * has nothing to do.
 */
using System;

namespace Welriria.MathParser
{
    class BasicNode : Node
    {
        public IConvertible Value;

        public BasicNode(IConvertible Val)
        {
            this.Value = Val;
        }

        public override IConvertible GetValue()
        {
            if (this.Value is string) return this.Value;
            // Non-string constants come back as Real, even when stored as another numeric type.
            return this.GetValueAsDouble();
        }

        public override InterReg.Real GetValueAsDouble()
        {
            if (this.Value is InterReg.Real) return (InterReg.Real) this.Value;
            if (this.Value is double) return (InterReg.Real) (double) this.Value;
            // Parsed with invariant culture, so "1.5" reads as 1.5 whatever the user's locale.
            if (this.Value is string) return double.Parse((string)this.Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            return System.Convert.ToDouble(this.Value);
        }

        public override string GetValueAsString()
        {
            if (this.Value is string) return (string)this.Value;
            return System.Convert.ToString(this.Value);

        }

        public override bool IsUsed(Object Addr)
        {
            return false;
        }

        /// <summary>
        /// Name-based overload; it also returns false, since a constant names nothing.
        /// </summary>
        public virtual bool IsUsed(string Name)
        {
            return false;
        }

        public override void Optimize()
        {
            // Eine Konstante ist bereits optimal! ;-)
        }
    }

}
