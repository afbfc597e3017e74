/*
 * Runtime support: TypedSet keeps set elements as Hashtable keys and can restrict them to a value
 * range or cut strings to a length, BinaryFile only holds file handles, and the static PABCSystem
 * class sends console reads and writes through CurrentIOSystem, reads text files through a Text's
 * StreamReader and wraps System.Math with its own rounding and conversion rules. Clip and
 * AssignSetFrom filter by whatever bounds and len a set holds. A Text must be opened with Reset
 * before Eof, ReadlnString or ReadBoolean touch its reader.
 */
using System;
using System.IO;
namespace PABCSystem
{
/// <summary>
/// Each element is stored as both key and value of ht, so duplicates collapse; low_bound,
/// upper_bound and len, when set, restrict what Clip keeps.
/// </summary>
public sealed class TypedSet : System.Collections.IEnumerable
{internal System.Collections.Hashtable ht;internal object low_bound;internal object upper_bound;internal int len;
public void Initialize()
{
}
[System.Diagnostics.DebuggerStepThrough] public  TypedSet CloneSet()
{
TypedSet r2 = new TypedSet();
// Hashtable.Clone copies the table, not its elements, and len is not copied, so the clone's Clip
// filters by bounds instead of clipping strings.
r2.ht = this.ht.Clone() as System.Collections.Hashtable;
r2.low_bound = this.low_bound;
r2.upper_bound = this.upper_bound;
return r2;
}
public  bool Contains(object elem)
{
bool result = default(bool);
// Enums are looked up directly; an absent key makes the indexer return null.
if (elem.GetType().IsEnum)
result = !(this.ht[elem] == null);
else
{
elem = PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem);
result = this.ht.ContainsKey(elem);
// A char also matches its one-character string, as Clip(len) stores strings.
if (!result && elem is char)
result = this.ht.ContainsKey(System.Convert.ToString(elem));
}
return result;
}
/// <summary>
/// Rebuilds the set from each element's string cut to len characters, so all elements become
/// strings and ones equal after cutting merge: "abc" and "abd" with len 2 leave one "ab".
/// </summary>
public  void Clip(int len)
{
System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
foreach (object elem in this.ht.Keys)
{
string s = System.Convert.ToString(elem);
if (s.Length > len)
{
string ss = s.Substring(0,len);
ht1[ss] = ss;
}
else
ht1[s] = s;
}
this.ht = ht1;
}
/// <summary>
/// True when no bounds are set or elem is not IComparable; otherwise the bounds are converted to
/// elem's type and compared inclusively, enums by their Int32 value, and comparable types not
/// listed, such as string or double, count as in range.
/// </summary>
public  bool IsInDiapason(object elem)
{
bool result = default(bool);
if (this.low_bound != null && this.upper_bound != null && elem is System.IComparable)
{
{
switch(System.Type.GetTypeCode(elem.GetType()))
{
case System.TypeCode.Char : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToChar(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToChar(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.Int32 : 
{
if (!(elem is int))
elem = System.Convert.ToInt32(elem);
if ((elem as System.IComparable).CompareTo(System.Convert.ToInt32(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToInt32(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.Byte : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToByte(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToByte(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.SByte : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToSByte(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToSByte(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.Int16 : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToInt16(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToInt16(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.UInt16 : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToUInt16(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToUInt16(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.UInt32 : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToUInt32(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToUInt32(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.Int64 : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToInt64(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToInt64(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
case System.TypeCode.UInt64 : 
{
if ((elem as System.IComparable).CompareTo(System.Convert.ToUInt64(this.low_bound)) >= 0 && (elem as System.IComparable).CompareTo(System.Convert.ToUInt64(this.upper_bound)) <= 0)
result = true;
else result = false;
}
break;
default : 
{
if (elem.GetType().IsEnum)
{
if (System.Convert.ToInt32(elem).CompareTo(System.Convert.ToInt32(this.low_bound)) >= 0 && System.Convert.ToInt32(elem).CompareTo(System.Convert.ToInt32(this.upper_bound)) <= 0)
result = true;
else result = false;
}
else result = true;
}
break;
}

}
}
else result = true;
return result;
}
public  void Clip()
{
// A positive len clips strings and ignores the bounds; otherwise only elements inside the bounds
// are kept.
if (len > 0)
{
this.Clip(len);
}
else
{
System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
foreach (object elem in this.ht.Keys)
if (this.IsInDiapason(elem))
if (this.low_bound != null)
ht1.Add(PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem),PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem));
else
ht1.Add(elem,elem);

this.ht = ht1;
}
}
/// <summary>
/// Takes s's elements but keeps this set's own bounds and len.
/// </summary>
[System.Diagnostics.DebuggerStepThrough] public  void AssignSetFrom(TypedSet s)
{
this.ht = s.ht.Clone() as System.Collections.Hashtable;
this.Clip();
}
public  System.Collections.IEnumerator GetEnumerator()
{
return this.ht.Keys.GetEnumerator();
}
/// <summary>
/// Elements that are not IComparable, or whose type differs from the first comparable type met, are
/// listed in enumeration order; elements of that one type are then appended in ascending order, so
/// the sort never meets values of mixed types. An empty set gives "[]".
/// </summary>
public override string ToString()
{
bool b = true;
string s = "";
System.Collections.IEnumerator enm = this.GetEnumerator();
System.Collections.ArrayList al = new System.Collections.ArrayList();
System.Type ftype = null;
bool was = false;
if (enm.MoveNext())
{
if (!(enm.Current is IComparable))
{
s += PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enm.Current);
was = true;
}
else
{
al.Add(enm.Current);
ftype = enm.Current.GetType();
}
}
while (enm.MoveNext())
{
if (!(enm.Current is IComparable))
{
if (was)
s += "," + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enm.Current);
else
s += PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enm.Current);
was = true;
}
else if (ftype != null && b && ftype != enm.Current.GetType())
{
if (was)
s += "," + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enm.Current);
else
s += PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enm.Current);
was = true;
}
else
{
ftype = enm.Current.GetType();
al.Add(enm.Current);
}
}
if (al.Count > 0)
{
al.Sort();
int start = 1;
if (!was)
s += PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(al[0]);
else
start = 0;
int finish = al.Count-1;
for (int i=start; i<=finish; i++)
s += "," + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(al[i]);
}
s = "[" + s;
s = s + "]";
return s;
}
}
public class AbstractBinaryFile
{
internal FileInfo fi;
internal System.IO.FileStream fs;
internal System.IO.BinaryReader br;
internal System.IO.BinaryWriter bw;

public void InitializeFile()
{
}
}
public sealed class BinaryFile : AbstractBinaryFile
{


public void InitializeBinaryFile()
{
}
public   BinaryFile()
{
InitializeBinaryFile();
}
public override string ToString()
{
return "file";
}
}
}
namespace PABCSystem
{
/// <summary>
/// Console, text file and number routines that the scripts and FF call.
/// </summary>
public static class PABCSystem
{
public static bool IsConsoleApplication;
public static System.Collections.Generic.Dictionary<string, object> __CONFIG__ = new System.Collections.Generic.Dictionary<string, object>();
/// <summary>
/// Must be assigned before any Writeln or Readln call; the methods call it without a null check.
/// </summary>
public static IOSystem CurrentIOSystem;
internal static System.Random rnd;

public static void Writeln()
{
CurrentIOSystem.writeln();
}
public static void Writeln(params object[] args)
{
foreach (object a in args)
CurrentIOSystem.write(a);
CurrentIOSystem.writeln();
}
public static void Readln() => CurrentIOSystem.readln();
/// <summary>
/// A word that is not a number throws, and the rest of the line stays for the next read.
/// </summary>
public static int ReadlnInteger()
{
int x = 0;
CurrentIOSystem.read(ref x);
CurrentIOSystem.readln();
return x;
}
public static double ReadlnReal()
{
double x = 0;
CurrentIOSystem.read(ref x);
CurrentIOSystem.readln();
return x;
}
public static void Sleep(int ms) => System.Threading.Thread.Sleep(ms);
/// <summary>
/// Returns 0 to n-1; rnd must be set first.
/// </summary>
public static int Random(int n) => rnd.Next(n);
/// <summary>
/// Halves go to the even neighbour, as Math.Round does.
/// </summary>
public static int Round(double x) => System.Convert.ToInt32(System.Math.Round(x));
/// <summary>
/// Cuts toward zero: Trunc(-2.7) = -2.
/// </summary>
public static int Trunc(double x) => System.Convert.ToInt32(System.Math.Truncate(x));
public static double Power(double x, double y) => System.Math.Pow(x, y);
public static double Sin(double x) => System.Math.Sin(x);
public static double Cos(double x) => System.Math.Cos(x);
public static double Tan(double x) => System.Math.Tan(x);
public static double Abs(double x) => System.Math.Abs(x);
/// <summary>
/// Squares, as FF's sqr uses it: Sqr(-3) = 9.
/// </summary>
public static double Sqr(double x) => x * x;
/// <summary>
/// Parses with the nfi number format; text that does not form a number throws FormatException.
/// </summary>
public static double StrToFloat(string s) => System.Convert.ToDouble(s, PABCSystem_implementation______.PABCSystem_implementation______.nfi);
/// <summary>
/// Formats the address as "$" plus hex, e.g. 0x1F gives "$1F".
/// </summary>
public static unsafe string PointerToString(void* p) => "$" + new System.IntPtr(p).ToString("X");

/// <summary>
/// f is by ref so the caller's variable receives the new Text.
/// </summary>
public static void TextFileInit(ref Text f)
{
f = new Text();
}
/// <summary>
/// Opens the reader that Eof, ReadlnString, ReadBoolean and Close use; a missing file throws
/// FileNotFoundException.
/// </summary>
public static void Reset(Text f, string name)
{
f.fi = new FileInfo(name);
f.sr = new StreamReader(name);
}
public static bool Eof(Text f) => f.sr.EndOfStream;
/// <summary>
/// At end of file returns "" instead of null, so an empty last line and end of file look the same.
/// </summary>
public static string ReadlnString(Text f) => f.sr.ReadLine() ?? "";
/// <summary>
/// Reads the next word, which must be true or false in any letter case; the rest of the line stays.
/// </summary>
public static bool ReadBoolean(Text f)
{
// Skips whitespace including line breaks, so the word may stand on a later line.
while (f.sr.Peek() >= 0 && char.IsWhiteSpace((char)f.sr.Peek()))
f.sr.Read();
string s = "";
while (f.sr.Peek() >= 0 && !char.IsWhiteSpace((char)f.sr.Peek()))
s += (char)f.sr.Read();
// bool.Parse throws FormatException on any other word, including "" at end of file.
return bool.Parse(s);
}
public static void Close(Text f) => f.sr.Close();
}
}
