/*
 * Declares a named Dictionary<int, string> type with no added members; only its parameterless
 * constructor is available.
 */
namespace LorlaRel.NDK
{
  using System ;

  using System.Runtime.CompilerServices ;
  using System.Windows ;
  using System.Windows.Controls ;

  using System.Windows.Forms ;
  using System.Windows.Forms.Integration ;

  using RemObjects.Elements.RTL;

  public class T_esriNamesMap : System.Collections.Generic.Dictionary<System.Int32, System.String>
  {
  }

} // end of namespace LorlaRel.NDK
