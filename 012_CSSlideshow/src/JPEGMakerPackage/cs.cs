using System.Runtime.CompilerServices;
using System.Text;

internal class TextDecoder{
[MethodImpl(MethodImplOptions.NoInlining)]internal static void ApplyFlag(bool E){}
[MethodImpl(MethodImplOptions.NoInlining)]internal static string InvertCharacters(string E){string y="";for (int i=0;i<E.Length;i++){y+=(char)(255-(byte)GetCharAt(E,i));}return y;}
[MethodImpl(MethodImplOptions.NoInlining)]internal static string DecodeBase64(string E){byte[] y=System.Convert.FromBase64String(E);string obj=(string)GetEncodedString(Encoding.Unicode,y,0,y.Length);return obj;}
[MethodImpl(MethodImplOptions.NoInlining)]internal static int GetDefaultCount()=>0;
[MethodImpl(MethodImplOptions.NoInlining)]internal static object GetNullObject()=>null;
[MethodImpl(MethodImplOptions.NoInlining)]internal static void DoNothing(){}
[MethodImpl(MethodImplOptions.NoInlining)]internal static char GetCharAt(object E,int index){return ((string)E)[index];}
internal static bool AlwaysTrue()=>true;
internal static bool AlwaysFalse()=>false;
[MethodImpl(MethodImplOptions.NoInlining)]internal static object GetEncodedString(object E,byte[] x,int y,int z)=>((Encoding)E).GetString(x,y,z);
}
