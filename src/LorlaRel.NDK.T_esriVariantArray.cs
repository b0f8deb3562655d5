/*
 * Names a List<object> type that holds values of any type, including null; only a parameterless
 * constructor exists.
 */
namespace LorlaRel.NDK
{
  using System ;

  using System.Runtime.CompilerServices ;
  using System.Windows ;
  using System.Windows.Controls ;

  using System.Windows.Forms ;
  using System.Windows.Forms.Integration ;


  public class T_esriVariantArray : System.Collections.Generic.List<Object>
  {
  }

} // end of namespace LorlaRel.NDK
