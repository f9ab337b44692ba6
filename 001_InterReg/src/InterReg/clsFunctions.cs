/*
 * Turns a coefficient array into function values and a readable formula, either for a built-in
 * polynomial family or for a user-typed expression. SetFunction picks the evaluator stored in FX
 * and fixes the degree for the built-in cases. For user expressions, the UserDefinedTherm setter
 * parses the text and collects the coefficient variables. That list sets Degree and maps
 * Coefficients[1..] onto those variables, in order, during evaluation and formula printing.
 * Coefficients[0] is never read by any evaluator or formula builder.
 */
using System;
using System.Collections.Generic;
using Welriria.MathParser;


namespace InterReg
{
	public class clsFunctions
	{
		public enum FunctionTypes
		{
			Predefined = 0,
			Userdefined = 1
		}
		
		public enum PreDefinedFunctions
		{
			none =0,
			MeanAverage = 1,
			Trend = 2,
			Polynom = 3
		}
		
		public delegate Real MathFunction(Real X, Real[] Coefficients);
		public FunctionTypes FunctionType;
		public MathFunction FX;
		public PreDefinedFunctions PredefinedFunction = PreDefinedFunctions.Polynom;
		
		
		private int pDegree;
		private int pNumberOfPoints;
		
		/// <summary>
		/// The setter is ignored unless the function is the predefined Polynom; other types set
		/// pDegree themselves.
		/// </summary>
		public int Degree
		{
			get
			{
				return pDegree;
			}
			set
			{
				if (FunctionType != FunctionTypes.Predefined ||
				    PredefinedFunction != PreDefinedFunctions.Polynom)
					return;
				
				pDegree = value;
			}
		}
		
		/// <summary>
		/// Recreates the parser constant NP so user expressions can refer to the current number of
		/// data points; the constructor creates NP first.
		/// </summary>
		public int NumberOfPoints
		{
			get
			{
				return pNumberOfPoints;
			}
			set
			{
				pNumberOfPoints = value;
				Parser.DeleteVar("NP");
				Parser.CreateConstant("NP",pNumberOfPoints);
			}
		}
		
		private MathParser Parser;
		private List<string> ParserVariables;
		private string pUserDefinedTherm = "";
		
		public string UserDefinedTherm
		{
			get
			{
				return pUserDefinedTherm;
			}
			// A parse error is only shown in a message box, and the variable scan still runs
			// afterwards. Every used variable except X becomes a coefficient, in the order
			// GetVariables returns them, and the count becomes the degree.
			set
			{
				pUserDefinedTherm = value;
				Parser.Expression = pUserDefinedTherm;
				
				try
				{
					Parser.Parse();
				}
				catch(Exception ex)
				{
					modGlobal.ErrMsgBox(ex.Message);
				}
				
				ParserVariables.Clear();
				string[] S = Parser.GetVariables();
				foreach(string I in S)
				{
					if(I.ToUpper() != "X" && Parser.IsVariableUsed(I))
						ParserVariables.Add(I);
				}
				
				pDegree = ParserVariables.Count;
				Parser.Optimize();
			}
		}
		
		public void SetFunction(FunctionTypes FunctionType)
		{
			SetFunction(FunctionType,PreDefinedFunctions.none);
		}
		
		/// <summary>
		/// Degree counts coefficients here, not the polynomial power: MeanAverage (1) gives a
		/// constant c1, and Trend (2) gives c1 + c2*X. Polynom keeps whatever Degree was set, and
		/// an unknown predefined type evaluates to 0.
		/// </summary>
		public void SetFunction(FunctionTypes FunctionType, PreDefinedFunctions PredefinedFunction)
		{
			this.FunctionType = FunctionType;
			this.PredefinedFunction = PredefinedFunction;
			if(FunctionType == FunctionTypes.Predefined)
				switch (PredefinedFunction)
				{
					case PreDefinedFunctions.MeanAverage:
						FX = FXPolynom;
						this.pDegree = 1; break;
					case PreDefinedFunctions.Trend:
						FX = FXPolynom;
						this.pDegree = 2; break;
					case PreDefinedFunctions.Polynom:
						FX = FXPolynom;break;
					default:
						FX = FXNull;break;
				}
			else
				FX = FXUserDefined;
		}
		
		
		/// <summary>
		/// Every letter A–Z is predefined as 0, and NP as a constant, so any single-letter name in
		/// a user expression resolves. Numbers are read using the current UI culture.
		/// </summary>
		public clsFunctions()
		{
			Parser = new MathParser();
			Parser.CultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
			Parser.OptimizationOn = true;
			for(char I = 'A'; I <= 'Z'; I++)
				Parser.SetVariable(I.ToString(), 0);
			Parser.CreateConstant("NP",0);
			ParserVariables = new List<string>();
		}
		
		/// <summary>
		/// Coefficient i+1 feeds the i-th collected variable. Any evaluation failure, including a
		/// coefficient array that is too short, yields 0 instead of an exception.
		/// </summary>
		public Real FXUserDefined(Real X, Real[] Coefficients)
		{
			Parser.X = X;
			try
			{
				for(int I = 0; I < ParserVariables.Count; I++)
					Parser.SetVariable(ParserVariables[I],Coefficients[I+1]);
				return Parser.Evaluate();
			}
			catch(Exception)
			{
				return 0;
			}
		}
		
		private bool IsVariableChar(char c)
		{
			return c >= 'A' && c <= 'Z';
		}

		/// <summary>
		/// Substitutes numeric values for standalone single letters. A letter next to another
		/// letter, as in a function name, is skipped. Example: "A * X + B" with coefficients [_, 2,
		/// -3] becomes "2 * X + -3", which the sign clean-up turns into "f(x) = 2 * X - 3".
		/// </summary>
		public string FXUserDefinedTherm(Real[] Coefficients)
		{
			string s = pUserDefinedTherm;
			if (s.Length == 0)
				return "";
			s = s.ToUpper();

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			char c;

			System.Collections.Generic.Dictionary<string, Real> replace =
				new System.Collections.Generic.Dictionary<string, Real>();
			for(int i = 0; i < ParserVariables.Count; i++)
				replace.Add(ParserVariables[i].ToUpper(), Coefficients[i + 1]);

			int start = 0;
			for(int i = 0; i < s.Length; i++)
			{
				// Scanning uses the upper-cased copy, but text is copied from the original term at
				// the same positions.
				if (i > 0 && IsVariableChar(s[i - 1]))
					continue;
				if (i < s.Length - 1 && IsVariableChar(s[i + 1]))
					continue;

				c = s[i];
				
				if(replace.ContainsKey(c.ToString()))
				{
					sb.Append(pUserDefinedTherm.Substring(start, i - start));
					sb.Append(MPHelpers.RealToString(replace[c.ToString()]));
					start = i + 1;
				}
			}
			// A start of 0 means nothing was substituted, so the whole term is copied unchanged.
			if (start == 0) 
				sb.Append(pUserDefinedTherm);
			else if (start < s.Length)
				sb.Append(pUserDefinedTherm.Substring(start, s.Length - start));

			string s2 = sb.ToString();
			s2 = s2.Replace("+ -", " - ");
			s2 = s2.Replace("- -", " + ");
			s2 = s2.Replace("  ", " ");
			replace.Clear();
			
			return "f(x) = " + s2.Trim();
		}
		
		/// <summary>
		/// A coefficient array whose length is not Degree+1 gives 0. Example with Degree 3 and [_,
		/// 1, 2, 3] at X=2: 1 + 2*2 + 3*4 = 17.
		/// </summary>
		public Real FXPolynom(Real X, Real[] Coefficients)
		{
			if(Coefficients == null || Coefficients.Length != pDegree + 1)
				return 0;
			Real Ret = 0;
			for(int I = Coefficients.Length - 1; I >= 1; I--)
				Ret += Coefficients[I] * Real.Pow(X,I-1);
			return Ret;
		}
		
		/// <summary>
		/// Writes terms from the highest power down and skips zero coefficients. Signs become
		/// separators, so [_, 1, -2, 3] gives "f(X) = 3 * X^2 - 2 * X + 1". When every coefficient
		/// is zero, the result is just "f(X) = ".
		/// </summary>
		public string FXPolynomTherm(Real[] Coefficients)
		{
			if(Coefficients == null || Coefficients.Length != pDegree + 1)
				return "";
			string Ret = "";
			for(int I = Coefficients.Length - 1; I >= 1; I--)
				if(Coefficients[I] != 0)
				{
					if(Coefficients[I] < 0)
					{
						if(Ret == "") Ret = "-";
						else Ret += " - ";
					}
					else if (Ret != "")
						Ret += " + ";
					
					if(I == 1)
						Ret += MPHelpers.RealToString(Real.Abs(Coefficients[I]));
					else if(I == 2)
						Ret += MPHelpers.RealToString(Real.Abs(Coefficients[I])) + " * X";
					else
						Ret += MPHelpers.RealToString(Real.Abs(Coefficients[I])) + " * X^" + (I-1).ToString();
				}
			return "f(X) = " + Ret.Trim();
		}
		
		public Real FXNull(Real X, Real[] Coefficients)
		{
			return 0;
		}

		public string FXNullTherm(Real[] Coefficients)
		{
			return "";
		}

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
			return FXUserDefinedTherm(Coefficients);
		}
	}
}
