/*
 * Reads five kinds of dimension entity and one color object from a binary record. Each kind pulls
 * its fields in a fixed order from the shared reader rdr. Every dimension class first lets
 * TDWG_DimensionCommon read the fields they all share, then reads its own points and numbers,
 * calls readObjectTail and finally reads two handles. Each class nests a MetaClass whose single
 * static instance reports the concrete type and builds new objects through @new, and GetMetaClass
 * hands back that instance. TDWG_DbColor instead reads a header and a color, then jumps ahead to
 * the handle area before reading its references.
 */
using System;

namespace LorlaRel.NDK
{
/// <summary>
/// The fields of the aligned dimension are filled only by ReadObject and keep their default values
/// until it runs.
/// </summary>
class TDWG_DimensionAligned : TDWG_DimensionCommon
{
private TDWG_2D point12;
private TDWG_3D point13;
private TDWG_3D point14;
private TDWG_3D point10;
private double extLineRotation;
private TDWG_ObjectRef dimStyleHandle;
private TDWG_ObjectRef blockHandle;

/// <summary>
/// The reader is sequential, so the order of these calls is the layout. Swapping two calls would
/// shift every later value into the wrong field.
/// </summary>
public override void ReadObject()
{
base.ReadObject ();
rdr
.fld2RD( ref point12 ) ;
rdr
.fld3BD( ref point13 ) ;
rdr
.fld3BD( ref point14 ) ;
rdr
.fld3BD( ref point10 ) ;
rdr
.fldBD( ref extLineRotation ) ;
// This call must come after the geometry and before the handles. Both handles are read with the
// argument 5, left as is.
readObjectTail ();
rdr
.fldH( ref dimStyleHandle
, 5);
rdr
.fldH( ref blockHandle
, 5);
}

public override void BuildShape()
{
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DimensionAligned.MetaClass.fInstance;
}

public TDWG_DimensionAligned(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

public class MetaClass : TDWG_DimensionCommon.MetaClass
{
public MetaClass() { }

static public TDWG_DimensionAligned.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DimensionAligned);}
}
internal static readonly TDWG_DimensionAligned.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DimensionAligned.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DimensionAligned(_superType) ; }
}
}
/// <summary>
/// Unlike the aligned kind, this one reads four 3D points and no rotation value, with point10 ahead
/// of point13.
/// </summary>
class TDWG_DimensionAng3pt : TDWG_DimensionCommon
{
private TDWG_2D point12;
private TDWG_3D point10;
private TDWG_3D point13;
private TDWG_3D point14;
private TDWG_3D point15;
private TDWG_ObjectRef dimStyleHandle;
private TDWG_ObjectRef blockHandle;

/// <summary>
/// The order is the same as in the other dimension kinds: base fields, own geometry,
/// readObjectTail, then the dimStyleHandle and blockHandle handles.
/// </summary>
public override void ReadObject()
{
base.ReadObject ();
rdr
.fld2RD( ref point12 ) ;
rdr
.fld3BD( ref point10 ) ;
rdr
.fld3BD( ref point13 ) ;
rdr
.fld3BD( ref point14 ) ;
rdr
.fld3BD( ref point15 ) ;
readObjectTail ();
rdr
.fldH( ref dimStyleHandle
, 5);
rdr
.fldH( ref blockHandle
, 5);
}

public override void BuildShape()
{
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DimensionAng3pt.MetaClass.fInstance;
}

public TDWG_DimensionAng3pt(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

public class MetaClass : TDWG_DimensionCommon.MetaClass
{
public MetaClass() { }

static public TDWG_DimensionAng3pt.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DimensionAng3pt);}
}
internal static readonly TDWG_DimensionAng3pt.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DimensionAng3pt.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DimensionAng3pt(_superType) ; }
}
}
/// <summary>
/// This kind reads two 2D points before four 3D points, and point10 comes last, unlike the other
/// dimension kinds.
/// </summary>
class TDWG_DimensionAng2ln : TDWG_DimensionCommon
{
private TDWG_2D point12;
private TDWG_2D point16;
private TDWG_3D point13;
private TDWG_3D point14;
private TDWG_3D point15;
private TDWG_3D point10;
private TDWG_ObjectRef dimStyleHandle;
private TDWG_ObjectRef blockHandle;

public override void ReadObject()
{
base.ReadObject ();
rdr
.fld2RD( ref point12 ) ;
rdr
.fld2RD( ref point16 ) ;
rdr
.fld3BD( ref point13 ) ;
rdr
.fld3BD( ref point14 ) ;
rdr
.fld3BD( ref point15 ) ;
rdr
.fld3BD( ref point10 ) ;
readObjectTail ();
rdr
.fldH( ref dimStyleHandle
, 5);
rdr
.fldH( ref blockHandle
, 5);
}

public override void BuildShape()
{
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DimensionAng2ln.MetaClass.fInstance;
}

public TDWG_DimensionAng2ln(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

public class MetaClass : TDWG_DimensionCommon.MetaClass
{
public MetaClass() { }

static public TDWG_DimensionAng2ln.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DimensionAng2ln);}
}
internal static readonly TDWG_DimensionAng2ln.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DimensionAng2ln.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DimensionAng2ln(_superType) ; }
}
}
/// <summary>
/// This kind reads point10 before point15 and then the leaderLength double. TDWG_DimensionDiameter
/// reads the same set of fields with point15 first.
/// </summary>
class TDWG_DimensionRadius : TDWG_DimensionCommon
{
private TDWG_2D point12;
private TDWG_3D point10;
private TDWG_3D point15;
private double leaderLength;
private TDWG_ObjectRef dimStyleHandle;
private TDWG_ObjectRef blockHandle;

public override void ReadObject()
{
base.ReadObject ();
rdr
.fld2RD( ref point12 ) ;
rdr
.fld3BD( ref point10 ) ;
rdr
.fld3BD( ref point15 ) ;
// leaderLength is read as a single double, the same way extLineRotation is read in the aligned
// kind.
rdr
.fldBD( ref leaderLength ) ;
readObjectTail ();
rdr
.fldH( ref dimStyleHandle
, 5);
rdr
.fldH( ref blockHandle
, 5);
}

public override void BuildShape()
{
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DimensionRadius.MetaClass.fInstance;
}

public TDWG_DimensionRadius(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

public class MetaClass : TDWG_DimensionCommon.MetaClass
{
public MetaClass() { }

static public TDWG_DimensionRadius.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DimensionRadius);}
}
internal static readonly TDWG_DimensionRadius.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DimensionRadius.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DimensionRadius(_superType) ; }
}
}
class TDWG_DimensionDiameter : TDWG_DimensionCommon
{
private TDWG_2D point12;
private TDWG_3D point15;
private TDWG_3D point10;
private double leaderLength;
private TDWG_ObjectRef dimStyleHandle;
private TDWG_ObjectRef blockHandle;

public override void ReadObject()
{
base.ReadObject ();
rdr
.fld2RD( ref point12 ) ;
// Here point15 comes before point10, the reverse of TDWG_DimensionRadius. Because the order of the
// reads is what assigns the values, swapping these lines would exchange the two points.
rdr
.fld3BD( ref point15 ) ;
rdr
.fld3BD( ref point10 ) ;
rdr
.fldBD( ref leaderLength ) ;
readObjectTail ();
rdr
.fldH( ref dimStyleHandle
, 5);
rdr
.fldH( ref blockHandle
, 5);
}

public override void BuildShape()
{
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DimensionDiameter.MetaClass.fInstance;
}

public TDWG_DimensionDiameter(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

public class MetaClass : TDWG_DimensionCommon.MetaClass
{
public MetaClass() { }

static public TDWG_DimensionDiameter.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DimensionDiameter);}
}
internal static readonly TDWG_DimensionDiameter.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DimensionDiameter.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DimensionDiameter(_superType) ; }
}
}
class TDWG_DbColor : TDWG_Object
{
/// <summary>
/// This class does not call a base ReadObject. It reads the header itself, then the color through
/// fldCMC.
/// </summary>
public override void ReadObject()
{
readObjectHeader ();
rdr.fldCMC( ref color) ;
// After seekToHandles, the handles are read in order: subEntityHandle with 4, then the reactors
// with 4, then readXDicObjHandle with 3.
this.seekToHandles ();
rdr.fldH( ref subEntityHandle, 4 );

readReactors (4);
readXDicObjHandle (3);
}

public override TDWG_Object.MetaClass GetMetaClass()
{
return TDWG_DbColor.MetaClass.fInstance;
}

public TDWG_DbColor(TDWG_ObjectSuperType _superType) : base(_superType)
{
}

/// <summary>
/// This MetaClass derives from TDWG_Object.MetaClass rather than the dimension MetaClass, matching
/// the base class that TDWG_DbColor itself extends.
/// </summary>
public class MetaClass : TDWG_Object.MetaClass
{
public MetaClass() { }

static public TDWG_DbColor.MetaClass Instance {
get { return fInstance ; }
}

public override System.Type ActualType {
get { return typeof(TDWG_DbColor);}
}
internal static readonly TDWG_DbColor.MetaClass fInstance;

static MetaClass()
{fInstance = new TDWG_DbColor.MetaClass();}
public override Object @new(TDWG_ObjectSuperType _superType)
{return new TDWG_DbColor(_superType) ; }
}
}
}
