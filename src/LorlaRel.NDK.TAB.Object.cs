namespace LorlaRel.NDK {
using System;

/// <summary>
/// Access mode of a MapInfo binary file (.MAP, .ID) and of its blocks.
/// </summary>
internal enum T_TABAccess {
  /// <summary>
  /// Blocks are read from the file.
  /// </summary>
  taRead,
  /// <summary>
  /// A new file is written block by block.
  /// </summary>
  taWrite,
  /// <summary>
  /// Existing blocks are read and written again.
  /// </summary>
  taReadWrite
}

/// <summary>
/// Header of an object record of a MapInfo .MAP object block: the object type (which also says
/// whether the coordinates are compressed), the object id and the integer MBR; the subclasses
/// write the rest of the record.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal abstract class T_Object : DRAROVEL_Object {
  /// <summary>
  /// MapInfo object type (TAB_GEOM_*): 0 none, 1/2 symbol, 4/5 line, 7/8 polyline, 13/14
  /// region, 16/17 text, 37/38 multiple polyline, 40/41 font symbol, 46/47 and 49/50 the
  /// V450 region and multiple polyline, 52/53 multipoint...
  /// </summary>
  public byte nType;

  /// <summary>
  /// Object id (the row of the table, counted from 1).
  /// </summary>
  public int nId;

  /// <summary>
  /// Integer MBR of the object.
  /// </summary>
  protected internal T_BoundingRect FBoundingRect;

  /// <summary>
  /// Set the integer MBR of the object; corners may be given in any order.
  /// </summary>
  /// <param name="_rect">
  /// MBR
  /// </param>
  public void SetBoundingRect( T_BoundingRect _rect ) {
    FBoundingRect.XMin = Math.Min( _rect.XMin, _rect.XMax );
    FBoundingRect.YMin = Math.Min( _rect.YMin, _rect.YMax );
    FBoundingRect.XMax = Math.Max( _rect.XMin, _rect.XMax );
    FBoundingRect.YMax = Math.Max( _rect.YMin, _rect.YMax );
  }

  /// <summary>
  /// True for the compressed types (1, 4, 7...): their coordinates are stored as 16 bit
  /// offsets from a compression origin.
  /// </summary>
  public bool IsCompressedType() {
    return ( nType % 3 ) == 1;
  }

  /// <summary>
  /// Write the type byte and the 32 bit id that start every object record.
  /// </summary>
  /// <param name="_block">
  /// object block
  /// </param>
  public void WriteObjTypeAndId( T_BlockObject _block ) {
    _block.WriteByte( nType );
    _block.WriteInt32( nId );
  }

  /// <summary>
  /// Write the object record into the object block, at its current position: the type and
  /// the id; the subclasses write the fields of their type after them.
  /// </summary>
  /// <param name="_block">
  /// object block
  /// </param>
  public virtual void WriteObj( T_BlockObject _block ) {
    WriteObjTypeAndId( _block );
  }

  /// <summary>
  /// Get metaclass instance.
  /// </summary>
  public virtual T_Object.MetaClass GetMetaClass() {
    return T_Object.MetaClass.fInstance;
  }

  /// <summary>
  /// Meta class.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
  public class MetaClass {
    internal static readonly MetaClass fInstance = new MetaClass();

    /// <summary>
    /// Constructor.
    /// </summary>
    public MetaClass() {
    }

    /// <summary>
    /// Instance.
    /// </summary>
    public static MetaClass Instance {
      get {
        return fInstance;
      }
    }

    /// <summary>
    /// Type created by this meta class.
    /// </summary>
    public virtual Type ActualType {
      get {
        return typeof( T_Object );
      }
    }

    /// <summary>
    /// Create the object record class of a MapInfo object type.
    /// </summary>
    /// <param name="_type">
    /// MapInfo object type
    /// </param>
    /// <param name="_id">
    /// object id
    /// </param>
    /// <returns>
    /// new object with its type and id set and an empty MBR
    /// </returns>
    public T_Object NewObj( byte _type, int _id ) {
      T_Object obj;

      switch ( _type ) {
        case 0  :                      // none
          obj = new T_MAPObjNone();
          break;
        case 1  : case 2  :            // symbol
          obj = new T_MAPObjPoint();
          break;
        case 40 : case 41 :            // font symbol
          obj = new T_MAPObjFontPoint();
          break;
        case 43 : case 44 :            // custom symbol
          obj = new T_MAPObjCustomPoint();
          break;
        case 4  : case 5  :            // line
          obj = new T_MAPObjLine();
          break;
        case 7  : case 8  :            // polyline
        case 13 : case 14 :            // region
        case 37 : case 38 :            // multiple polyline
        case 46 : case 47 :            // V450 region
        case 49 : case 50 :            // V450 multiple polyline
          obj = new T_MAPObjPLine();
          break;
        case 10 : case 11 :            // arc
          obj = new T_MAPObjArc();
          break;
        case 19 : case 20 :            // rectangle
        case 22 : case 23 :            // rounded rectangle
        case 25 : case 26 :            // ellipse
          obj = new T_MAPObjRectEllipse();
          break;
        case 16 : case 17 :            // text
          obj = new T_MAPObjText();
          break;
        case 52 : case 53 :            // multipoint
          obj = new TABMAPObjMultiPoint();
          break;
        default :
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), "", _type );
      }

      obj.nType = _type;
      obj.nId   = _id;
      obj.FBoundingRect = __Global.IntExtent( 0, 0, 0, 0 );

      return obj;
    }
  }
}
}
