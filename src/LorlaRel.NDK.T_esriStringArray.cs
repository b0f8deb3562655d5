/*
 * Names a List<string> type that adds nothing; as it declares no constructors, only the
 * parameterless one exists.
 */
namespace LorlaRel.NDK
{
  using System ;

  using System.Runtime.CompilerServices ;
  using System.Windows ;
  using System.Windows.Controls ;

  using System.Windows.Forms ;
  using System.Windows.Forms.Integration ;


  public class T_esriStringArray : System.Collections.Generic.List<System.String>
  {
  }

} // end of namespace LorlaRel.NDK
