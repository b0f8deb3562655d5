using System;

namespace LorlaRel.NDK
{
	internal  class T_Field
	{
		public  int FField;

		public  object FValue;

		public  T_Field(int _field, object _value)
		{
			FValue = _value;
			FField = _field;
		}
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Owns a list of thread storages, guarded by the inherited thread lock, and frees the list
	/// together with itself.
	/// </summary>
	internal class T_ThreadStorageList : LorlaRel.NDK.DRAROVEL_ThreadClass
	{
		private LorlaRel.NDK.DRAROVEL_ObjectList FList    ;

		/// <summary>
		/// Used with destroy the all object properties then object itself.
		/// </summary>
		protected  override void doDestroy()
		{
			// FreeObject takes a ref of type object, so the typed field goes through a local and
			// is written back, leaving FList with whatever FreeObject left in it before the base
			// class tears down.
			object a = FList;
			__Global.FreeObject(ref a);
			FList = (LorlaRel.NDK.DRAROVEL_ObjectList)a;
			// The list is freed before the base teardown so the storages it holds are released
			// while the thread class is still intact.
			base.doDestroy();
		}

		public  T_ThreadStorageList()
		{
			FList = new LorlaRel.NDK.DRAROVEL_ObjectList();
		}

		/// <summary>
		/// Creates a storage and registers it in the list under the thread lock, so concurrent
		/// callers never add to FList at the same time; the list keeps the storage for as long as
		/// this object lives.
		/// </summary>
		public  DRAROVEL_ThreadStorage New()
		{
			// The lock is taken before the try so UnlockThread in finally only runs once the lock
			// is actually held.
			this.LockThread();
			DRAROVEL_ThreadStorage c;
			try
			{
				c = new DRAROVEL_ThreadStorage();
				FList.Add(c);
			}
			finally
			{
				this.UnlockThread();
			}
			// Returned outside the lock; the storage is already in the list, so a failure after
			// this point cannot leave it unregistered.
			return c;
		}
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Internal proxy class for implementing IComparer&lt;object>
	/// </summary>
	internal  class T_listSortCompareWrapper : System.Collections.Generic.IComparer<object>
	{
		private LorlaRel.RTL.TListSortCompare FComparer    ;

		public  T_listSortCompareWrapper(LorlaRel.RTL.TListSortCompare _comparer)
		{
			FComparer = _comparer;
		}

		/// <summary>
		/// With no comparer set every pair compares as 0, so a sort treats all items as equal
		/// instead of throwing.
		/// </summary>
		public  int Compare(object _item1, object _item2)
		{
			int a = default;
			if (FComparer != null)
			{
				a = FComparer(_item1, _item2);
			}
			return a;
		}
	}
}
namespace LorlaRel.NDK
{
	internal  class T_stringsItem
	{
		/// <summary>
		/// String part of the item.
		/// </summary>
		public  string FString;

		/// <summary>
		/// Object part of the item.
		/// </summary>
		public  object FObject;

		public  T_stringsItem(string _string, object _object)
		{
			FString = _string;
			FObject = _object;
		}
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Pending per-part edit: whether a part must be created or deleted, and the point to add.
	/// </summary>
	internal struct DRAROVEL_EditorPartState
	{
		internal  bool MustCreate;

		internal  bool MustDelete;

		internal  LorlaRel.NDK.DRAROVEL_Point3D PointToAdd;
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Parameters with data about findign snap point.
	/// </summary>
	public  class DRAROVEL_EditorSnapPointEventArgs : System.EventArgs
	{
		private  LorlaRel.NDK.DRAROVEL_Point3D FPtg    ;

		private  double FPrec    ;

		/// <summary>
		/// Proj and Dist are writable so snap handlers can return an adjusted projection and
		/// distance; Ptg and Prec are read-only.
		/// </summary>
		private  LorlaRel.NDK.DRAROVEL_Point3D FProj    ;

		private  double FDist    ;

		/// <summary>
		/// Standard constructor.
		/// </summary>
		/// <param name="_ptg">snap point</param>
		/// <param name="_prec">snap precision</param>
		/// <param name="_proj">projected point</param>
		/// <param name="_dist">distance</param>
		public  DRAROVEL_EditorSnapPointEventArgs(LorlaRel.NDK.DRAROVEL_Point3D _ptg, double _prec, LorlaRel.NDK.DRAROVEL_Point3D _proj, double _dist)
		{
			FPtg = _ptg;
			FPrec = _prec;
			FProj = _proj;
			FDist = _dist;
		}

		/// <summary>
		/// Snaping point.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Ptg
		{
			get
			{
				return FPtg;
			}
		}

		/// <summary>
		/// Precision in map units.
		/// </summary>
		public  double Prec
		{
			get
			{
				return FPrec;
			}
		}

		/// <summary>
		/// Projected point.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Point3D Proj { get { return FProj; } set { FProj = value; } }

		/// <summary>
		/// Distance between snap point and snaped point.
		/// </summary>
		public  double Dist { get { return FDist; } set { FDist = value; } }
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Working state for a point edit: a point buffer with its used Count and current Pos, the
	/// pending action, and where the mouse drag started.
	/// </summary>
	internal struct DRAROVEL_EditorPointState
	{
		internal  LorlaRel.NDK.DRAROVEL_Point3D[] Buf;

		internal  int Count;

		internal  int Pos;

		internal  LorlaRel.NDK.DRAROVEL_EditorAction Action;

		internal  bool MustDeleteOrMove;

		internal  LorlaRel.NDK.DRAROVEL_Point3D Point;

		internal  System.Drawing.Point MouseStart;

		internal  bool WasMouseBegin;
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Stores editor style.
	/// </summary>
	public  class DRAROVEL_EditorStyle : LorlaRel.RTL.TPersistent
	{
		private  LorlaRel.NDK.DRAROVEL_BrushStyle FBrushStyle    ;

		private  System.Drawing.Color FBrushColor    ;

		private  LorlaRel.NDK.DRAROVEL_PenStyle FPenStyle    ;

		private  System.Drawing.Color FPenColor    ;

		private  int FPenWidth    ;

		/// <summary>
		/// Brush style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_BrushStyle BrushStyle { get { return FBrushStyle; } set { FBrushStyle = value; } }

		/// <summary>
		/// Brush color.
		/// </summary>
		public  System.Drawing.Color BrushColor { get { return FBrushColor; } set { FBrushColor = value; } }

		/// <summary>
		/// Pen style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_PenStyle PenStyle { get { return FPenStyle; } set { FPenStyle = value; } }

		/// <summary>
		/// Pen color.
		/// </summary>
		public  System.Drawing.Color PenColor { get { return FPenColor; } set { FPenColor = value; } }

		/// <summary>
		/// Pen width.
		/// </summary>
		public  int PenWidth { get { return FPenWidth; } set { FPenWidth = value; } }

		/// <summary>
		/// Create an instance.
		/// </summary>
		public  DRAROVEL_EditorStyle()
		{
		}
	}
}
namespace LorlaRel.NDK
{
	/// <summary>
	/// Stores editor points style.
	/// </summary>
	public  class DRAROVEL_EditorEditingPointsStyle : LorlaRel.RTL.TPersistent
	{
		private  LorlaRel.NDK.DRAROVEL_Font FPointsFont    ;

		private  LorlaRel.NDK.DRAROVEL_EditorStyle FActivePoints    ;

		private  LorlaRel.NDK.DRAROVEL_EditorStyle FInactivePoints    ;

		private  LorlaRel.NDK.DRAROVEL_EditorStyle FSelectedPoints    ;

		private  LorlaRel.NDK.DRAROVEL_EditorStyle FPoints3D    ;

		private  LorlaRel.NDK.DRAROVEL_EditorStyle FTrackingPoints    ;

		/// <summary>
		/// Sets the points font.
		/// </summary>
		/// <param name="_value">points font</param>
		protected  internal void setPointsFont(LorlaRel.NDK.DRAROVEL_Font _value)
		{
			// Copies the font's settings into the existing FPointsFont rather than replacing the
			// reference, so holders of the old reference see the change; a null value is passed
			// straight to Assign.
			FPointsFont.Assign(_value);
		}

		/// <summary>
		/// Create an instance.
		/// </summary>
		public  DRAROVEL_EditorEditingPointsStyle()
		{
			// Every style gets its own instance so changing one kind of point never alters
			// another; the setters below replace references without copying.
			FActivePoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			FInactivePoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			FSelectedPoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			FPoints3D = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			FTrackingPoints = new LorlaRel.NDK.DRAROVEL_EditorStyle();
			FPointsFont = new LorlaRel.NDK.DRAROVEL_Font();
			FPointsFont.Name = "Arial";
			FPointsFont.Size = 7;
			// The colour goes through GisSafeColor and then ConvertColor to match the font's
			// colour type.
			FPointsFont.Color = __Global.ConvertColor(__Global.GisSafeColor(0x00FFFFFF));
			// An empty byte array gives an empty style set, so point labels are drawn with no
			// bold, italic or underline.
			FPointsFont.Style = new LorlaRel.RTL.Set<LorlaRel.RTL.TFontStyle>(new byte[0]);
		}

		/// <summary>
		/// Points font.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_Font PointsFont { get { return FPointsFont; } set { setPointsFont(value); } }

		/// <summary>
		/// Active point editing points style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle ActivePoints { get { return FActivePoints; } set { FActivePoints = value; } }

		/// <summary>
		/// Inactive points editing points style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle InactivePoints { get { return FInactivePoints; } set { FInactivePoints = value; } }

		/// <summary>
		/// Selected points editing points style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle SelectedPoints { get { return FSelectedPoints; } set { FSelectedPoints = value; } }

		/// <summary>
		/// Z points editing points style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle Points3D { get { return FPoints3D; } set { FPoints3D = value; } }

		/// <summary>
		/// Internal tracking points style.
		/// </summary>
		public  LorlaRel.NDK.DRAROVEL_EditorStyle TrackingPoints { get { return FTrackingPoints; } set { FTrackingPoints = value; } }
	}
}
