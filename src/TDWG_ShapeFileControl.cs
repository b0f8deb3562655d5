/*
 * Reads a shape file control object: an entry count, then after seekToHandles one handle, the
 * handle taken by readXDicObjHandle, and FObjectCount handles into FShapeFileHandles. A singleton
 * MetaClass, created once in its static constructor, reports the type and builds instances through
 * @new.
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


	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_ShapeFileControl : TDWG_Object
	{
		private UInt32 FObjectCount;

		private TDWG_ObjectRef[] FShapeFileHandles;

		private TDWG_ObjectRef nullHandle;

		override public void ReadObject(
		)
		{
			// Each call advances the shared reader rdr, so the sequence is fixed. When
			// FObjectCount is zero, readVectorHandle is still called and receives a count of zero.
			readObjectHeader();rdr.fldBS( ref FObjectCount ) ;seekToHandles() ;rdr.fldH( ref nullHandle , 4) ;readXDicObjHandle(3) ;readVectorHandle( ref FShapeFileHandles , FObjectCount  , 2 )  ;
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
		public TDWG_ShapeFileControl(
			TDWG_ObjectSuperType _superType
		) : base(_superType)
		{
		}

		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)] public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// Set once by the static constructor and returned by both Instance and GetMetaClass,
			/// so every object of this type shares it.
			/// </summary>
			internal static readonly TDWG_ShapeFileControl.MetaClass fInstance;
			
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
					return typeof(TDWG_ShapeFileControl);
				}
			}
			
			override public System.Object @new(
				TDWG_ObjectSuperType _superType
			)
			{
				return new TDWG_ShapeFileControl( _superType);
			}
		}
	}
	
}
