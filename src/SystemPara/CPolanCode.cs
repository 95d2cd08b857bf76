using System;
using System.Collections.Generic;

namespace ExpCheck
{
    /// <summary>
    /// 逆波兰表达式: codeExp checks an expression of the action code and leaves its reverse-Polish
    /// form in codeStack. Operands are unsigned integers (an optional leading "+" is dropped),
    /// true/false, '...' strings and Page(a).Control(b).Property(c) or ...Function(c)[()] references,
    /// a, b and c each a number or a "name". Operators, lowest first: ||, &&, = != (== is =),
    /// > &lt; >= &lt;=, + -, * /. Example: "(Page(1).Control(2).Property(3)=1)" gives
    /// "Page(1).Control(2).Property(3) 1 =".
    /// </summary>
    public class CPolanCode
    {
        public CCodeStack codeStack = new CCodeStack();
        private string text;
        private int pos;

        private static readonly string[] operators = { "!=", ">=", "<=", "&&", "||", "==", "=", ">", "<", "+", "-", "*", "/" };

        private static int priority(string op)
        {
            switch (op)
            {
                case "||": return 1;
                case "&&": return 2;
                case "=": case "!=": return 3;
                case ">": case "<": case ">=": case "<=": return 4;
                case "+": case "-": return 5;
                default: return 6;
            }
        }

        /// <summary>
        /// True when exp is a whole expression. The output is reset first and stays empty on false.
        /// </summary>
        public bool codeExp(string exp)
        {
            codeStack = new CCodeStack();
            text = (exp ?? "").Trim().TrimEnd(';', ' ');
            pos = 0;
            Stack<string> ops = new Stack<string>();
            bool operand = true;//下一个应为操作数
            while (skipSpace())
            {
                char ch = text[pos];
                if (ch == '(')
                {
                    if (!operand) return fail();
                    ops.Push("(");
                    pos++;
                }
                else if (ch == ')')
                {
                    if (operand) return fail();
                    while (ops.Count > 0 && ops.Peek() != "(") codeStack.output.Add(ops.Pop());
                    if (ops.Count == 0) return fail();
                    ops.Pop();
                    pos++;
                }
                else if (operand)
                {
                    // A "+" in front of a number is its sign and is dropped.
                    if (ch == '+' && pos + 1 < text.Length && char.IsDigit(text[pos + 1])) pos++;
                    string value = readOperand();
                    if (value == null) return fail();
                    codeStack.output.Add(value);
                    operand = false;
                }
                else
                {
                    string op = readOperator();
                    if (op == null) return fail();
                    while (ops.Count > 0 && ops.Peek() != "(" && priority(ops.Peek()) >= priority(op)) codeStack.output.Add(ops.Pop());
                    ops.Push(op);
                    operand = true;
                }
            }
            if (operand) return fail();
            while (ops.Count > 0)
            {
                if (ops.Peek() == "(") return fail();
                codeStack.output.Add(ops.Pop());
            }
            return true;
        }

        private bool fail()
        {
            codeStack = new CCodeStack();
            return false;
        }

        private bool skipSpace()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
            return pos < text.Length;
        }

        private bool take(string s)
        {
            skipSpace();
            if (string.CompareOrdinal(text, pos, s, 0, s.Length) != 0) return false;
            pos += s.Length;
            return true;
        }

        private string readOperator()
        {
            foreach (string op in operators)
            {
                if (take(op)) return op == "==" ? "=" : op;
            }
            return null;
        }

        private string readOperand()
        {
            int start = pos;
            if (char.IsDigit(text[pos]))
            {
                while (pos < text.Length && char.IsDigit(text[pos])) pos++;
                return text.Substring(start, pos - start);
            }
            if (text[pos] == '\'')
            {
                int end = text.IndexOf('\'', pos + 1);
                if (end < 0) return null;
                pos = end + 1;
                return text.Substring(start, pos - start);
            }
            if (take("true")) return "true";
            if (take("false")) return "false";
            if (!take("Page")) return null;
            string page = readArgument();
            if (page == null || !take(".") || !take("Control")) return null;
            string control = readArgument();
            if (control == null || !take(".")) return null;
            string kind = take("Property") ? "Property" : take("Function") ? "Function" : null;
            string id = kind == null ? null : readArgument();
            if (id == null) return null;
            if (kind == "Function" && skipSpace() && text[pos] == '(')
            {
                // Only an empty argument list may follow a function.
                if (!take("(") || !take(")")) return null;
            }
            return "Page(" + page + ").Control(" + control + ")." + kind + "(" + id + ")";
        }

        /// <summary>
        /// "(12)" or "(\"名称\")": the number, or the name with its quotes; null otherwise.
        /// </summary>
        private string readArgument()
        {
            if (!take("(") || !skipSpace()) return null;
            int start = pos;
            if (text[pos] == '"')
            {
                int end = text.IndexOf('"', pos + 1);
                if (end < 0) return null;
                pos = end + 1;
            }
            else
            {
                while (pos < text.Length && char.IsDigit(text[pos])) pos++;
                if (pos == start) return null;
            }
            string value = text.Substring(start, pos - start);
            return take(")") ? value : null;
        }
    }

    /// <summary>
    /// The output of CPolanCode: operands and operators in reverse-Polish order.
    /// </summary>
    public class CCodeStack
    {
        public List<string> output = new List<string>();

        /// <summary>
        /// The tokens joined by one space; "" when the last codeExp failed.
        /// </summary>
        public string GetOutputResult()
        {
            return string.Join(" ", output);
        }
    }
}
