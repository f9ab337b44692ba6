using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using InterReg;

namespace Welriria.MathParser
{
    public delegate IConvertible OneParamFunc(IParameter p);

    public delegate IConvertible TwoParamFunc(IParameter p1, IParameter p2);

    /// <summary>
    /// Supplies the value of a variable each time the expression is evaluated.
    /// </summary>
    public delegate IConvertible VariableDelegate(MathParser parser, string name);

    /// <summary>
    /// Parses an expression into a tree of nodes and evaluates it on Real. Precedence from low to
    /// high: comparisons (&lt; &gt; = &lt;&gt; &lt;= &gt;=, giving 1 or 0), + -, * /, unary
    /// minus, ^ (right to left). Names are case-insensitive and [] {} count as brackets. Numbers
    /// take '.' or the decimal separator of CultureInfo; arguments are separated by ';', or by ','
    /// where ',' is not the decimal separator.
    /// </summary>
    public class MathParser
    {
        static Translator m_Translator = new Translator(new Hashtable
        {
            { "ExpEmpty", "The expression is empty." },
            { "MisBrckt", "Misplaced closing bracket in '{0}'." },
            { "BrcktMis", "A closing bracket is missing in '{0}'." },
            { "SntxErr", "Syntax error in '{0}'." },
            { "NtFncNm", "'{0}' is not a function name." },
            { "VarNtExst", "The variable '{0}' does not exist." },
            { "WrngNPrms", "The function '{0}' takes {1} parameter(s)." },
            { "CnstVal", "'{0}' is a constant, its value cannot be set." }
        });

        Dictionary<string, Variable> m_Variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        string m_Expression = "";
        Node m_Root;
        bool m_Dirty = true;
        // the upper-case text being parsed and the read position in it
        string m_Text = "";
        int m_Pos;

        public CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// If true, Parse folds the constant parts of the tree.
        /// </summary>
        public bool OptimizationOn { get; set; }

        public MathParser()
        {
            CultureInfo = CultureInfo.InvariantCulture;
            SetVariable("X", 0, null);
            SetVariable("Y", 0, null);
            CreateConstant("PI", Real.PI);
        }

        public string Expression
        {
            get { return m_Expression; }
            set
            {
                m_Expression = value;
                m_Dirty = true;
            }
        }

        public Real X
        {
            set { SetVariable("X", value, null); }
        }

        /// <summary>
        /// Creates the variable, or gives an existing one a new value and provider. Throws for a
        /// constant.
        /// </summary>
        public void SetVariable(string name, Real value, VariableDelegate provider)
        {
            Variable v;
            if (m_Variables.TryGetValue(name, out v))
            {
                if (v.IsConstant) throw Error("CnstVal", v.Name);
                v.Value = value;
                v.ValueProvider = provider;
                return;
            }
            name = name.ToUpper(CultureInfo.InvariantCulture);
            m_Variables.Add(name, new Variable(this, name, value, provider));
            m_Dirty = true;
        }

        /// <summary>
        /// A constant is built into the tree as its value, so the expression is parsed again after
        /// a constant changes and IsVariableUsed never reports one.
        /// </summary>
        public void CreateConstant(string name, Real value)
        {
            name = name.ToUpper(CultureInfo.InvariantCulture);
            Variable v = new Variable(this, name, value, null);
            v.IsConstant = true;
            m_Variables[name] = v;
            m_Dirty = true;
        }

        public void DeleteVar(string name)
        {
            m_Variables.Remove(name);
            m_Dirty = true;
        }

        /// <summary>
        /// The names of all variables and constants, upper case, sorted by CultureInfo.
        /// </summary>
        public string[] GetVariables()
        {
            string[] names = new string[m_Variables.Count];
            m_Variables.Keys.CopyTo(names, 0);
            Array.Sort(names, StringComparer.Create(CultureInfo, false));
            return names;
        }

        public bool IsVariableUsed(string name)
        {
            Variable v;
            if (!m_Variables.TryGetValue(name, out v)) throw Error("VarNtExst", name);
            if (m_Dirty) Parse();
            return m_Root != null && m_Root.IsUsed(v);
        }

        /// <summary>
        /// A failed parse leaves no tree, so Evaluate parses again and throws the same error.
        /// </summary>
        public void Parse()
        {
            m_Root = null;
            m_Dirty = false;
            string s = m_Expression == null ? "" : m_Expression.ToUpper(CultureInfo.InvariantCulture);
            s = StrUtil.Replace(StrUtil.Replace(s, '[', "("), ']', ")");
            m_Text = StrUtil.Replace(StrUtil.Replace(s, '{', "("), '}', ")");
            m_Pos = 0;
            if (m_Text.Trim().Length == 0) throw Error("ExpEmpty", m_Text);
            int depth = 0;
            for (int i = 0; i < m_Text.Length; i++)
            {
                if (m_Text[i] == '(') depth++;
                if (m_Text[i] == ')' && --depth < 0) throw Error("MisBrckt", m_Text.Substring(0, i + 1));
            }
            if (depth > 0) throw Error("BrcktMis", m_Text);

            Node root = Comparison();
            if (Peek() != '\0') throw SyntaxError();
            m_Root = root;
            if (OptimizationOn) Optimize();
        }

        public void Optimize()
        {
            if (m_Root != null) m_Root = OptimizeNode(m_Root);
        }

        /// <summary>
        /// Returns the value as a Real.
        /// </summary>
        public IConvertible Evaluate()
        {
            if (m_Dirty || m_Root == null) Parse();
            return m_Root.GetValue();
        }

        /// <summary>
        /// Optimises the children; a function of constants only becomes the constant it gives.
        /// </summary>
        internal static Node OptimizeNode(Node n)
        {
            n.Optimize();
            NParamNode f = n as NParamNode;
            if (f == null) return n;
            foreach (Node p in f.nodes)
                if (!(p is BasicNode)) return n;
            return new BasicNode(n.GetValue());
        }

        Node Comparison()
        {
            Node n = Sum();
            string op;
            while ((op = Take("<=", ">=", "<>", "<", ">", "=")) != null) n = Operator(op, n, Sum());
            return n;
        }

        Node Sum()
        {
            Node n = Product();
            string op;
            while ((op = Take("+", "-")) != null) n = Operator(op, n, Product());
            return n;
        }

        Node Product()
        {
            Node n = Unary();
            string op;
            while ((op = Take("*", "/")) != null) n = Operator(op, n, Unary());
            return n;
        }

        Node Unary()
        {
            if (Take("-") != null) return Operator("NEG", Unary());
            if (Take("+") != null) return Unary();
            Node n = Primary();
            // the exponent may carry its own sign: 2^-1
            if (Take("^") != null) n = Operator("^", n, Unary());
            return n;
        }

        Node Primary()
        {
            char c = Peek();
            int start = m_Pos;
            if (Take("(") != null)
            {
                Node n = Comparison();
                if (Take(")") == null) throw SyntaxError();
                return n;
            }
            if (char.IsDigit(c) || c == '.' || c == DecimalSeparator) return Number();
            if (!char.IsLetter(c)) throw SyntaxError();
            while (m_Pos < m_Text.Length && (char.IsLetterOrDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '_')) m_Pos++;
            string name = m_Text.Substring(start, m_Pos - start);
            if (Take("(") != null) return Function(name);
            Variable v;
            if (!m_Variables.TryGetValue(name, out v)) throw Error("VarNtExst", name);
            if (v.IsConstant) return new BasicNode(v.Value);
            return new VarNode(v);
        }

        Node Number()
        {
            int start = m_Pos;
            while (m_Pos < m_Text.Length && (char.IsDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '.' || m_Text[m_Pos] == DecimalSeparator)) m_Pos++;
            // an exponent: E, an optional sign, digits
            int e = m_Pos + 1;
            if (e < m_Text.Length && (m_Text[e] == '+' || m_Text[e] == '-')) e++;
            if (m_Pos < m_Text.Length && m_Text[m_Pos] == 'E' && e < m_Text.Length && char.IsDigit(m_Text[e]))
            {
                m_Pos = e;
                while (m_Pos < m_Text.Length && char.IsDigit(m_Text[m_Pos])) m_Pos++;
            }
            Real r;
            if (!Real.TryParse(m_Text.Substring(start, m_Pos - start), out r, CultureInfo))
            {
                m_Pos = start;
                throw SyntaxError();
            }
            return new BasicNode(r);
        }

        Node Function(string name)
        {
            IFunction f;
            if (!StandardLib.Functions.TryGetValue(name, out f)) throw Error("NtFncNm", name);
            List<Node> args = new List<Node>();
            if (Take(")") == null)
            {
                do args.Add(Comparison());
                while (Take(";", DecimalSeparator == ',' ? ";" : ",") != null);
                if (Take(")") == null) throw SyntaxError();
            }
            if (args.Count != f.GetNumberOfParams())
                throw new ParserException(m_Translator.getMessage("WrngNPrms", name, f.GetNumberOfParams().ToString()), name, m_Expression);
            return new NParamNode(args.ToArray(), f);
        }

        static Node Operator(string op, params Node[] operands)
        {
            return new NParamNode(operands, StandardLib.Operators[op]);
        }

        char DecimalSeparator
        {
            get { return CultureInfo.NumberFormat.NumberDecimalSeparator[0]; }
        }

        /// <summary>
        /// Skips blanks; the next character, or '\0' at the end.
        /// </summary>
        char Peek()
        {
            while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos])) m_Pos++;
            return m_Pos < m_Text.Length ? m_Text[m_Pos] : '\0';
        }

        /// <summary>
        /// Reads the first of ops that stands at the read position and returns it, else null.
        /// </summary>
        string Take(params string[] ops)
        {
            Peek();
            foreach (string op in ops)
            {
                if (string.CompareOrdinal(m_Text, m_Pos, op, 0, op.Length) != 0) continue;
                m_Pos += op.Length;
                return op;
            }
            return null;
        }

        ParserException SyntaxError()
        {
            return Error("SntxErr", m_Pos < m_Text.Length ? m_Text.Substring(m_Pos) : m_Text);
        }

        ParserException Error(string key, string part)
        {
            return new ParserException(m_Translator.getMessage(key, part), part, m_Expression);
        }
    }
}
