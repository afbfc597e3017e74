/*
 * Parses an arithmetic formula into a tree of Func nodes and evaluates it for given variable
 * values. Prepare first brackets each product so that '*' binds tighter than '+' and '-', and
 * appends the ')' that ends the top-level parse. Func(string) then runs Next, which reads operands
 * through NextParameter and chains operators left to right, recursing for brackets and function
 * calls while one 1-based index moves through the string. Complete stores variable values in
 * leaves by name through Change and folds the tree in _Complete; Debag prints the tree back with
 * every operator bracketed.
 */
using System;
using PABCSystem;

namespace FF
{
    public struct Parameter
    {
        public string name;
        public double data;
        public void initialize_properties()
        {
            if (String.IsNullOrEmpty(name)) name="";
        }
        public void Preinitialize()
        {
        }
        public Parameter(string n, double d)
        {
            initialize_properties();
            name = n;
            data = d;
        }
        public Parameter()
        {
            initialize_properties();

        }
    }
    /// <summary>
    /// A tree node: Parameter1 and Parameter2 are operands, FuncT the operation and Data the leaf
    /// value; any node whose Data.name is not empty counts as a leaf.
    /// </summary>
    public class Func : FuncI
    {
        public Func Parameter1 = null;
        public Func Parameter2 = null;
        public Motion FuncT;
        public Parameter Data;
        /// <summary>
        /// The Data field starts as default(Parameter) with a null name, since a struct field does
        /// not run Parameter's parameterless constructor; this call sets the name to "", which
        /// marks new nodes as operators.
        /// </summary>
        public void initialize_properties() => Data.initialize_properties();
        public Func()
        {
            initialize_properties();
        }
        /// <summary>
        /// Builds the tree of Prepare(s), as NextParameter does for a bracket.
        /// </summary>
        public Func(string s)
        {
            // Example: "a+b*c" becomes "a+(b*c))" and parses to plus(a, umn(b, c)), which Debag
            // prints as "(a+(b*c))".
            int i = 1;
            Func f1 = (Func)Next(Prepare(s), ref i, false);
            Parameter1 = f1.Parameter1;
            Parameter2 = f1.Parameter2;
            FuncT = f1.FuncT;
            Data = f1.Data;
        }

        /// <summary>
        /// Reads one operand starting at the 1-based index i, leaving i on the character after it.
        /// </summary>
        public Func NextParameter(string s, ref int i)
        {
            Func f = new Func();
            if (s[i - 1] == '(')
            {
                i++;
                Func f1 = (Func)Next(s, ref i, false);
                f.Parameter1 = f1.Parameter1;
                f.Parameter2 = f1.Parameter2;
                f.FuncT = f1.FuncT;
                f.Data = f1.Data;
            }
            else
            {
                bool pr = true;
                // Names count only before '(', so a bare "sin" or "pi" is read as a variable.
                for (Motion j = Motion.pow; j <= Motion._abs; j++)
                    if (FF.FindIn(s, FF.MTS(j), i, true))
                    {
                        pr = false;
                        // Skips the name and its '('; pow and pi, ordered before trunc, read two
                        // comma-separated arguments in Next's param2 mode.
                        i += FF.MTS(j).Length + 1;
                        Func f1 = (Func)Next(s, ref i, j < Motion.trunc);
                        // A one-argument function keeps its argument as Parameter1; for pow and pi
                        // the node Next built already holds both arguments, and only FuncT is
                        // replaced.
                        if (j >= Motion.trunc && j <= Motion._abs) f.Parameter1 = f1;
                        else f = f1;
                        f.FuncT = j;
                        break;
                    }
                if (pr)
                {
                    string str = "";
                    // The token ends at ')', ',' or an operator; the end of the string is not
                    // checked, so the input needs a terminator such as Prepare's final ')'.
                    while (s[i - 1] != ')' && s[i - 1] != ',' && s[i - 1] != '+' && s[i - 1] != '-' &&
                        s[i - 1] != '*' && s[i - 1] != '/')
                    {
                        str += (Char.ToString(s[i - 1]));
                        i++;
                    }
                    bool ps = false;
                    for (int j = 0; j < str.Length; j++)
                        if (((str[j] < '0') || (str[j] > '9')) && str[j] != '.') { ps = true; break; }
                    if (ps) f.Data.name = str;
                    else
                    {
                        f.Data.name = "const";
                        // An empty token comes from a leading sign, so "-x" parses as 0 - x.
                        if (str == "") f.Data.data = 0;
                        else
                            f.Data.data = PABCSystem.PABCSystem.StrToFloat(str);
                    }

                }
            }
            return f;
        }
        /// <summary>
        /// Without param2, reads operands joined by + - * / and folds them left to right, so
        /// "a-b-c" gives (a-b)-c and precedence comes only from brackets. With param2, reads the
        /// two arguments of pow or pi: operators before the comma fold into Parameter1, those after
        /// into Parameter2. Either way i ends past the closing ')'.
        /// </summary>
        public FuncI Next(string s, ref int i, bool param2)
        {
            Func f = new Func();
            if (param2)
            {
                f.Parameter1 = NextParameter(s, ref i);
                bool str = false;
                Func f1 = null;
                Motion k = Motion.plus;
                while (true)
                {
                    // The comma starts the second argument; from here on operators go to k and
                    // operands to f1.
                    if (s[i - 1] == ',')
                    {
                        str = true;
                        i++;
                        f.Parameter2 = NextParameter(s, ref i);
                        if (s[i - 1] == ')') break;
                    }
                    else
                    {
                        for (Motion j = Motion.plus; j <= Motion.del; j++)
                            if (FF.FindIn(s, FF.MTS(j), i, false))
                            {
                                if (str) k = j;
                                else f.FuncT = j;
                                i += FF.MTS(j).Length - 1;
                                break;
                            }
                        i++;
                        if (str) f1 = NextParameter(s, ref i);
                        else
                            f.Parameter2 = NextParameter(s, ref i);
                        if ((s[i - 1]) == ')')
                        {
                            Func f3 = new Func();
                            f3.Parameter1 = f.Parameter2;
                            f3.Parameter2 = f1;
                            f3.FuncT = k;
                            f.Parameter2 = f3;
                            break;
                        }
                        if (str)
                        {
                            // Folds the second argument left to right: "a,b+c-d)" gives Parameter2
                            // = (b+c)-d.
                            Func f2 = new Func();
                            f2.Parameter1 = f.Parameter2;
                            f2.Parameter2 = f1;
                            f.Parameter2 = f2;
                            f.Parameter2.FuncT = k;
                        }
                        else
                        {
                            // In the first argument the finished a+b node becomes Parameter1 of a
                            // fresh node, which the next operator and operand fill; NextParameter
                            // later replaces its FuncT.
                            Func ff = new Func();
                            ff.Parameter1 = f;
                            f = ff;
                        }

                    }
                }
            }
            else
            {
                f = NextParameter(s, ref i);
                while (true)
                {
                    // Stops at the end or at this level's ')', which the i++ below consumes.
                    if (i > s.Length || s[i - 1] == ')') break;
                    Func f1 = new Func();
                    for (Motion j = Motion.plus; j <= Motion.del; j++)
                        if (FF.FindIn(s, FF.MTS(j), i, false))
                        {
                            f1.FuncT = j;
                            i += FF.MTS(j).Length;
                            break;
                        }
                    f1.Parameter1 = f;
                    f1.Parameter2 = NextParameter(s, ref i);
                    f = f1;
                }
            }
            i++;
            return f;
        }
        /// <summary>
        /// Scanning back from each '*', inserts '(' after the nearest '+' or '-' at bracket depth
        /// 0, or at the start; scanning forward, inserts ')' before the next such sign, or at the
        /// end. Example: "a+b*c-d" becomes "a+(b*c)-d)", the last ')' closing the top level. '/'
        /// gets no brackets.
        /// </summary>
        public static string Prepare(string s)
        {
            string result = s;

            bool pr = true;
            int i1 = 1;
            while (pr)
            {
                pr = false;
                for (int i = i1; i <= result.Length; i++)
                    if (result[i - 1] == '*')
                    {

                        pr = true;
                        bool okk = true;
                        int kp = 0;
                        for (int i2 = i - 1; i2 >= 0; i2--)
                        {
                            if (i2 == 0) { result = '(' + result; }
                            else if (result[i2 - 1] == ')') kp++;
                            else if (result[i2 - 1] == '(') kp--;
                            else if (result[i2 - 1] == '+' || result[i2 - 1] == '-')
                                if (kp == 0)
                                {
                                    result = result.Insert(i2, "(");
                                    break;
                                }
                            // An unmatched '(' means the product begins its enclosing bracket,
                            // which already groups it, so nothing is inserted.
                            if (kp < 0) { okk = false; break; }
                        }
                        i1 = i + 2;
                        if (okk)
                        {
                            if ((i + 2) > result.Length) result += ')';
                            else
                            {
                                int last = result.Length + 1;
                                for (int i2 = i + 2; i2 <= last; i2++)
                                {
                                    if (i2 > result.Length) result += ')';
                                    else if (result[i2 - 1] == '*') i1 = i2 + 1;
                                    if (result[i2 - 1] == '(') kp++;
                                    else if (result[i2 - 1] == ')') kp--;
                                    else if (result[i2 - 1] == '+' || result[i2 - 1] == '-')
                                        if (kp == 0)
                                        {
                                            result = result.Insert(i2 - 1, ")");
                                            break;

                                        }
                                    if (kp < 0) break;
                                }
                            }

                        }

                        break;
                    }
            }
            result += ')';
            return result;
        }
        /// <summary>
        /// Writes p.data into every leaf named p.name, anywhere in the tree; a variable never
        /// written keeps 0.
        /// </summary>
        public void Change(Parameter p)
        {
            if (Data.name == p.name) Data.data = p.data;
            if (Parameter1 != null) Parameter1.Change(p);
            if (Parameter2 != null) Parameter2.Change(p);
        }
        /// <summary>
        /// Division and pow follow double rules, so 1/0 gives infinity, while trunc and round
        /// convert to int and throw OverflowException outside its range.
        /// </summary>
        public double _Complete()
        {
            double result = 0;
            if (this.Data.name == "")
                switch (FuncT)
                {
                    case Motion.plus: result = Parameter1._Complete() + Parameter2._Complete(); break;
                    case Motion.minus: result = Parameter1._Complete() - Parameter2._Complete(); break;
                    case Motion.umn: result = Parameter1._Complete() * Parameter2._Complete(); break;
                    case Motion.del: result = Parameter1._Complete() / Parameter2._Complete(); break;
                    case Motion.pow: result = PABCSystem.PABCSystem.Power(Parameter1._Complete(), Parameter2._Complete()); break;
                    // pi(x, y) is the angle of (x, y) in radians: pi(0,1) = π/2, pi(-1,0) = π.
                    case Motion.pi: result = FF.ArcTg(Parameter1._Complete(), Parameter2._Complete()); break;
                    case Motion.trunc: result = PABCSystem.PABCSystem.Trunc(Parameter1._Complete()); break;
                    case Motion.round: result = PABCSystem.PABCSystem.Round(Parameter1._Complete()); break;
                    case Motion.sin: result = PABCSystem.PABCSystem.Sin(Parameter1._Complete()); break;
                    case Motion.cos: result = PABCSystem.PABCSystem.Cos(Parameter1._Complete()); break;
                    case Motion.tg: result = PABCSystem.PABCSystem.Tan(Parameter1._Complete()); break;
                    case Motion.sqr: result = PABCSystem.PABCSystem.Sqr(Parameter1._Complete()); break;
                    case Motion._abs: result = PABCSystem.PABCSystem.Abs(Parameter1._Complete()); break;
                }
            else
                result = Data.data;
            return result;
        }
        /// <summary>
        /// Values apply in array order, so a later entry with the same name wins, and they stay in
        /// the tree for later calls.
        /// </summary>
        public double Complete(Parameter[] p)
        {
            for (int i = 0; i <= p.Length - 1; i++)
                Change(p[i]);
            return _Complete();
        }
        /// <summary>
        /// Constants have any ',' turned into '.', so a culture's decimal comma cannot be read as
        /// an argument separator.
        /// </summary>
        public string Debag()
        {
            string result = "";
            if (this.Data.name == "")
            {
                string one = "", two = "";
                if (Parameter1 != null) one = Parameter1.Debag();
                if (Parameter2 != null) two = Parameter2.Debag();
                if (FuncT < Motion.pow)
                    result = ("(" + one + FF.MTS(FuncT) + two + ")");
                else
                {
                    result = (FF.MTS(FuncT) + "(" + one);
                    if (two != "") result += "," + two;
                    result += ")";
                }
            }
            else if (Data.name == "const")
                result = (Data.data.ToString()).Replace(',', '.');
            else result = Data.name;
            return result;
        }
    }
    public interface FuncI
    {
    }
    /// <summary>
    /// Operators from plus to del, then two-argument functions before trunc, then one-argument ones.
    /// </summary>
    public enum Motion { plus, minus, umn, del, pow, pi, trunc, round, sin, cos, tg, sqr, _abs }
    public static class FF
    {
        /// <summary>
        /// Indexed by Motion, so its order must follow the enum: umn is "*", del is "/".
        /// </summary>
        static readonly string[] names = { "+", "-", "*", "/", "pow", "pi", "trunc", "round", "sin", "cos", "tg", "sqr", "abs" };
        public static string MTS(Motion m) => names[(int)m];
        /// <summary>
        /// Whether sub stands in s at the 1-based position i; a function name (f) only where '(' follows it.
        /// </summary>
        public static bool FindIn(string s, string sub, int i, bool f)
        {
            int end = i - 1 + sub.Length;
            return end <= s.Length && string.CompareOrdinal(s, i - 1, sub, 0, sub.Length) == 0 && (!f || (end < s.Length && s[end] == '('));
        }
        /// <summary>
        /// The angle of the point (x, y).
        /// </summary>
        public static double ArcTg(double x, double y) => Math.Atan2(y, x);
    }
}
