/*
 * Reads a block control object from the shared reader rdr into a count and a set of handle
 * references. A singleton MetaClass names the type and builds instances from a super type through
 * @new. ReadObject must keep its steps in a fixed order, because each call consumes the next
 * fields from the same reader.
 */
namespace LorlaRel.NDK
{
	using System.Runtime.InteropServices;
	using System;
	using System.Windows.Controls;
	using System.Xml.Serialization;
	using System.Windows;
	using System.Windows.Media.Effects;
	using LorlaRel.NDK;
	using LorlaRel.RTL;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_BlockControl : TDWG_Object
	{
		private UInt32 FObjectCount;

		private TDWG_ObjectRef nullHandle;

		private TDWG_ObjectRef[] FObjecthandles;

		private TDWG_ObjectRef FModelSpaceHandle;

		private TDWG_ObjectRef FPaperSpaceHandle;

		override public void ReadObject(
		)
		{
			// FObjectCount must be read before seekToHandles, because readVectorHandle receives it
			// as the count of handles. The two trailing handles come after the vector, so
			// reordering these calls would shift every later read.
			readObjectHeader();rdr.fldBS( ref FObjectCount ) ;seekToHandles() ;rdr.fldH( ref nullHandle , 4) ;readXDicObjHandle(3) ;readVectorHandle( ref FObjecthandles , FObjectCount  , 2 ) ;rdr.fldH( ref FModelSpaceHandle , 3 ) ;rdr.fldH( ref FPaperSpaceHandle , 3 )  ;
		}

		/**
		 * Returns the metaclass of this object.
		 */
		override public TDWG_Object.MetaClass GetMetaClass(
		)
		{
			return MetaClass.fInstance;
		}

		/**
		 * Standard constructor.
		 * @param _superType 
		 *        Object super type
		 */
		public TDWG_BlockControl(
			TDWG_ObjectSuperType _superType
		) : base(_superType)
		{
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_BlockControl.MetaClass fInstance;
			
			static MetaClass()
			{
				fInstance = new MetaClass();
			}
			public MetaClass(
			)
			{
			}
			
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TDWG_BlockControl);
				}
			}
			
			override public System.Object @new(
				TDWG_ObjectSuperType _superType
			)
			{
				return new TDWG_BlockControl( _superType);
			}
		}
	}
	
}
