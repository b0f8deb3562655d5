/*
 * Decodes four kinds of stored object (a viewport record, the control object listing viewport
 * entries, a block header and a block) from the reader `rdr` held by the `TDWG_Object` base. Each
 * class nests a `MetaClass` whose single shared instance reports the concrete CLR type and builds
 * new instances through `@new`. `ReadObject` always calls `readObjectHeader` first. It then pulls
 * data fields in a fixed order, some gated by `rdr.pre`, `rdr.since` or `rdr.versions`, and
 * finishes in the handle section. Every read advances `rdr`, so adding, dropping or reordering a
 * call shifts every later field.
 */
using System;
using System.Data.Odbc;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using ADODB;
using ADOX;
using DAO;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Internal  use only.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TDWG_VPort : TDWG_Object
	 {
			/// <summary>
			/// Registry entry for `TDWG_VPort`; the other three classes nest a `MetaClass` of the
			/// same shape, differing only in the type they report and construct.
			/// </summary>
			[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
			public class MetaClass : TDWG_Object.MetaClass
		     {
				/// <summary>
				/// MetaClass instance.
				/// </summary>
				internal static readonly TDWG_VPort.MetaClass fInstance;
				
				
		
		       /// <summary>
		       /// A static constructor runs before any static member is touched, so `fInstance` is
		       /// already set when `Instance` or `GetMetaClass` reads it; the public constructor
		       /// can still create further, separate instances.
		       /// </summary>
		       static MetaClass()
		   {
		   fInstance = new TDWG_VPort.MetaClass();
		   }
					/// <summary>
					/// Default constructor.
					/// </summary>
					public MetaClass()
				{
				}
				/// <summary>
				/// Get MetaClass instance.
				/// </summary>
				public static TDWG_VPort.MetaClass Instance { get { return fInstance; } }
				
				#region Overrides Members
				/// <summary>
				/// Get Type.
				/// </summary>
				public override Type ActualType { get { return typeof(TDWG_VPort); } }
							    
				/// <summary>
				/// Returns new CLR object of corresponding TDWG_Object type.
				/// </summary>
				/// <param name="_superType">
				/// TDWG_ObjectSuperType value.
				/// </param>
				public override object @new(TDWG_ObjectSuperType _superType)
				{
					// The `@` prefix lets the C# keyword `new` serve as the method name; the given
					// super type is passed straight to the object constructor.
					return new TDWG_VPort(_superType);
				}
				#endregion //Overrides Members
				
			}
			/// <summary>
			/// Only `ReadObject` assigns these fields, so they keep their defaults (null, 0) until
			/// it runs, and gated fields whose condition is false also keep them.
			/// </summary>
			private string @entryName;
private byte @flag64;
private uint @xRefIndex;
private byte @xdep;
private double @viewHeight;
private double @aspectRatio;
private TDWG_2D @viewCenter;
private TDWG_3D @viewTarget;
private TDWG_3D @viewDir;
private double @viewTwist;
private double @lensLength;
private double @frontClip;
private double @backClip;
private sbyte @viewMode;
private sbyte @renderMode;
private TDWG_2D @lowerLeft;
private TDWG_2D @upperRight;
private byte @ucsFollow;
private uint @circleZoom;
private byte @fastZoom;
private byte @ucsIcon0;
private byte @ucsIcon1;
private byte @gridOn;
private TDWG_2D @gridSpacing;
private byte @snapOn;
private byte @snapStyle;
private uint @snapIsoPair;
private double @snapRotation;
private TDWG_2D @snapBase;
private TDWG_2D @snapSpacing;
private byte @ucsPerViewport;
private byte @unknownFlag;
private TDWG_3D @ucsOrigin;
private TDWG_3D @ucsXAxis;
private TDWG_3D @ucsYAxis;
private double @ucsElevation;
private uint @ucsOrthoType;
			private TDWG_ObjectRef @vportControlHandle;
			private uint @gridFlags;
			private uint @gridMajor;
			private TDWG_ObjectRef @nullHandle;
			private TDWG_ObjectRef @namedUcsHandle;
			private TDWG_ObjectRef @baseUcsHandle;
			private TDWG_ObjectRef @backgroundHandle;
			private TDWG_ObjectRef @visualStyleHandle;
			private TDWG_ObjectRef @sunHandle;
							
		
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_superType">
			/// Super type.
			/// </param>
			public TDWG_VPort(TDWG_ObjectSuperType _superType) : base(_superType)
			{
			}
			#region Overrides Members
		
			    /// <summary>
			    /// Reads object content from memory buffer.
			    /// </summary>
			    public override void ReadObject()
			    {
				// `self` is only an alias for `this`; calls through it and through `rdr` share the
				// same read position.
				TDWG_VPort self = this;
				// The header must be consumed before any field, since every following read starts
				// where it stops.
				self.readObjectHeader();
				rdr.fldTV(ref entryName);
				rdr.fldB(ref flag64);
				// `xRefIndex` is present only when `rdr.pre(1021)` holds; under newer readers it
				// stays at its previous value, 0 on a fresh object.
				if( rdr.pre( 1021 ) )
				   rdr.fldBS( ref xRefIndex );
				rdr.fldB(ref xdep);
				rdr.fldBD(ref viewHeight);
				rdr.fldBD(ref aspectRatio);
				rdr.fld2RD(ref viewCenter);
				rdr.fld3BD(ref viewTarget);
				rdr.fld3BD(ref viewDir);
				rdr.fldBD(ref viewTwist);
				rdr.fldBD(ref lensLength);
				rdr.fldBD(ref frontClip);
				rdr.fldBD(ref backClip);
				// `viewMode` is filled by `fld4BITS` into a signed byte, unlike the byte flags
				// read by `fldB` around it.
				rdr.fld4BITS(ref viewMode);
				// `renderMode` is gated on the same `since(1015)` test as the UCS block below, but
				// is read here, between `viewMode` and `lowerLeft`.
				if( rdr.since( 1015 ) )				
				   rdr.fldRC( ref renderMode );
				rdr.fld2RD(ref lowerLeft);
				rdr.fld2RD(ref upperRight);
				rdr.fldB(ref ucsFollow);
				rdr.fldBS(ref circleZoom);
				rdr.fldB(ref fastZoom);
				rdr.fldB(ref ucsIcon0);
				rdr.fldB(ref ucsIcon1);
				rdr.fldB(ref gridOn);
				rdr.fld2RD(ref gridSpacing);
				rdr.fldB(ref snapOn);
				rdr.fldB(ref snapStyle);
				rdr.fldBS(ref snapIsoPair);
				rdr.fldBD(ref snapRotation);
				rdr.fld2RD(ref snapBase);
				rdr.fld2RD(ref snapSpacing);
				// Inside this block `unknownFlag` comes before `ucsPerViewport`, the reverse of
				// their declaration order; the stream order is what matters.
				if( rdr.since( 1015 ) )
				{
				   rdr.fldB( ref unknownFlag );
				   rdr.fldB( ref ucsPerViewport );
				   rdr.fld3BD( ref ucsOrigin );
				   rdr.fld3BD( ref ucsXAxis );
				   rdr.fld3BD( ref ucsYAxis );
				   rdr.fldBD( ref ucsElevation );
				   rdr.fldBS( ref ucsOrthoType );
				}
				// Under a reader where both `since(1021)` and `since(1015)` hold, `gridFlags` and
				// `gridMajor` follow the UCS fields, so this block must stay after the one above.
				if( rdr.since( 1021 ) )
				{
				   rdr.fldBS( ref gridFlags );
				   rdr.fldBS( ref gridMajor );
				}   
				// Everything after this call reads object references rather than data fields, so
				// no data read may be moved below it.
				self.seekToHandles();
				rdr.fldH(ref vportControlHandle, 4);
				self.readReactors(4);
				self.readXDicObjHandle(3);
				rdr.fldH(ref nullHandle, 5);
				// The background, visual-style and sun handles are read before the named and base
				// UCS handles, even though the latter use the older gate; under a reader where
				// both gates hold, five handles follow `nullHandle` in that order.
				if( rdr.since( 1021 ) )
				{
				   rdr.fldH( ref backgroundHandle, -1 );
				   rdr.fldH( ref visualStyleHandle, -1 );
				   rdr.fldH( ref sunHandle, -1 );
				}   
				if( rdr.since( 1015 ) )
				{
				   rdr.fldH( ref namedUcsHandle, -1 );
				   rdr.fldH( ref baseUcsHandle, -1 );
				}   
					}			
		
			    /// <summary>
			    /// Get MetaClass information for a given object.
			    /// </summary>
			    public override TDWG_Object.MetaClass GetMetaClass()
			    {		
				// Returns the shared singleton rather than a new `MetaClass`, so all `TDWG_VPort`
				// objects report the same instance.
				return TDWG_VPort.MetaClass.fInstance;
			    }
	    
		#endregion		
	 }

	/// <summary>
	/// Internal  use only.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TDWG_ViewportEntityControl : TDWG_Object
	 {
			[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
			public class MetaClass : TDWG_Object.MetaClass
		     {
				/// <summary>
				/// MetaClass instance.
				/// </summary>
				internal static readonly TDWG_ViewportEntityControl.MetaClass fInstance;
				
				
		
		       static MetaClass()
		   {
		   fInstance = new TDWG_ViewportEntityControl.MetaClass();
		   }
					/// <summary>
					/// Default constructor.
					/// </summary>
					public MetaClass()
				{
				}
				/// <summary>
				/// Get MetaClass instance.
				/// </summary>
				public static TDWG_ViewportEntityControl.MetaClass Instance { get { return fInstance; } }
				
				#region Overrides Members
				/// <summary>
				/// Get Type.
				/// </summary>
				public override Type ActualType { get { return typeof(TDWG_ViewportEntityControl); } }
							    
				/// <summary>
				/// Returns new CLR object of corresponding TDWG_Object type.
				/// </summary>
				/// <param name="_superType">
				/// TDWG_ObjectSuperType value.
				/// </param>
				public override object @new(TDWG_ObjectSuperType _superType)
				{
					return new TDWG_ViewportEntityControl(_superType);
				}
				#endregion //Overrides Members
				
			}
			/// <summary>
			/// `numEntries` comes from the data section and later sets how many entry handles are
			/// requested from the handle section.
			/// </summary>
			private uint @numEntries;
			private TDWG_ObjectRef [] @entryHandles;
			private TDWG_ObjectRef @nullHandle;
							
		
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_superType">
			/// Super type.
			/// </param>
			public TDWG_ViewportEntityControl(TDWG_ObjectSuperType _superType) : base(_superType)
			{
			}
			#region Overrides Members
		
			    /// <summary>
			    /// Reads object content from memory buffer.
			    /// </summary>
			    public override void ReadObject()
			    {
				TDWG_ViewportEntityControl self = this;
				self.readObjectHeader();
				// The count must be read before `seekToHandles`, because `readVectorHandle` at the
				// end needs it once the reader has left the data section.
				rdr.fldBS(ref numEntries);
				self.seekToHandles();
				// Unlike `TDWG_VPort`, no reactors are read here, and `nullHandle` precedes the
				// extension-dictionary handle.
				rdr.fldH(ref nullHandle, 4);
				self.readXDicObjHandle(3);
				// `numEntries` is passed as the count; for example, a stored count of 3 asks for
				// three handles into `entryHandles`.
				self.readVectorHandle(ref entryHandles, numEntries, 2);
					}			
		
			    /// <summary>
			    /// Get MetaClass information for a given object.
			    /// </summary>
			    public override TDWG_Object.MetaClass GetMetaClass()
			    {		
				return TDWG_ViewportEntityControl.MetaClass.fInstance;
			    }
	    
		#endregion		
	 }

	/// <summary>
	/// Internal  use only.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TDWG_BlockHeader : TDWG_Object
	 {
			[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
			public class MetaClass : TDWG_Object.MetaClass
		     {
				/// <summary>
				/// MetaClass instance.
				/// </summary>
				internal static readonly TDWG_BlockHeader.MetaClass fInstance;
				
				
		
		       static MetaClass()
		   {
		   fInstance = new TDWG_BlockHeader.MetaClass();
		   }
					/// <summary>
					/// Default constructor.
					/// </summary>
					public MetaClass()
				{
				}
				/// <summary>
				/// Get MetaClass instance.
				/// </summary>
				public static TDWG_BlockHeader.MetaClass Instance { get { return fInstance; } }
				
				#region Overrides Members
				/// <summary>
				/// Get Type.
				/// </summary>
				public override Type ActualType { get { return typeof(TDWG_BlockHeader); } }
							    
				/// <summary>
				/// Returns new CLR object of corresponding TDWG_Object type.
				/// </summary>
				/// <param name="_superType">
				/// TDWG_ObjectSuperType value.
				/// </param>
				public override object @new(TDWG_ObjectSuperType _superType)
				{
					return new TDWG_BlockHeader(_superType);
				}
				#endregion //Overrides Members
				
			}
			/// <summary>
			/// These fields are internal rather than private, so other code in the assembly can
			/// read the header's values after `ReadObject` has run.
			/// </summary>
			internal string @name;
internal byte @flag64;
internal uint @xRefPlus;
internal byte @xdep;
internal byte @anonymous;
internal byte @hasAttrs;
internal byte @blkIsXRef;
internal byte @xRefOverLaid;
internal byte @loaded;
internal TDWG_3D @basePoint;
internal string @xRefPName;
internal string @blockDesc;
internal uint @previewData;
			internal TDWG_ObjectRef @blockControlHandle;
			internal TDWG_ObjectRef @nullHandle;
			internal TDWG_ObjectRef @blockEntityHandle;
			internal TDWG_ObjectRef @firstEntityHandle;
			internal TDWG_ObjectRef @lastEntityHandle;
			internal TDWG_ObjectRef @endBlkEntityHandle;
internal uint @insertCount;
			internal TDWG_ObjectRef [] @insertHandles;
			internal TDWG_ObjectRef [] @entities;
			internal TDWG_ObjectRef @layoutHandle;
internal uint @ownedObjectCount;
internal uint @insertUnits;
internal byte @explodable;
internal sbyte @blockScaling;
internal uint @it;
							
		
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_superType">
			/// Super type.
			/// </param>
			public TDWG_BlockHeader(TDWG_ObjectSuperType _superType) : base(_superType)
			{
			}
			#region Overrides Members
		
			    /// <summary>
			    /// Reads object content from memory buffer.
			    /// </summary>
			    public override void ReadObject()
			    {
				TDWG_BlockHeader self = this;
				self.readObjectHeader();
				rdr.fldTV( ref name );
				rdr.fldB( ref flag64 );
				if(rdr.pre( 1021 ))
				   rdr.fldBS( ref xRefPlus );
				rdr.fldB( ref xdep );
				rdr.fldB( ref anonymous );
				rdr.fldB( ref hasAttrs );
				rdr.fldB( ref blkIsXRef );
				rdr.fldB( ref xRefOverLaid );
				if( rdr.since( 1015 ) )
				  rdr.fldB( ref loaded );
				// `ownedObjectCount` is read only for non-xref blocks under `since(1018)`;
				// otherwise it keeps its previous value (0 on a fresh object), and that value
				// becomes the entity-handle count at the `readVectorHandle` call further down.
				if (rdr.since( 1018 ) && (blkIsXRef == 0))
				rdr.fldBL( ref ownedObjectCount );
				rdr.fld3BD( ref basePoint );
				rdr.fldTV( ref xRefPName );
				if( rdr.since( 1015 ) )
				{
				   // The insert list is a run of bytes ended by a zero byte; only the nonzero
				   // bytes are counted and their values are dropped. Bytes 1, 1, 0 give
				   // `insertCount` 2 and consume three bytes. The reset keeps a repeated read from
				   // adding to an old count.
				   insertCount = 0;
				   while (true) 
				   {
					  byte it = ( byte )rdr.readRC();
					  if( it == 0 )
						 break;
					insertCount++;	
				   } 
				   rdr.fldTV( ref blockDesc );
				   // `previewData` holds only the preview length; the bytes themselves are
				   // skipped, not stored.
				   rdr.fldBL( ref previewData );
				   if( previewData > 0 )
				   {
				      var it = 0;
				      // The do-while reads exactly `previewData` bytes. For 3: `it` 0, `ti` 2; the
				      // loop reads, tests 0 != 2, reads, tests 1 != 2, reads, then tests 2 != 2
				      // and stops, after three reads.
				      var ti = ( int )previewData - 1;			  
				      if (it <= ti)	  
				         do
				            rdr.readRC();
				         while (it++ != ti);			  
				   }   	  
				}
				// These three fields close the data section under `since(1021)`; `blockScaling`
				// uses `fldRC` into a signed byte.
				if( rdr.since( 1021 ) )
				{
				   rdr.fldBS( ref insertUnits );
				   rdr.fldB( ref explodable );
				   rdr.fldRC( ref blockScaling );
				}  
				// As in `TDWG_VPort`, the control handle, reactors, extension dictionary and null
				// handle come first, in that order.
				self.seekToHandles();
				rdr.fldH( ref blockControlHandle, 4 );
				self.readReactors(4);
				self.readXDicObjHandle(3);
				rdr.fldH( ref nullHandle, 5 );
				rdr.fldH( ref blockEntityHandle, 3 );
				// First and last entity handles exist only inside the `versions(1012, 1015)`
				// range, and only when the block is neither an xref nor overlaid; otherwise both
				// stay at their previous values.
				if ( rdr.versions( 1012, 1015 ) )
				{
				   if (( blkIsXRef == 0) && (xRefOverLaid == 0))
				   {
				   rdr.fldH( ref firstEntityHandle, 4 );
				   rdr.fldH( ref lastEntityHandle, 4 );
				   }   
				}   
				// Uses the `ownedObjectCount` read in the data section, so for xref blocks the
				// count passed is the unread value, 0 on a fresh object.
				if (rdr.since( 1018 ))
				  self.readVectorHandle(ref entities, ownedObjectCount, 4);
				// The end-block handle sits between the entity list and the insert handles, so it
				// must be read at exactly this point.
				rdr.fldH( ref endBlkEntityHandle, 3 );
				if( rdr.since( 1015 ) )
				{
				   // `insertCount` from the zero-terminated byte run sets how many insert handles
				   // are requested; two nonzero bytes there mean a count of 2 here.
				   self.readVectorHandle(ref insertHandles, insertCount, -1);
				   rdr.fldH( ref layoutHandle, -1 );
				}   
					}			
		
			    /// <summary>
			    /// Get MetaClass information for a given object.
			    /// </summary>
			    public override TDWG_Object.MetaClass GetMetaClass()
			    {		
				return TDWG_BlockHeader.MetaClass.fInstance;
			    }
	    
		#endregion		
	 }

	/// <summary>
	/// Internal  use only.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TDWG_Block : TDWG_Object
	 {
			[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
			public class MetaClass : TDWG_Object.MetaClass
		     {
				/// <summary>
				/// MetaClass instance.
				/// </summary>
				internal static readonly TDWG_Block.MetaClass fInstance;
				
				
		
		       static MetaClass()
		   {
		   fInstance = new TDWG_Block.MetaClass();
		   }
					/// <summary>
					/// Default constructor.
					/// </summary>
					public MetaClass()
				{
				}
				/// <summary>
				/// Get MetaClass instance.
				/// </summary>
				public static TDWG_Block.MetaClass Instance { get { return fInstance; } }
				
				#region Overrides Members
				/// <summary>
				/// Get Type.
				/// </summary>
				public override Type ActualType { get { return typeof(TDWG_Block); } }
							    
				/// <summary>
				/// Returns new CLR object of corresponding TDWG_Object type.
				/// </summary>
				/// <param name="_superType">
				/// TDWG_ObjectSuperType value.
				/// </param>
				public override object @new(TDWG_ObjectSuperType _superType)
				{
					return new TDWG_Block(_superType);
				}
				#endregion //Overrides Members
				
			}
			private string @blockName;
							
		
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="_superType">
			/// Super type.
			/// </param>
			public TDWG_Block(TDWG_ObjectSuperType _superType) : base(_superType)
			{
			}
			#region Overrides Members
		
			    /// <summary>
			    /// Reads object content from memory buffer.
			    /// </summary>
			    public override void ReadObject()
			    {
				// `TDWG_Block` stores only its name; everything after the name is left to the base
				// class's `readObjectTail`.
				TDWG_Block self = this;
				self.readObjectHeader();
				rdr.fldTV(ref blockName);
				// Unlike the other three readers, this one never calls `seekToHandles` itself;
				// `readObjectTail` finishes the object after the name.
				self.readObjectTail();
					}			
		
			    /// <summary>
			    /// Get MetaClass information for a given object.
			    /// </summary>
			    public override TDWG_Object.MetaClass GetMetaClass()
			    {		
				return TDWG_Block.MetaClass.fInstance;
			    }
	    
		#endregion		
	 }

};

#pragma warning restore 1591
