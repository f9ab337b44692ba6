#define MPFR_CS
#undef MPFR_CS

using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Globalization;

namespace InterReg
{
	/// <summary>
	/// Arbitrary-precision real held as a native MPFR value plus three flags for NaN, +Inf and
	/// -Inf. The flags are checked before the native value in every operation here. When a flag is
	/// set, the native value is never consulted by arithmetic, DoubleValue or ToString.
	/// </summary>
	public class Real : IComparable<Real>, IComparable, ICloneable, IConvertible, IXmlSerializable
	{
		/// <summary>
		/// Native MPFR state owned by this instance. It is initialised in every constructor and
		/// released only by the finalizer, so it must never be shared between two Real objects.
		/// </summary>
		private mpfr_t _pointer;
		protected bool m_NaN;
		protected bool m_NInf;
		protected bool m_PInf;
		/// <summary>
		/// One rounding mode for every native call in this class: round to nearest. It is static,
		/// so changing it affects all instances at once.
		/// </summary>
		private static mpfr_rnd_t _roundmode = mpfr_rnd_t.GMP_RNDN;

		#region MPFR methods

		[DllImport("mpfr", EntryPoint = "mpfr_set_default_prec", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set_default_prec(uint prec);

		[DllImport("mpfr", EntryPoint = "mpfr_get_default_prec", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint mpfr_get_default_prec();

		[DllImport("mpfr", EntryPoint = "mpfr_get_prec", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint mpfr_get_prec(ref mpfr_t ptr);

		[DllImport("mpfr", EntryPoint = "mpfr_set_prec", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set_prec(ref mpfr_t ptr, uint prec);

		[DllImport("mpfr", EntryPoint = "mpfr_cmp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_cmp(ref mpfr_t op1, ref mpfr_t op2);

		[DllImport("mpfr", EntryPoint = "mpfr_cmp_si", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_cmp_si(ref mpfr_t op1, int  op2);

		[DllImport("mpfr", EntryPoint = "mpfr_cmp_d", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_cmp_d(ref mpfr_t op1, double op2);

		[DllImport("mpfr", EntryPoint = "mpfr_cmp_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_cmp_ui(ref mpfr_t op1, uint op2);

		[DllImport("mpfr", EntryPoint = "mpfr_get_d", CallingConvention = CallingConvention.Cdecl)]
		private static extern double mpfr_get_d(ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set(ref mpfr_t rop, ref mpfr_t src, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set_d", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_set_d(ref mpfr_t rop, double op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set_ui(ref mpfr_t rop, uint op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set_si", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set_si(ref mpfr_t rop, int op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_get_si", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_get_si(ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_get_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint mpfr_get_ui(ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_get_str", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr mpfr_get_str(IntPtr s, ref long expptr, int sbase, int ndigits, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set_str", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_set_str(ref mpfr_t rop, IntPtr s, int sbase, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_init", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_init(ref mpfr_t rop);

		[DllImport("mpfr", EntryPoint = "mpfr_init2", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_init2(ref mpfr_t rop, uint precision);

		[DllImport("mpfr", EntryPoint = "mpfr_clear", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_clear(ref mpfr_t rop);

		[DllImport("mpfr", EntryPoint = "mpfr_add", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_add(ref mpfr_t rop, ref mpfr_t op1, ref mpfr_t op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_add_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_add_ui(ref mpfr_t rop, ref mpfr_t op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sub", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sub(ref mpfr_t rop, ref mpfr_t op1, ref mpfr_t op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sub_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sub_ui(ref mpfr_t rop, ref mpfr_t op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_ui_sub", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_ui_sub(ref mpfr_t rop, uint op2, ref mpfr_t op1, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_mul", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_mul(ref mpfr_t rop, ref mpfr_t op1, ref mpfr_t op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_mul_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_mul_ui(ref mpfr_t rop, ref mpfr_t op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_div", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_div(ref mpfr_t rop, ref mpfr_t op1, ref mpfr_t op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_div_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_div_ui(ref mpfr_t rop, ref mpfr_t op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_ui_div", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_ui_div(ref mpfr_t rop, uint op2, ref mpfr_t op1, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_neg", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_neg(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sqr", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sqr(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sqrt", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sqrt(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sqrt_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sqrt_ui(ref mpfr_t rop, uint op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_pow", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_pow(ref mpfr_t rop, ref mpfr_t op1, ref mpfr_t op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_pow_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_pow_ui(ref mpfr_t rop, ref mpfr_t op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_pow_si", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_pow_si(ref mpfr_t rop, ref mpfr_t op1, int op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_ui_pow_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_ui_pow_ui(ref mpfr_t rop, uint op1, uint op2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_ui_pow", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_ui_pow(ref mpfr_t rop, uint op1, ref mpfr_t op2 , mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_abs", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_abs(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_ceil", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_ceil(ref mpfr_t rop, ref mpfr_t op);

		[DllImport("mpfr", EntryPoint = "mpfr_floor", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_floor(ref mpfr_t rop, ref mpfr_t op);

		[DllImport("mpfr", EntryPoint = "mpfr_trunc", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_trunc(ref mpfr_t rop, ref mpfr_t op);

		[DllImport("mpfr", EntryPoint = "mpfr_round", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_round(ref mpfr_t rop, ref mpfr_t op);

		[DllImport("mpfr", EntryPoint = "mpfr_can_round", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_can_round(ref mpfr_t rop, int exp, mpfr_rnd_t t1, mpfr_rnd_t t2, uint precision);

		[DllImport("mpfr", EntryPoint = "mpfr_prec_round", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_prec_round(ref mpfr_t rop, uint mpfr_prec_t, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_const_pi", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_const_pi(ref mpfr_t rop, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_const_euler", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_const_euler(ref mpfr_t rop, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_exp", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_exp(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_exp2", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_exp2(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_exp10", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_exp10(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_expm1", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_expm1(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_log", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_log(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_log2", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_log2(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_log10", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_log10(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_log1p", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_log1p(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_atanh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_atanh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_acosh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_acosh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_asinh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_asinh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_cosh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_cosh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sinh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sinh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_tanh", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_tanh(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_acos", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_acos(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_asin", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_asin(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_atan", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_atan(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_sin", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_sin(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_cos", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_cos(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_tan", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_tan(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_hypot", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_hypot(ref mpfr_t rop, ref mpfr_t o1, ref mpfr_t o2, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_erf", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_erf(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_cbrt", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_cbrt(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_gamma", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_gamma(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_zeta", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_zeta(ref mpfr_t rop, ref mpfr_t op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_fac_ui", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_fac_ui(ref mpfr_t rop, uint op, mpfr_rnd_t t);

		[DllImport("mpfr", EntryPoint = "mpfr_set_zero", CallingConvention = CallingConvention.Cdecl)]
		private static extern void mpfr_set_zero(ref mpfr_t rop, int i);

		[DllImport("mpfr", EntryPoint = "mpfr_nan_p", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_nan_p(ref mpfr_t op);

		[DllImport("mpfr", EntryPoint = "mpfr_inf_p", CallingConvention = CallingConvention.Cdecl)]
		private static extern int mpfr_inf_p(ref mpfr_t op);

		#endregion


		#region NaN, Infinity

		#region NaN

		/// <summary>
		/// returns true if the value of this object is NaN otherwise false
		/// </summary>
		public bool IsNaN
		{
			get { return m_NaN; }
		}

		#endregion

		#region Positive Infinity, Negative Infinity

		/// <summary>
		/// returns true if the value of this object is + Inf otherwise false
		/// </summary>
		public bool IsPositiveInfinity
		{
			get { return m_PInf; }
		}

		/// <summary>
		/// returns true if the value of this object is - Inf otherwise false
		/// </summary>
		public bool IsNegativeInfinity
		{
			get { return m_NInf; }
		}

		#endregion

		#region Infinity

		/// <summary>
		/// returns true if the value of this object is + Inf or - Inf otherwise false
		/// </summary>
		public bool IsInfinity
		{
			get { return m_NInf || m_PInf; }
		}

		#endregion

		#region IsDefined

		/// <summary>
		/// returns true if the value of this object is neither NaN nor Inf otherwise false
		/// </summary>
		public bool IsDefined
		{
			get { return !m_NaN && !m_NInf && !m_PInf; }
		}

		#endregion
		#endregion

		#region Standard overrides

		/// <summary>
		/// Hashes the value as a double, so two equal values in different objects hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return DoubleValue.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Only an exact Real type match can compare equal. Subclasses never equal a Real, and
			// the value comparison goes through operator ==.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return (Real)obj == this;
		}


		#endregion

		#region Exponent,ctor,dtor and Precision related stuff

		/// <summary>
		/// Raw binary exponent field of the native struct, not a decimal exponent.
		/// </summary>
		public int Exponent
		{
			get { return _pointer._mpfr_exp; }
		}

		/// <summary>
		/// Uses mpfr_init, so the precision is whatever DefaultPrecision is at the moment of
		/// construction.
		/// </summary>
		public Real()
		{
			mpfr_init(ref _pointer);
		}

		/// <summary>
		/// Copy constructor. A null source yields NaN instead of throwing, and the NaN,
		/// PositiveInfinity and NegativeInfinity properties rely on that.
		/// </summary>
		public Real(Real r)
		{
			if (ReferenceEquals(null, r))
			{
				mpfr_init(ref _pointer);
				this.m_NaN = true;
				return;
			}
			// The copy keeps the source's precision, not the default one.
			mpfr_init2(ref _pointer, r.Precision);
			this.m_NaN = r.m_NaN;
			this.m_PInf = r.m_PInf;
			this.m_NInf = r.m_NInf;
			// The native value is copied only for finite sources. For special values, the flags
			// alone carry the meaning.
			if (!(this.m_NaN || this.m_PInf || this.m_NInf))
			{
				mpfr_set(ref _pointer, ref r._pointer, _roundmode);
			}
		}

		/// <summary>
		/// Always parses with "." as the decimal separator and DefaultPrecision. The special tokens
		/// that Parse accepts are not recognised here.
		/// </summary>
		public Real(string str)
		{
			mpfr_init2(ref _pointer, DefaultPrecision);
			// The string is copied to unmanaged ANSI memory for the native call and freed
			// immediately after, before the result is checked, so the memory is released on
			// failure too.
			IntPtr tmp = Marshal.StringToHGlobalAnsi(str);
			int ret = mpfr_set_str(ref _pointer, tmp, 10, _roundmode);
			Marshal.FreeHGlobal(tmp);

			if (ret != 0)
			{
				throw new Exception("Could not parse " + str + " to Real.");
			}
		}

		/// <summary>
		/// Infinite and NaN doubles only set the matching flag. The native value is left as
		/// mpfr_init produced it and is not used.
		/// </summary>
		public Real(double d)
		{
			mpfr_init(ref _pointer);
			if (Double.IsNegativeInfinity(d))
			{
				m_NInf = true;
				return;
			}
			if (Double.IsPositiveInfinity(d))
			{
				m_PInf = true;
				return;
			}
			if (Double.IsNaN(d))
			{
				m_NaN = true;
				return;
			}
			mpfr_set_d(ref _pointer, d, _roundmode);
		}

		/// <summary>
		/// Same as the double constructor, but the native value is created with an explicit
		/// precision in bits instead of DefaultPrecision.
		/// </summary>
		public Real(double d, uint prec)
		{
			mpfr_init2(ref _pointer, prec);
			if (Double.IsNegativeInfinity(d))
			{
				m_NInf = true;
				return;
			}
			if (Double.IsPositiveInfinity(d))
			{
				m_PInf = true;
				return;
			}
			if (Double.IsNaN(d))
			{
				m_NaN = true;
				return;
			}
			mpfr_set_d(ref _pointer, d, _roundmode);
		}

		public Real(int i)
		{
			mpfr_init(ref _pointer);
			mpfr_set_si(ref _pointer, i, _roundmode);
		}

		public Real(uint i)
		{
			mpfr_init(ref _pointer);
			mpfr_set_ui(ref _pointer, i, _roundmode);
		}

		/// <summary>
		/// Releases the native memory. The limb pointer check skips mpfr_clear when the native
		/// value was never allocated.
		/// </summary>
		~Real()
		{
			if (_pointer.ptr != IntPtr.Zero)
			{
				mpfr_clear(ref _pointer);
			}
		}

		/// <summary>
		/// A deep copy through the copy constructor, including precision and flags.
		/// </summary>
		public object Clone()
		{
			return new Real(this);
		}

		/// <summary>
		/// Gets / Sets the DefaultPrecision of all real numbers that will be created with the default ctor.
		/// </summary>
		/// <returns>Default precision in binary</returns>
		public static uint DefaultPrecision
		{
			get { return mpfr_get_default_prec(); }
			set { mpfr_set_default_prec(value); }
		}

		/// <summary>
		/// Gets / Sets the precision of this object.
		/// </summary>
		/// <returns>Precision in bits</returns>
		public uint Precision
		{
			get { return mpfr_get_prec(ref _pointer); }
			// mpfr_set_prec does not keep the previous value, so set precision before assigning a
			// value, not after.
			set { mpfr_set_prec(ref _pointer, value); }
		}
		#endregion

		#region CompareTo
		/// <summary>
		/// Compares the native values of two finite Reals. A flagged value orders by its flags:
		/// NaN before -Inf, -Inf before every finite value, +Inf after it.
		/// </summary>
		public int CompareTo(Real other)
		{
			if (!IsDefined || !other.IsDefined)
				return (m_NaN ? 0 : m_NInf ? 1 : m_PInf ? 3 : 2).CompareTo(other.m_NaN ? 0 : other.m_NInf ? 1 : other.m_PInf ? 3 : 2);
			return mpfr_cmp(ref _pointer, ref other._pointer);
		}

		public int CompareTo(int other)
		{
			if (!IsDefined) return CompareTo(new Real(other));
			return mpfr_cmp_si(ref _pointer, other);
		}

		public int CompareTo(double other)
		{
			if (!IsDefined) return CompareTo(new Real(other));
			return mpfr_cmp_d(ref _pointer, other);
		}

		public int CompareTo(uint other)
		{
			if (!IsDefined) return CompareTo(new Real(other));
			return mpfr_cmp_ui(ref _pointer, other);
		}

		/// <summary>
		/// byte and float are widened to int and double before comparing. Any other type, including
		/// long and decimal, throws NotSupportedException.
		/// </summary>
		public int CompareTo(Object obj)
		{
			if (obj is Real)
			{
				return CompareTo((Real)obj);
			}
			if (obj is int)
			{
				return CompareTo((int)obj);
			}
			if (obj is double)
			{
				return CompareTo((double)obj);
			}
			if (obj is byte)
			{
				return CompareTo((int)((byte)obj));
			}
			if (obj is float)
			{
				return CompareTo((double)((float)obj));
			}
			if (obj is uint)
			{
				return CompareTo((uint)obj);
			}
			throw new NotSupportedException("This comparison type is not supported!");
		}
		#endregion

		#region string conversion
		/// <summary>
		/// Converts this Real to a string.
		/// </summary>
		/// <returns>string conversion of this Real</returns>
		public override string ToString()
		{
			// The bit precision is passed as the number of decimal digits. For example, 53 bits
			// asks for 53 digits; the trailing zeros are trimmed afterwards.
			return ToString((int)Precision, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts this Real to a string. Must be parsable by <see cref="Parse"/>.
		/// </summary>
		/// <param name="precision">Precision of the output. e.g. if precision is 10, the output will have a maximum of 10 digits, starting with the most significant digit</param>
		/// <returns>string conversion of this Real</returns>
		public string ToString(int precision)
		{
			return ToString(precision, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts this Real to a string. Must be parsable by <see cref="Parse"/>.
		/// </summary>
		/// <param name="provider">Format provider to use</param>
		/// <returns>string conversion of this Real</returns>
		public string ToString(IFormatProvider provider)
		{
			return ToString((int)Precision, provider);
		}

		/// <summary>
		/// Converts this Real to a string. Must be parsable by <see cref="Parse"/>.
		/// </summary>
		/// <param name="precision">Precision of the output. e.g. if precision is 10, the output will have a maximum of 10 digits, starting with the most significant digit</param>
		/// <param name="provider">Format provider to use</param>
		/// <returns>string conversion of this Real</returns>
		public string ToString(int precision, IFormatProvider provider)
		{
			if (this.IsNaN)
				return "NaN";

			if (this.IsNegativeInfinity)
				return "-INF";

			if (this.IsPositiveInfinity)
				return "INF";

			long c = 0;
			bool negative = false;
			// Buffer for mpfr_get_str. It must hold "precision" digits plus a possible leading
			// minus sign and the terminating zero byte, hence precision + 2, and MPFR asks for at
			// least 7 bytes.
			String s = new string(' ', Math.Max(precision + 2, 7));
			IntPtr tmp = Marshal.StringToHGlobalAnsi(s);

			// MPFR writes only the significant digits, with no decimal point, and returns the
			// exponent in c so that value = 0.d1d2d3... * 10^c. For example, 123.45 at 5 digits
			// gives "12345" with c = 3.
			mpfr_get_str(tmp, ref c, 10, precision, ref _pointer, _roundmode);

			s = Marshal.PtrToStringAnsi(tmp);

			Marshal.FreeHGlobal(tmp);

			// Strip the padding first, then trailing zeros. For example, "12300" becomes "123", so
			// only significant digits are left before the separator is inserted.
			s = s.Trim(' ');
			s = s.TrimEnd('0');
			s = s.TrimEnd('.');
			s = s.TrimEnd('0');

			// A zero value comes back as all zeros with exponent 0, a negative zero with a minus
			// before them. After trimming, that leaves an empty string or a lone minus, which would
			// break Substring below, so "0" is returned directly.
			if (c == 0 && s.TrimStart('-').Equals(""))
			{
				return "0";
			}

			// The sign is removed here and added back at the end, so the separator is inserted
			// after the first digit rather than after the minus sign.
			if (s.StartsWith("-"))
			{
				s = s.TrimStart('-');
				negative = true;
			}

			// Moves from MPFR's 0.ddd form to d.ddd form, which needs one less power of ten. For
			// example, "12345" with c = 3 becomes 1.2345e2.
			c--;

			// A single remaining digit gets no separator. For example, 5 is written as "5", not
			// "5.".
			if (s.Substring(1).CompareTo("") == 0)
			{
				s = s.Substring(0, 1);
			}
			else
			{
				var dec = GetDecimalSeparator(provider);
				
				s = s.Substring(0, 1) + dec + s.Substring(1);
			}


			// The exponent is appended only when it is non-zero. For example, 1.5 prints as "1.5",
			// while 150 prints as "1.5e2" and 0.015 as "1.5e-2".
			if (c != 0)
			{
				s = s + "e" + c;
			}
			if (negative)
			{
				s = "-" + s;
			}

			return s;
		}

		/// <summary>
		/// Resolves the decimal separator from a provider. A CultureInfo is tried first, then a
		/// NumberFormatInfo. A null provider, an unknown provider or an empty separator all fall
		/// back to ".".
		/// </summary>
		private static string GetDecimalSeparator(IFormatProvider provider)
		{
			var sep = ".";

			if (provider == null)
				return sep;

			CultureInfo culture = provider.GetFormat(typeof(CultureInfo)) as CultureInfo;

			if (culture != null)
			{
				sep = culture.NumberFormat.NumberDecimalSeparator;
				if (string.IsNullOrEmpty(sep))
					sep = ".";
			}
			else
			{
				NumberFormatInfo numFormat = provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
				if (numFormat != null)
				{
					sep = numFormat.NumberDecimalSeparator;
					if (string.IsNullOrEmpty(sep))
						sep = ".";
				}
			}

			return sep;
		}


		/// <summary>
		/// parses a string to a real value.
		/// </summary>
		/// <param name="str">string representing a real value</param>
		/// <returns>real value</returns>
		public static Real Parse(string str)
		{
			return Parse(str, CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// parses a string to a real value.
		/// </summary>
		/// <param name="str">string representing a real value</param>
		/// <returns>real value</returns>
		public static Real Parse(string str, IFormatProvider provider)
		{
			// A null or empty string parses as zero instead of throwing.
			if (String.IsNullOrEmpty(str))
				return 0;

			// The special tokens are matched case-insensitively and must be the whole string. The
			// length test lets other strings skip the lowercase conversion.
			if (str.Length == 3 && str.ToLowerInvariant() == "nan")
			{
				return NaN;
			}

			if (str.Length == 3 && str.ToLowerInvariant() == "inf")
			{
				return PositiveInfinity;
			}

			if (str.Length == 4 && str.ToLowerInvariant() == "-inf")
			{
				return NegativeInfinity;
			}

			// The native parser is always given "." as the separator, so a culture separator is
			// first swapped for ".". For example, with a de-DE provider, "1,5" becomes "1.5".
			var decSEp = GetDecimalSeparator(provider);
			if (decSEp != ".")
			{
				str = str.Replace(decSEp, ".");
			}

			// Created with DefaultPrecision explicitly, so the parsed value gets the current
			// process-wide default precision.
			Real r = new Real(0, DefaultPrecision);
			IntPtr tmp = Marshal.StringToHGlobalAnsi(str);
			// mpfr_set_str returns 0 only when the whole string was a valid base-10 number. Any
			// other result is turned into the exception below.
			int ret = mpfr_set_str(ref r._pointer, tmp, 10, _roundmode);
			Marshal.FreeHGlobal(tmp);

			if (ret == 0)
				return r;

			throw new Exception("Could not parse " + str + " to Real.");
		}

		/// <summary>
		/// parses a string to a real value.
		/// </summary>
		/// <param name="str">string representing a real value</param>
		/// <param name="r">parsed real value if parsing was successfull, no parameter otherwise </param>
		/// <returns>true if parsing was successfull, false otherwise </returns>
		public static bool TryParse(string str,out Real r)
		{
			return TryParse(str, out r, CultureInfo.InvariantCulture);
		}


		/// <summary>
		/// parses a string to a real value.
		/// </summary>
		/// <param name="str">string representing a real value</param>
		/// <param name="r">parsed real value if parsing was successfull, no parameter otherwise </param>
		/// <returns>true if parsing was successfull, false otherwise </returns>
		public static bool TryParse(string str, out Real r, IFormatProvider provider)
		{
			// Every failure from Parse, including the generic parse exception, is reported as
			// false. In that case r is set to zero, not null.
			try
			{
				r = Parse(str, provider);
				return true;
			}
			catch (Exception)
			{
				r = 0;
				return false;
			}

		}

		#endregion

		#region Decimal conversion
		/// <summary>
		/// Converts this Real to a decimal.
		/// </summary>
		/// <returns>decimal conversion of this Real</returns>
		public decimal ToDecimal()
		{
			// The range checks work on the double approximation, not on the full-precision value.
			double dValue = this.DoubleValue;
			// The bound is decimal.MaxValue. Values beyond it in either direction cannot be
			// represented and raise OverflowException.
			if (dValue > (double) decimal.MaxValue)
				throw new OverflowException("Real value is out of decimal range.");

			if (dValue < -(double) decimal.MaxValue)
				throw new OverflowException("Real value is out of decimal range.");

			// Magnitudes below 1e-28, the smallest non-zero decimal step, would round to zero
			// anyway, so zero is returned without formatting.
			if (dValue < 0.0000000000000000000000000001 && dValue > -0.0000000000000000000000000001)
				return new decimal(0);

			// Goes through the invariant string form. NumberStyles.Any is needed because ToString
			// can produce an exponent such as "1.5e2".
			return decimal.Parse(this.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture);
		}

		#endregion

		#region Special values

		/// <summary>
		/// Returns a Real with value NaN.
		/// </summary>
		/// <returns>The value NaN.</returns>
		public static Real NaN
		{
			// Each access returns a new instance, so callers may change it freely.
			get { return new Real((Real)null); }
		}

		/// <summary>
		/// Returns a Real with value + Infinity.
		/// </summary>
		/// <returns>The value + Infinity.</returns>
		public static Real PositiveInfinity
		{
			// Starts from the null-copy NaN and then swaps the flags, so exactly one flag is set.
			get { return new Real((Real)null) { m_NaN = false, m_PInf = true, m_NInf = false }; }
		}

		/// <summary>
		/// Returns a Real with value - Infinity.
		/// </summary>
		/// <returns>The value - Infinity.</returns>
		public static Real NegativeInfinity
		{
			get { return new Real((Real)null) { m_NaN = false, m_PInf = false, m_NInf = true }; }
		}

		/// <summary>
		/// Returns the constant Pi.
		/// </summary>
		/// <returns>The Real with value Pi.</returns>
		public static Real PI
		{
			get
			{
				// Computed at the precision DefaultPrecision has at the moment of the call.
				Real r = new Real();
				mpfr_const_pi(ref r._pointer, _roundmode);
				return r;
			}
		}

		/// <summary>
		/// Returns the Euler-Moscheroni Constant.
		/// </summary>
		/// <returns>The Euler-Moscheroni Constant.</returns>
		public static Real Euler
		{
			get
			{
				Real r = new Real();
				mpfr_const_euler(ref r._pointer, _roundmode);
				return r;
			}
		}

		/// <summary>
		/// Moves a native NaN or infinity, as MPFR gives it for a zero divisor, into the flags of
		/// a fresh result, whose flags are all still false.
		/// </summary>
		private Real FlagNative()
		{
			m_NaN = mpfr_nan_p(ref _pointer) != 0;
			if (mpfr_inf_p(ref _pointer) != 0)
			{
				m_PInf = mpfr_cmp_si(ref _pointer, 0) > 0;
				m_NInf = !m_PInf;
			}
			return this;
		}
		#endregion

		#region Arithmetic and Special Operators

		/// <summary>
		/// Standard addition
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Summand 1</param>
		/// <param name="r2">Summand 2</param>
		/// <returns>Sum</returns>
		public static Real operator +(Real r1, Real r2)
		{
			Real r = new Real();
			// Special values are checked in a fixed order: NaN first, then -Inf, then +Inf.
			// (-Inf) + (+Inf) has no value and yields NaN.
			if (r1.m_NaN || r2.m_NaN || (r1.m_NInf && r2.m_PInf) || (r1.m_PInf && r2.m_NInf))
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf || r2.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf || r2.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_add(ref r._pointer, ref r1._pointer, ref r2._pointer, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard addition
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Summand 1</param>
		/// <param name="r2">Summand 2</param>
		/// <returns>Sum</returns>
		public static Real operator +(Real r1, double r2)
		{
			// The double is wrapped first, so a NaN or infinite double turns into the matching
			// flag before the addition rules apply.
			return r1 + new Real(r2);
		}

		/// <summary>
		/// Standard addition
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Summand 1</param>
		/// <param name="r2">Summand 2</param>
		/// <returns>Sum</returns>
		public static Real operator +(Real r1, uint r2)
		{
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_add_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard addition
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Summand 1</param>
		/// <param name="r2">Summand 2</param>
		/// <returns>Sum</returns>
		public static Real operator +(uint r2, Real r1)
		{
			// Same rules as Real + uint. Addition commutes, so this reuses mpfr_add_ui with the
			// operands swapped back.
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_add_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard subtraction
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First operand</param>
		/// <param name="r2">Second operand</param>
		/// <returns>Result of subtraction</returns>
		public static Real operator -(Real r1, Real r2)
		{
			Real r = new Real();
			// Same check order as addition. The sign of an infinite r2 is flipped, so r1 - (+Inf)
			// gives -Inf, and an infinity less itself NaN.
			if (r1.m_NaN || r2.m_NaN || (r1.m_NInf && r2.m_NInf) || (r1.m_PInf && r2.m_PInf))
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf || r2.m_PInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf || r2.m_NInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_sub(ref r._pointer, ref r1._pointer, ref r2._pointer, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard subtraction
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First operand</param>
		/// <param name="r2">Second operand</param>
		/// <returns>Result of subtraction</returns>
		public static Real operator -(Real r1, uint r2)
		{
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_sub_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard subtraction
		/// If either value is NaN, the result will be NaN.
		/// If either value is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First operand</param>
		/// <param name="r2">Second operand</param>
		/// <returns>Result of subtraction</returns>
		public static Real operator -(uint r1, Real r2)
		{
			Real r = new Real();
			if (r2.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r2.m_NInf)
			{
				r.m_PInf = true;
				return r;
			}
			if (r2.m_PInf)
			{
				r.m_NInf = true;
				return r;
			}
			// mpfr_ui_sub computes r1 - r2 with the unsigned operand first, so the order of
			// operands is kept.
			mpfr_ui_sub(ref r._pointer, r1, ref r2._pointer, _roundmode);
			return r;
		}

		/// <summary>
		/// Negates the Real.
		/// </summary>
		/// <param name="r">Real to negate</param>
		/// <returns>Negated Real</returns>
		public static Real operator -(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_PInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_NInf = true;
				return res;
			}
			// Negate repeats the special-value checks. Only finite values reach it from here.
			res = Negate(r);
			return res;
		}

		/// <summary>
		/// Standard multiplication.
		/// If either factor is NaN, the result will be NaN.
		/// If either factor is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First factor</param>
		/// <param name="r2">Second factor</param>
		/// <returns>Product</returns>
		public static Real operator *(Real r1, Real r2)
		{
			Real r = new Real();
			if (r1.m_NaN || r2.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf || r2.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf || r2.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_mul(ref r._pointer, ref r1._pointer, ref r2._pointer, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard multiplication.
		/// If either factor is NaN, the result will be NaN.
		/// If either factor is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First factor</param>
		/// <param name="r2">Second factor</param>
		/// <returns>Product</returns>
		public static Real operator *(Real r1, double r2)
		{
			return r1 * new Real(r2);
		}

		/// <summary>
		/// Multiplying with an integer
		/// </summary>
		/// <param name="r1"></param>
		/// <param name="r2"></param>
		/// <returns></returns>
		public static Real operator *(Real r1, int r2)
		{
			// A negative multiplier is handled by negating r1 and multiplying by the magnitude.
			// For example, r1 * -3 becomes (-r1) * 3.
			if (r2 >= 0)
			{
				return r1 * (uint)(r2);
			}
			else
			{
				Real r = r1.Negate();
				// For int.MinValue, -1 * r2 wraps back to int.MinValue, and the cast to uint gives
				// 2147483648, which is still the correct magnitude.
				return r * (uint)(-1 * r2);
			}
		}

		/// <summary>
		/// Infinities swap their flags here; only finite values are negated natively.
		/// </summary>
		public static Real Negate(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_PInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_NInf = true;
				return res;
			}
			mpfr_neg(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public Real Negate()
		{
			return Negate(this);
		}

		/// <summary>
		/// Standard multiplication.
		/// If either factor is NaN, the result will be NaN.
		/// If either factor is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First factor</param>
		/// <param name="r2">Second factor</param>
		/// <returns>Product</returns>
		public static Real operator *(Real r1, uint r2)
		{
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_mul_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard multiplication.
		/// If either factor is NaN, the result will be NaN.
		/// If either factor is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">First factor</param>
		/// <param name="r2">Second factor</param>
		/// <returns>Product</returns>
		public static Real operator *(uint r2, Real r1)
		{
			// Same rules as Real * uint, with the operands swapped so mpfr_mul_ui gets the Real
			// first.
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_mul_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r;
		}

		/// <summary>
		/// Standard division.
		/// If either operand is NaN, the result will be NaN.
		/// If either operand is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Dividend</param>
		/// <param name="r2">Divisor</param>
		/// <returns>Quotient</returns>
		public static Real operator /(Real r1, Real r2)
		{
			Real r = new Real();
			if (r1.m_NaN || r2.m_NaN || (!r1.IsDefined && !r2.IsDefined))
			{
				r.m_NaN = true;
				return r;
			}
			// A finite value over an infinity is zero.
			if (!r2.IsDefined)
			{
				mpfr_set_ui(ref r._pointer, 0, _roundmode);
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			// Division by a finite zero is left to MPFR; its infinity or NaN goes to the flags.
			mpfr_div(ref r._pointer, ref r1._pointer, ref r2._pointer, _roundmode);
			return r.FlagNative();
		}

		/// <summary>
		/// Standard division.
		/// If either operand is NaN, the result will be NaN.
		/// If either operand is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Dividend</param>
		/// <param name="r2">Divisor</param>
		/// <returns>Quotient</returns>
		public static Real operator /(Real r1, uint r2)
		{
			Real r = new Real();
			if (r1.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_div_ui(ref r._pointer, ref r1._pointer, r2, _roundmode);
			return r.FlagNative();
		}

		/// <summary>
		/// Division with integer.
		/// </summary>
		/// <param name="r1">Dividend</param>
		/// <param name="r2">Divisor</param>
		/// <returns>Quotient</returns>
		public static Real operator /(Real r1, int r2)
		{
			// Same sign handling as operator *(Real, int). For example, r1 / -4 becomes (-r1) / 4.
			if (r2 >= 0)
			{
				return r1 / (uint)(r2);
			}
			else
			{
				Real r = r1.Negate();
				return r / (uint)(-1 * r2);
			}
		}

		/// <summary>
		/// Standard division.
		/// If either operand is NaN, the result will be NaN.
		/// If either operand is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r1">Divisor</param>
		/// <param name="r2">Dividend</param>
		/// <returns>Quotient</returns>
		public static Real operator /(uint r1, Real r2)
		{
			Real r = new Real();
			if (r2.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			// A finite value over an infinity is zero.
			if (r2.m_NInf || r2.m_PInf)
			{
				mpfr_set_ui(ref r._pointer, 0, _roundmode);
				return r;
			}
			// mpfr_ui_div computes r1 / r2 with the unsigned value as the dividend.
			mpfr_ui_div(ref r._pointer, r1, ref r2._pointer, _roundmode);
			return r.FlagNative();
		}

		/// <summary>
		/// Increment operator.
		/// Same as r += 1.
		/// If r is one of the special types NaN, +/-Inf, the result will same as in addition.
		/// </summary>
		/// <param name="r">Operand (and return value)</param>
		/// <returns>Operand incremented by 1</returns>
		public static Real operator ++(Real r)
		{
			// This returns a new Real, so the variable is rebound rather than changed in place.
			return r + 1;
		}

		/// <summary>
		/// Decrement operator.
		/// Same as r -= 1.
		/// If r is one of the special types NaN, +/-Inf, the result will same as in subtraction.
		/// </summary>
		/// <param name="r">Operand (and return value)</param>
		/// <returns>Operand decremented by 1</returns>
		public static Real operator --(Real r)
		{
			return r - 1;
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(Real r1, Real r2)
		{
			return Pow(r1, r2);
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(Real r1, double r2)
		{
			// The double exponent is wrapped first, so a NaN or infinite exponent becomes a
			// flagged Real before Pow is called.
			return Pow(r1, (Real)r2);
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(double r1, Real r2)
		{
			return Pow((Real)r1, r2);
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(Real r1, uint r2)
		{
			return Pow(r1, r2);
		}
		
		
		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(Real r1, int r2)
		{
			return Pow(r1, r2);
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(uint r1, Real r2)
		{
			return Pow(r1, r2);
		}

		/// <summary>
		/// Raises r1 by the power r2.
		/// </summary>
		/// <param name="r1">Base</param>
		/// <param name="r2">Exponent</param>
		/// <returns>Result</returns>
		public static Real operator ^(int r1, Real r2)
		{
			return Pow(r1, r2);
		}

		/// <summary>
		/// Returns -1 for r smaller than 0,
		/// 0 for r == 0
		/// and 1 for r greater than 0.
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public static int Sign(Real r)
		{
			// The comparison is made against the double 0; infinities give their sign, NaN gives 0.
			if (r > 0)
				return 1;
			if (r < 0)
				return -1;
			return 0;
		}

		public static Real Min(Real r1, Real r2)
		{
			// For equal values the second argument is returned.
			return r1 < r2 ? r1 : r2;
		}

		public static Real Max(Real r1, Real r2)
		{
			// For equal values the first argument is returned.
			return r1 >= r2 ? r1 : r2;
		}

		/// <summary>
		/// Calculates the square of a real number r.
		/// If r is NaN, the result will be NaN.
		/// If r is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r">r</param>
		/// <returns>r^2</returns>
		public static Real Sqr(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_sqr(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates the square of an integer i.
		/// </summary>
		/// <param name="i">i</param>
		/// <returns>i^2</returns>
		public static Real Sqr(int i)
		{
			return Sqr(new Real(i));
		}

		/// <summary>
		/// Calculates the square root of a real number r.
		/// If r is NaN, the result will be NaN.
		/// If r is +/-Inf, the result will be +/-Inf.
		/// </summary>
		/// <param name="r">Operand</param>
		/// <returns>r^(1/2)</returns>
		public static Real Sqrt(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_sqrt(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates the square root of an integer i.
		/// </summary>
		/// <param name="i">Operand</param>
		/// <returns>i^(1/2)</returns>
		public static Real Sqrt(uint i)
		{
			Real r = new Real();
			mpfr_sqrt_ui(ref r._pointer, i, _roundmode);
			return r;
		}

		/// <summary>
		/// Calculates the square root of an integer i.
		/// If i is negative, the result will be NaN.
		/// </summary>
		/// <param name="i">Operand</param>
		/// <returns>i^(1/2)</returns>
		public static Real Sqrt(int i)
		{
			// Non-negative ints use the unsigned native routine. A negative argument returns a NaN
			// flag instead of calling native code.
			if (i >= 0)
			{
				return Sqrt((uint)i);
			}
			return new Real() {m_NaN = true};
		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(Real r, Real i)
		{
			// Only the base is checked for special values here. The exponent is passed to MPFR, a
			// flagged one as the matching special value.
			Real r1 = new Real();
			if (r.m_NaN)
			{
				r1.m_NaN = true;
				return r1;
			}
			if (r.m_NInf)
			{
				r1.m_NInf = true;
				return r1;
			}
			if (r.m_PInf)
			{
				r1.m_PInf = true;
				return r1;
			}
			Real e = i;
			if (!i.IsDefined)
			{
				e = new Real();
				mpfr_set_d(ref e._pointer, i.DoubleValue, _roundmode);
			}
			mpfr_pow(ref r1._pointer, ref r._pointer, ref e._pointer, _roundmode);
			return i.IsDefined ? r1 : r1.FlagNative();
		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(Real r, uint i)
		{
			Real r1 = new Real();
			if (r.m_NaN)
			{
				r1.m_NaN = true;
				return r1;
			}
			if (r.m_NInf)
			{
				r1.m_NInf = true;
				return r1;
			}
			if (r.m_PInf)
			{
				r1.m_PInf = true;
				return r1;
			}
			mpfr_pow_ui(ref r1._pointer, ref r._pointer, i, _roundmode);
			return r1;
		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(Real r, int i)
		{
			Real r1 = new Real();
			if (r.m_NaN)
			{
				r1.m_NaN = true;
				return r1;
			}
			if (r.m_NInf)
			{
				r1.m_NInf = true;
				return r1;
			}
			if (r.m_PInf)
			{
				r1.m_PInf = true;
				return r1;
			}
			mpfr_pow_si(ref r1._pointer, ref r._pointer, i, _roundmode);
			return r1;
		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(int r, int i)
		{
			// Both positive: the integer-only routine is used. For example, Pow(2, 10) = 1024.
			if (r > 0 && i > 0)
			{
				return Pow((uint)r, (uint)i);
			}
			// Positive base with a negative exponent uses pow_si. For example, Pow(2, -2) = 0.25.
			if (r > 0 && i < 0)
			{
				return Pow((Real)r, i);
			}
			// Every remaining case, including a zero or negative base and a zero exponent, goes
			// through the general Real power.
			return Pow((Real)r, (Real)i);

		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(uint r, uint i)
		{
			// The integer operands are exact, so the only rounding is of the result to
			// DefaultPrecision.
			Real r1 = new Real();
			mpfr_ui_pow_ui(ref r1._pointer, r, i, _roundmode);
			return r1;
		}

		/// <summary>
		/// Calculate r1 to the power of r2.
		/// </summary>
		/// <param name="r1">Operand r1</param>
		/// <param name="r2">Operand r2</param>
		/// <returns>r1^r2</returns>
		public static Real Pow(uint r, Real i)
		{
			// Only the exponent can be special here, because the base is a uint.
			Real r1 = new Real();
			if (i.m_NaN)
			{
				r1.m_NaN = true;
				return r1;
			}
			if (i.m_NInf)
			{
				r1.m_NInf = true;
				return r1;
			}
			if (i.m_PInf)
			{
				r1.m_PInf = true;
				return r1;
			}
			mpfr_ui_pow(ref r1._pointer, r, ref i._pointer, _roundmode);
			return r1;
		}



		/// <summary>
		/// Static version of Abs()
		/// </summary>
		/// <param name="r"></param>
		/// <returns></returns>
		public static Real Abs(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_PInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_abs(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// non static version of Abs(Real r)
		/// </summary>
		/// <returns></returns>
		public Real Abs()
		{
			return Abs(this);
		}

		/// <summary>
		/// Rounds a Real towards + Inf
		/// If r is NaN or Inf, the result will be NaN or Inf.
		/// </summary>
		/// <param name="r">Operand</param>
		/// <returns>Smallest integer greater than or equal to r</returns>
		public static Real Ceiling(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			// Ceiling, floor, trunc and round take no rounding-mode argument; the direction is
			// fixed by the function itself.
			mpfr_ceil(ref res._pointer, ref r._pointer);
			return res;
		}

		/// <summary>
		/// non static version of Ceiling(Real r)
		/// </summary>
		/// <returns></returns>
		public Real Ceiling()
		{
			return Ceiling(this);
		}

		/// <summary>
		/// Rounds a Real towards - Inf
		/// If r is NaN or Inf, the result will be NaN or Inf.
		/// </summary>
		/// <param name="r">Operand</param>
		/// <returns>Greatest integer smaller than or equal to r</returns>
		public static Real Floor(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_floor(ref res._pointer, ref r._pointer);
			return res;
		}

		/// <summary>
		/// non static version of Floor(Real r)
		/// </summary>
		/// <returns></returns>
		public Real Floor()
		{
			return Floor(this);
		}

		/// <summary>
		/// Removes the fractional part of the operand.
		/// If r is NaN or Inf, the result will be NaN or Inf.
		/// </summary>
		/// <param name="r">Operand</param>
		/// <returns>Operand truncated to nearest integer towards 0</returns>
		public static Real Trunc(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_trunc(ref res._pointer, ref r._pointer);
			return res;
		}

		/// <summary>
		/// non static version of Trunc(Real r)
		/// </summary>
		/// <returns></returns>
		public Real Trunc()
		{
			return Trunc(this);
		}

		/// <summary>
		/// Rounds a Real, the method to round potential midpoints is unknown.
		/// If r is NaN or Inf, the result will be NaN or Inf.
		/// </summary>
		/// <param name="r">Operand</param>
		/// <returns>Operand truncated to nearest integer</returns>
		public static Real Round(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_round(ref res._pointer, ref r._pointer);
			return res;
		}

		/// <summary>
		/// non static version of Round(Real r)
		/// </summary>
		/// <returns></returns>
		public Real Round()
		{
			return Round(this);
		}

		/// <summary>
		/// Rounds a Real, the method to round potential midpoints is unknown.
		/// If r is NaN or Inf, the result will be NaN or Inf.
		/// </summary>
		/// <param name="r">Real to round</param>
		/// <param name="Precision">Precision for the rounded value</param>
		/// <returns>Rounded value</returns>
		public static Real RoundPrecision(Real r, uint Precision)
		{
			// Starts from a copy so that mpfr_prec_round has the value to round. It changes the
			// copy's precision in place, and the original is left untouched.
			Real res = new Real(r);
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			// The precision is in bits. For example, rounding to 2 bits turns 7 (binary 111) into
			// 8 under round to nearest.
			mpfr_prec_round(ref res._pointer, Precision, _roundmode);
			return res;
		}

		/// <summary>
		/// non static version of RoundPrecision(Real r, uint Precision)
		/// </summary>
		/// <param name="Precision">Precision to round to</param>
		/// <returns>Rounded value</returns>
		public Real RoundPrecision(uint Precision)
		{
			return RoundPrecision(this, Precision);
		}


		/// <summary>
		/// Calculates base e exponential function of op (e^op)
		/// </summary>
		/// <param name="r">Value to calculate exponential function for</param>
		/// <returns>Result of base e exponential function for original value</returns>
		public static Real Exp(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				mpfr_set_ui(ref res._pointer, 0, _roundmode);
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_exp(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates base 2 exponential function of op (2^op)
		/// </summary>
		/// <param name="r">Value to calculate exponential function for</param>
		/// <returns>Result of base 2 exponential function for original value</returns>
		public static Real Exp2(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				mpfr_set_ui(ref res._pointer, 0, _roundmode);
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_exp2(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates base 10 exponential function of op (10^op)
		/// </summary>
		/// <param name="r">Value to calculate exponential function for</param>
		/// <returns>Result of base 10 exponential function for original value</returns>
		public static Real Exp10(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				mpfr_set_ui(ref res._pointer, 0, _roundmode);
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_exp10(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}


		/// <summary>
		/// Calculates the natural logarithm of op (ln(op))
		/// </summary>
		/// <param name="r">Value to calculate the natural log for</param>
		/// <returns>Result of natural logarithm of original value</returns>
		public static Real Log(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_log(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates the base 2 logarithm of op
		/// </summary>
		/// <param name="r">Value to calculate the base 2 log for</param>
		/// <returns>Result of base 2 logarithm of original value</returns>
		public static Real Log2(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_log2(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates the base 10 logarithm of op
		/// </summary>
		/// <param name="r">Value to calculate the base 10 log for</param>
		/// <returns>Result of base 10 logarithm of original value</returns>
		public static Real Log10(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_log10(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		/// <summary>
		/// Calculates the logarithm of a value r1 to the base newbase
		/// (unoptimized, wraps implementation of Log(Real r)
		/// </summary>
		/// <param name="r1">Value to calculate log</param>
		/// <param name="newbase">Base of logarithm</param>
		/// <returns>Result of LogN</returns>
		public static Real LogN(Real r1, Real newbase)
		{
			// Change of base via natural logarithms. For example, LogN(8, 2) = ln 8 / ln 2 = 3.
			return Log(r1) / Log(newbase);
		}

		public static Real Atanh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_atanh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Acosh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_acosh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Asinh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_asinh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Cosh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_cosh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Sinh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_sinh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}


		public static Real Tanh(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_tanh(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Acos(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_acos(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Asin(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_asin(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Atan(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_atan(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Sin(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_sin(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Cos(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_cos(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Tan(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_tan(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Hypot(Real r1, Real r2)
		{
			Real r = new Real();
			// Same NaN, -Inf, +Inf check order as the binary arithmetic operators.
			if (r1.m_NaN || r2.m_NaN)
			{
				r.m_NaN = true;
				return r;
			}
			if (r1.m_NInf || r2.m_NInf)
			{
				r.m_NInf = true;
				return r;
			}
			if (r1.m_PInf || r2.m_PInf)
			{
				r.m_PInf = true;
				return r;
			}
			mpfr_hypot(ref r._pointer, ref r1._pointer, ref r2._pointer, _roundmode);
			return r;
		}

		public static Real Erf(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_erf(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Cbrt(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_cbrt(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Gamma(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_gamma(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}

		public static Real Zeta(Real r)
		{
			Real res = new Real();
			if (r.m_NaN)
			{
				res.m_NaN = true;
				return res;
			}
			if (r.m_NInf)
			{
				res.m_NInf = true;
				return res;
			}
			if (r.m_PInf)
			{
				res.m_PInf = true;
				return res;
			}
			mpfr_zeta(ref res._pointer, ref r._pointer, _roundmode);
			return res;
		}
		/// <summary>
		/// calculates the factorial
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public static Real Fac(uint i)
		{
			// The result is rounded to DefaultPrecision, so large factorials are not exact.
			Real r1 = new Real();
			mpfr_fac_ui(ref r1._pointer, i, _roundmode);
			return r1;
		}

		/// <summary>
		/// calculates the factorial
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public static Real Fac(int i)
		{
			// Negative input yields NaN instead of calling the unsigned native routine.
			if (i >= 0)
			{
				return Fac((uint)i);
			}
			return new Real() { m_NaN = true};
		}

		#endregion Arithmetic and Special Operators

		#region Comparison Operators
		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 less than op2</returns>
		public static bool operator <(Real op1, Real op2)
		{
			// Infinities order by their flags (CompareTo); NaN compares false.
			return !op1.m_NaN && !op2.m_NaN && op1.CompareTo(op2) < 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 greater than op2</returns>
		public static bool operator >(Real op1, Real op2)
		{
			return !op1.m_NaN && !op2.m_NaN && op1.CompareTo(op2) > 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 greater than or equal op2</returns>
		public static bool operator >=(Real op1, Real op2)
		{
			return !op1.m_NaN && !op2.m_NaN && op1.CompareTo(op2) >= 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 less than or equal op2</returns>
		public static bool operator <=(Real op1, Real op2)
		{
			return !op1.m_NaN && !op2.m_NaN && op1.CompareTo(op2) <= 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 equals op2</returns>
		public static bool operator ==(Real op1, Real op2)
		{
			// Two null references are equal, and a null reference never equals a non-null one.
			// Only when neither operand is null is the value comparison reached, where NaN equals
			// nothing and an infinity only the one of its sign.
			if (ReferenceEquals(null, op1))
			{
				return ReferenceEquals(null, op2);
			}
			if (ReferenceEquals(null, op2))
			{
				return ReferenceEquals(null, op1);
			}

			return !op1.m_NaN && !op2.m_NaN && op1.CompareTo(op2) == 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 doesn't equal op2</returns>
		public static bool operator !=(Real op1, Real op2)
		{
			// Mirrors operator ==, so a != b always equals !(a == b) for null operands.
			if (ReferenceEquals(null, op1))
			{
				return !ReferenceEquals(null, op2);
			}
			if (ReferenceEquals(null, op2))
			{
				return !ReferenceEquals(null, op1);
			}
			return !(op1 == op2);
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 less than op2</returns>
		public static bool operator <(Real op1, double op2)
		{
			// Compares the native value with the double; a flagged op1 orders by its flags.
			return !op1.m_NaN && op1.CompareTo(op2) < 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 greater than op2</returns>
		public static bool operator >(Real op1, double op2)
		{
			return !op1.m_NaN && op1.CompareTo(op2) > 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 greater than or equal op2</returns>
		public static bool operator >=(Real op1, double op2)
		{
			return !op1.m_NaN && op1.CompareTo(op2) >= 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 less than or equal op2</returns>
		public static bool operator <=(Real op1, double op2)
		{
			return !op1.m_NaN && op1.CompareTo(op2) <= 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 equals op2</returns>
		public static bool operator ==(Real op1, double op2)
		{
			return !op1.m_NaN && op1.CompareTo(op2) == 0;
		}

		/// <summary>
		/// Standard comparison
		/// </summary>
		/// <param name="op1">First operand</param>
		/// <param name="op2">Second operand</param>
		/// <returns>op1 doesn't equal op2</returns>
		public static bool operator !=(Real op1, double op2)
		{
			return !(op1 == op2);
		}
		#endregion Comparison Operators

		#region Explicit Conversion Operators

		/// <summary>
		/// Converts a Real to a double.
		/// </summary>
		/// <param name="r">Real to convert</param>
		/// <returns>Converted value</returns>
		public static explicit operator double(Real r)
		{
			return r.DoubleValue;
		}

		/// <summary>
		/// Converts a Real to an int.
		/// </summary>
		/// <param name="r">Real to convert</param>
		/// <returns>Converted value</returns>
		public static explicit operator int(Real r)
		{
			return r.IntValue;
		}

		#endregion Explicit Conversion Operators

		#region Implicit Conversion Operators

		/// <summary>
		/// Converts from a double
		/// </summary>
		/// <param name="d">Value to convert</param>
		/// <returns>Converted value</returns>
		public static implicit operator Real(double d)
		{
			// Implicit, so double literals mix freely with Real in expressions. NaN and infinities
			// map to the flags.
			return new Real(d);
		}

		/// <summary>
		/// Converts from an int
		/// </summary>
		/// <param name="i">Value to convert</param>
		/// <returns>Converted value</returns>
		public static implicit operator Real(int i)
		{
			return new Real(i);
		}

		/// <summary>
		/// Converts from an uint
		/// </summary>
		/// <param name="i">Value to convert</param>
		/// <returns>Converted value</returns>
		public static implicit operator Real(uint i)
		{
			return new Real(i);
		}
		#endregion Implicit Conversion Operators

		#region IConvertible Members

		public TypeCode GetTypeCode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool ToBoolean(IFormatProvider provider)
		{
			// Zero and every special value convert to false. The flag tests only matter for NaN,
			// since the infinities also fail the zero test.
			if (this.DoubleValue == 0 || this.m_NaN || this.m_PInf || this.m_NInf)
				return false;
			else
				return true;
		}

		public Real ToReal()
		{
			return this;
		}

		public byte ToByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public char ToChar(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public DateTime ToDateTime(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public decimal ToDecimal(IFormatProvider provider)
		{
			return this.ToDecimal();
		}

		public double ToDouble(IFormatProvider provider)
		{
			return this.DoubleValue;
		}

		public short ToInt16(IFormatProvider provider)
		{
			// These integer conversions go through the double approximation, and the C# cast
			// truncates toward zero. For example, 2.9 gives 2.
			return (short)this.DoubleValue;
		}

		public int ToInt32(IFormatProvider provider)
		{
			return (int)this.DoubleValue;
		}

		public long ToInt64(IFormatProvider provider)
		{
			return (long)this.DoubleValue;
		}

		public sbyte ToSByte(IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public float ToSingle(IFormatProvider provider)
		{
			return (float)this.DoubleValue;
		}

		public object ToType(Type conversionType, IFormatProvider provider)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public ushort ToUInt16(IFormatProvider provider)
		{
			return (ushort)this.DoubleValue;
		}

		public uint ToUInt32(IFormatProvider provider)
		{
			return (uint)this.DoubleValue;
		}

		public ulong ToUInt64(IFormatProvider provider)
		{
			return (ulong)this.DoubleValue;
		}

		#endregion

		#region IXmlSerializable Members


		public double DoubleValue
		{
			get
			{
				// The flags take priority, so special values map to the matching double constants
				// without reading the native value.
				if (m_NaN)
					return Double.NaN;
				if (m_PInf)
					return Double.PositiveInfinity;
				if (m_NInf)
					return Double.NegativeInfinity;
				// Rounds the full-precision value to the nearest double.
				return mpfr_get_d(ref _pointer, _roundmode);
			}
		}

		public int IntValue
		{
			// Reads only the native value and rounds to the nearest int. The flags are not
			// consulted.
			get { return mpfr_get_si(ref _pointer, _roundmode); }
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			// Returning null follows the IXmlSerializable convention for types with no schema.
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// The element content is parsed with the invariant culture, matching the format
			// WriteXml produces.
			string val = reader.ReadInnerXml();
			Real r = Real.Parse(val);
			// The value is copied into this instance's existing native storage, so it is rounded
			// to this object's current precision, not to the parsed one; NaN and infinities are
			// carried by the flags.
			mpfr_set(ref _pointer, ref r._pointer, _roundmode);
			m_NaN = r.m_NaN;
			m_PInf = r.m_PInf;
			m_NInf = r.m_NInf;
		}

		public void WriteXml(XmlWriter writer)
		{
			// Written with the invariant ToString at full precision, so ReadXml can parse it back
			// in any culture.
			char[] chars = this.ToString().ToCharArray();
			writer.WriteChars(chars, 0, chars.Length);
		}

		#endregion
	}
}
