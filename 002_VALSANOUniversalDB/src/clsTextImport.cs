using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;

namespace VALSANO.UniversalDB
{
	/// <summary>
	/// Reads a delimited text file (tab, semicolon or comma) whose first two columns are X and Y
	/// into a table of points, one row per X. Lines that cannot be read are reported to the user
	/// in one message; the rest is read.
	/// </summary>
	public class clsTextImport
	{
		public enum Groupings
		{
			None,
			Integer,
			Day,
			Month,
			Year
		}

		/// <summary>X holds dates; else numbers.</summary>
		public bool XIsDate = false;

		/// <summary>Only X from XMin to XMax (double or DateTime, as X) is read; null leaves a side open.</summary>
		public object XMin = null;
		public object XMax = null;

		/// <summary>Culture of the numbers ("en-US", "de-DE"); empty detects each number.</summary>
		public string NumberCulture = "";

		/// <summary>Culture of the dates; empty detects each date.</summary>
		public string DateCulture = "";

		/// <summary>Y values of the same X are summed; with Grouping those of the same integer X, day, month or year.</summary>
		public bool Cumulate = false;
		public Groupings Grouping = Groupings.None;

		private static readonly CultureInfo enUS = new CultureInfo("en-US");
		private static readonly CultureInfo deDE = new CultureInfo("de-DE");

		/// <summary>
		/// The points as a table with the columns X (double or DateTime) and Y (double).
		/// </summary>
		public DataTable ReadFile(string FileName)
		{
			DataTable dt = new DataTable("Points");
			dt.Columns.Add("X", XIsDate ? typeof(DateTime) : typeof(double));
			dt.Columns.Add("Y", typeof(double));
			dt.PrimaryKey = new DataColumn[] { dt.Columns["X"] };

			List<string> errors = new List<string>();
			string[] lines = File.ReadAllLines(FileName);
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				if (line.Trim() == "")
					continue;
				char delimiter = line.IndexOf('\t') >= 0 ? '\t' : line.IndexOf(';') >= 0 ? ';' : ',';
				string[] fields = line.Split(delimiter);
				object x = null;
				double y = 0;
				if (fields.Length < 2 || !ReadX(Unquote(fields[0]), out x) || !ReadNumber(Unquote(fields[1]), out y))
				{
					errors.Add(string.Format("Line {0} cannot be read: {1}", i + 1, line));
					continue;
				}
				if ((XMin != null && ((IComparable)x).CompareTo(XMin) < 0) || (XMax != null && ((IComparable)x).CompareTo(XMax) > 0))
					continue;
				if (Cumulate)
					x = Group(x);

				DataRow row = dt.Rows.Find(x);
				if (row == null)
					dt.Rows.Add(x, y);
				else if (Cumulate)
					row["Y"] = (double)row["Y"] + y;
				else
					errors.Add(string.Format("Line {0} repeats an X value: {1}", i + 1, line));
			}

			if (errors.Count > 0)
			{
				// At most ten lines are named, so that the message still fits on the screen.
				string msg = string.Join(Environment.NewLine, errors.GetRange(0, Math.Min(errors.Count, 10)).ToArray());
				if (errors.Count > 10)
					msg += Environment.NewLine + string.Format("... {0} lines in all", errors.Count);
				modGlobal.ErrMsgBox(msg);
			}
			return dt;
		}

		private static string Unquote(string s)
		{
			return s.Trim().Trim('"').Trim();
		}

		private bool ReadX(string s, out object x)
		{
			x = null;
			if (!XIsDate)
			{
				double d;
				if (!ReadNumber(s, out d))
					return false;
				x = d;
				return true;
			}
			// Automatic: a date with dots is read as German first, others as American first.
			CultureInfo[] cultures = DateCulture != "" ? new CultureInfo[] { new CultureInfo(DateCulture) }
				: s.IndexOf('.') >= 0 ? new CultureInfo[] { deDE, enUS } : new CultureInfo[] { enUS, deDE };
			foreach (CultureInfo ci in cultures)
			{
				DateTime dt;
				if (DateTime.TryParse(s, ci, DateTimeStyles.AllowWhiteSpaces, out dt))
				{
					x = dt;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Without thousands separators a number is valid in at most one of the two cultures
		/// (1.5 or 1,5), so automatic detection tries both.
		/// </summary>
		private bool ReadNumber(string s, out double d)
		{
			CultureInfo[] cultures = NumberCulture != "" ? new CultureInfo[] { new CultureInfo(NumberCulture) } : new CultureInfo[] { enUS, deDE };
			foreach (CultureInfo ci in cultures)
			{
				if (double.TryParse(s, NumberStyles.Float, ci, out d))
					return true;
			}
			d = 0;
			return false;
		}

		private object Group(object x)
		{
			switch (Grouping)
			{
				case Groupings.Integer:
					return Math.Floor((double)x);
				case Groupings.Day:
					return ((DateTime)x).Date;
				case Groupings.Month:
					return new DateTime(((DateTime)x).Year, ((DateTime)x).Month, 1);
				case Groupings.Year:
					return new DateTime(((DateTime)x).Year, 1, 1);
				default:
					return x;
			}
		}
	}
}
