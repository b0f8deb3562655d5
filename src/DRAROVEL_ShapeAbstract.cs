namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Root of the shape classes: what a viewer, a project layer or a compound layer hands
  ///   back from a locate, whatever the kind of shape. The geometry, the attributes and the
  ///   drawing are defined by DRAROVEL_Shape.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public abstract class DRAROVEL_ShapeAbstract : DRAROVEL_Object
  {
    /// <summary>
    ///   Create an instance.
    /// </summary>
    protected DRAROVEL_ShapeAbstract() : base()
    {
    }
  }
}
