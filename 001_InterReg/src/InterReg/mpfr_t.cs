using System;
using System.Runtime.InteropServices;

namespace InterReg
{
	/// <summary>
	/// The native __mpfr_struct of MPFR on LP64 Linux: 32 bytes, precision (8 bytes) at 0,
	/// sign (4) at 8, exponent (8) at 16 and the limb pointer at 24. _mpfr_exp holds the low
	/// 32 bits of the exponent (little-endian), which is what Real.Exponent reads.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	internal struct mpfr_t
	{
		[FieldOffset(0)] public long _mpfr_prec;
		[FieldOffset(8)] public int _mpfr_sign;
		[FieldOffset(16)] public int _mpfr_exp;
		[FieldOffset(24)] public IntPtr ptr;
	}

	/// <summary>MPFR rounding modes, in MPFR's order.</summary>
	internal enum mpfr_rnd_t
	{
		GMP_RNDN = 0,
		GMP_RNDZ = 1,
		GMP_RNDU = 2,
		GMP_RNDD = 3
	}
}
