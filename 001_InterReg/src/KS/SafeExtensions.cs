using System;
using KS.Common;

/// <summary>
/// The Safe* and Is* extensions of the KS library. They are declared in the global namespace,
/// so they are reachable from every file, also from those that import no KS namespace
/// (frmInterpolOptions).
/// </summary>
public static class KSSafeExtensions
{
    /// <summary>The value as double (a boxed number or a text), 0 if it does not convert.</summary>
    public static double SafeDouble(this object v)
    {
        return Strings.GetSafeDouble(v, 0);
    }

    /// <summary>The value as int, 0 if it does not convert.</summary>
    public static int SafeInt(this object v)
    {
        return Strings.GetSafeInteger(v, 0);
    }

    /// <summary>"" for null and DBNull, otherwise the value's text.</summary>
    public static string SafeString(this object v)
    {
        return Strings.GetSafeString(v);
    }

    public static bool IsNumeric(this string s)
    {
        return Strings.IsNumeric(s);
    }

    public static bool IsDate(this string s)
    {
        return Strings.IsDate(s);
    }
}
