/*
 * Reads a line type control object from rdr: a count of entries, then handle references to those
 * entries, plus two further handles stored as FByLayer and FByBlock. The nested MetaClass is one
 * shared instance, built in its static constructor, that names the type and constructs new
 * objects.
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


	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_LineTypeControl : TDWG_Object
	{
		private UInt32 FObjectCount;

		private TDWG_ObjectRef[] FObjecthandles;

		private TDWG_ObjectRef nullHandle;

		private TDWG_ObjectRef FByLayer;

		private TDWG_ObjectRef FByBlock;

		override public void ReadObject(
		)
		{
			// The count is read in the data section before seekToHandles. Then comes the vector of
			// FObjectCount handles, and only after it the FByLayer and FByBlock handles, in that
			// order. Swapping any two of these calls would misalign every read that follows.
			readObjectHeader();rdr.fldBS( ref FObjectCount ) ;seekToHandles() ;rdr.fldH( ref nullHandle , 4) ;readXDicObjHandle(3) ;readVectorHandle( ref FObjecthandles , FObjectCount  , 2 ) ;rdr.fldH( ref FByLayer , 3 ) ;rdr.fldH( ref FByBlock , 3 )  ;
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
		public TDWG_LineTypeControl(
			TDWG_ObjectSuperType _superType
		) : base(_superType)
		{
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_LineTypeControl.MetaClass fInstance;
			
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
					return typeof(TDWG_LineTypeControl);
				}
			}
			
			override public System.Object @new(
				TDWG_ObjectSuperType _superType
			)
			{
				return new TDWG_LineTypeControl( _superType);
			}
		}
	}
	
}
