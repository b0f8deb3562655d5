using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
#region DRAROVEL_Transform

    /// <summary>
    /// Transformation abstract object.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public abstract class DRAROVEL_Transform : DRAROVEL_Object
    {
        /// <summary>
        /// Transformation abstract object.
        /// </summary>
        public DRAROVEL_Transform(

        )
        { bModified = false; }

        /// <summary>
        /// True if transformation is active.
        /// </summary>
        protected bool               bActive ;

        /// <summary>
        /// True if transformation is modified.
        /// </summary>
        protected bool               bModified ;

        /// <summary>
        /// Cutting polygon in WGS84 format.
        /// </summary>
        protected string               sCuttingPolygon ;

        /// <summary>
        /// Cutting polygon in WGS84 format.
        /// </summary>
        public string CuttingPolygon
        {
            // The polygon text is stored as given, without any parsing or validation.
            get { return sCuttingPolygon ; }
            set { sCuttingPolygon = value ; }
        }

        /// <summary>
        /// Transform a point from the source coordinates to the destination coordinate system.
        /// </summary>
        /// <param name="_ptg">Location in source coordinate system</param>
        /// <returns>Transformed point</returns>
        public abstract
            DRAROVEL_Point   Transform
                            ( DRAROVEL_Point _ptg
                            ) ;

        /// <summary>
        /// Transforms a point from the destination coordinate system to the source coordinate system.
        /// </summary>
        /// <param name="_ptg">Point to be transformed</param>
        /// <returns>Transformed point</returns>
        public abstract
            DRAROVEL_Point   Untransform
                            ( DRAROVEL_Point _ptg
                            ) ;

        /// <summary>
        /// True if transformation must be saved.
        /// </summary>
        /// <returns>
        /// True if transformation must be saved.
        /// </returns>
        public virtual bool MustSave(
        )
        {
            // The base version only reports bModified. Derived classes can widen this check.
            return bModified ;
        }

        /// <summary>
        /// Active flag.
        /// </summary>
        public bool Active
        {

            // bActive is never set in any constructor shown, so it starts out false.
            get { return bActive ; }
            set { bActive = value ; }
        }

        /// <summary>
        /// Load transformation from a file.
        /// </summary>
        /// <param name="_path">File path to a file to load transformation from. If empty caller
        ///                     should determine the way to find out which file to open.
        /// </param>
        public virtual void LoadFromFile(
            String  _path
        ) {
        }
        /// <summary>
        /// Save transformation to a file.
        /// </summary>
        /// <param name="_path">File path to a file to save transformation into. If empty caller
        ///                     should determine the way to find out which file to save into.
        /// </param>
        public virtual void SaveToFile(
            String  _path
        ) {
        }

        /// <summary>
        /// Transforms a point from the source coordinate system to the destination coordinate system (3D version).
        /// </summary>
        /// <param name="_ptg">Location in source coordinate system</param>
        public abstract
            void         Transform3D_Ref
                            ( ref DRAROVEL_Point3D _ptg
                            ) ;

        /// <summary>
        /// Transforms a point from the destination coordinate system to the source coordinate system (3D version).
        /// </summary>
        /// <param name="_ptg">Point to be transformed</param>
        public abstract
            void         Untransform3D_Ref
                            ( ref DRAROVEL_Point3D _ptg
                            ) ;


    }

#endregion DRAROVEL_Transform

#region DRAROVEL_TransformGCP

    /// <summary>
    /// Transformation abstract ground control points object.
    /// </summary>
    /// <remarks>
    /// Minimum number of points defines abstract order of transformation:
    /// 1 - Moving
    /// 2 - Moving and Scaling
    /// 3 - Affine
    /// 4 - Affine Projective
    /// <para>
    /// In one dimensional coordinate system - like points on river:
    /// 1 - Moving
    /// 2 - Moving and Scaling
    /// 3 - Second order polynomial
    /// 4 - Third order polynomial
    /// </para>
    /// </remarks>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public abstract class DRAROVEL_TransformGCP : DRAROVEL_Transform
    {
        /// <summary>
        /// DRAROVEL_TransformGCP object.
        /// </summary>
        public DRAROVEL_TransformGCP(
        )
        {
            // A new GCP transform starts with an empty list, unprepared and already marked as
            // modified, so MustSave reports true before any point is added. The base constructor
            // leaves bModified false.
            lstGCPPoints = new DRAROVEL_ObjectList();
            bPrepared = false;
            bModified = true;
        }

        /// <summary>
        /// GCP list.
        /// </summary>
        protected DRAROVEL_ObjectList   lstGCPPoints ;

        /// <summary>
        /// RMS factor for transformation. Unit is unchanged.
        /// </summary>
        protected double             FRMS ;

        /// <summary>
        /// Transformation error - negative value means error.
        /// </summary>
        protected int                FError ;

        /// <summary>
        /// True if transformation is prepared.
        /// </summary>
        protected bool               bPrepared ;

        /// <summary>
        /// Destroy object.
        /// </summary>
        protected override void doDestroy(
        )
        {
            // Clear runs before the list is freed, because it calls lstGCPPoints.Clear() and needs
            // the list to still exist.
            Clear();
            // FreeObject takes the list through an object reference, so it is copied to a local
            // first and the result is cast back into the field afterwards.
            object obj = lstGCPPoints ;
            __Global.FreeObject( ref obj ) ;
            lstGCPPoints = obj as DRAROVEL_ObjectList ;

            // The base destroy step runs last, after this class has released its own list.
            base.doDestroy();
        }

                                                                        // Get points count
        protected virtual int getPointsCount(
        )
        {
            // Derived classes can override this count. PointsCount reads this method rather than
            // the list directly.
            return lstGCPPoints.Count;
        }

                                                                        // Get point source
        protected virtual DRAROVEL_Point getPointsSrc(
            int    _index
        ) {
            // The index is passed straight to the list with no range check. The "as" cast gives
            // null if the item is not a T_pointGCP, and reading Src would then fail.
            T_pointGCP ptg = lstGCPPoints[ _index ] as T_pointGCP;
            return ptg.Src;
        }

                                                                        // Set point source
        protected virtual void setPointsSrc(
            int    _index,
            DRAROVEL_Point _value
        ) {
            // Changing a source point makes the prepared solution invalid and marks the transform
            // as needing a save.
            T_pointGCP ptg = lstGCPPoints[ _index ] as T_pointGCP;
            ptg.Src =_value;
            // Every setter below resets bPrepared and sets bModified in the same way as this one.
            // A new setter should keep that rule.
            bPrepared = false;
            bModified = true;
        }

                                                                        // Get point destination
        protected virtual DRAROVEL_Point getPointsDst(
            int    _index
        ) {
            T_pointGCP ptg = lstGCPPoints[ _index ] as T_pointGCP;
            return ptg.Dst;
        }

                                                                        // Set point destination
        protected virtual void setPointsDst(
            int   _index,
            DRAROVEL_Point _value
        ) {
            // This resets preparation in the same way as the source setter. The source and
            // destination for one index stay in a single T_pointGCP.
            T_pointGCP ptg = lstGCPPoints[_index] as T_pointGCP;
            ptg.Dst = _value;
            bPrepared = false;
            bModified = true;
        }

                                                                        // Get point active
        protected virtual bool getPointsActive(
            int    _index
        ) {
            T_pointGCP ptg = lstGCPPoints[ _index ] as T_pointGCP;
            return ptg.Active;
        }

                                                                        // Set point active
        protected virtual void setPointsActive(
            int    _index,
            bool _value
        ) {
            // Turning a pair on or off changes which pairs take part, so the transform must be
            // prepared again.
            T_pointGCP ptg = lstGCPPoints[ _index ] as T_pointGCP;
            ptg.Active = _value;
            bPrepared = false;
            bModified = true;
        }

                                                                        // Get point id
        protected virtual int getPointsUid(
            int    _index
        ) {
            T_pointGCP ptg = lstGCPPoints[_index] as T_pointGCP;
            return ptg.Uid;
        }

                                                                        // Set point id
        protected virtual void setPointsUid(
            int   _index,
            int   _value
        ) {
            // A uid change also counts as a modification, even though it does not alter any
            // coordinates.
            T_pointGCP ptg = lstGCPPoints[_index] as T_pointGCP;
            ptg.Uid = _value;
            bPrepared = false;
            bModified = true;
        }

        /// <summary>
        /// Clear all points.
        /// </summary>
        public virtual void Clear(
        ) {
            // Removing every pair changes the fit, so the transform is marked unprepared.
            // bModified is set so that the emptied point set gets saved.
            lstGCPPoints.Clear() ;
            bPrepared = false;
            bModified = true;
        }

        /// <summary>
        /// Add a new transformation pair to the list.
        /// </summary>
        /// <param name="_src">Source point</param>
        /// <param name="_dst">Destination point</param>
        /// <param name="_uid">Unique point index to be used in Trace/Untrace</param>
        public void AddPoint(
            DRAROVEL_Point _src ,
            DRAROVEL_Point _dst ,
            int      _uid
        ) {
            // Pairs added through this overload always start active.
            AddPoint( _src, _dst, _uid, true );
        }

        /// <summary>
        /// Add a new transformation pair to the list.
        /// </summary>
        /// <param name="_src">Source point.</param>
        /// <param name="_dst">Destination point.</param>
        /// <param name="_uid">Unique point index to be used in Trace/Untrace.</param>
        /// <param name="_active">True to be set as active.</param>
        public void AddPoint(
            DRAROVEL_Point _src ,
            DRAROVEL_Point _dst ,
            int      _uid   ,
            bool     _active
        ) {
            T_pointGCP ptg ;

            ptg         = new T_pointGCP() ;
            ptg.Src     = _src             ;
            ptg.Dst     = _dst             ;
            ptg.Uid     = _uid             ;
            ptg.Active  = _active          ;

            // Pairs are appended in call order, and each pair's index is its position in the list.
            // The uid is stored as given and is not checked for duplicates.
            lstGCPPoints.Add( ptg );
            // Any change to the point set makes the derived solution out of date. bPrepared is
            // reset so it gets recomputed, and bModified is set so the change gets saved.
            bPrepared = false;
            bModified = true;
        }

        /// <summary>
        /// Transformation error - negative value means error.
        /// </summary>
        public int Error
        {
            get {
                // A negative value means the last preparation failed. No code here sets FError, so
                // it keeps its default of zero until a derived class assigns it.
                return FError;
            }
        }

        /// <summary>
        /// RMS factor for transformation. Unit is unchanged.
        /// </summary>
        public double RMS
        {
            get {
                // The value is in the same units as the points. Like FError, it is zero until a
                // derived class sets it.
                return FRMS;
            }
        }

        /// <summary>
        /// Number of points in the GCP list.
        /// </summary>
        public int PointsCount
        {
            get {
                // The value goes through the virtual getter so that overrides in derived classes
                // take effect.
                return getPointsCount();
            }
        }

        /// <summary>
        /// Get or set transformation source point according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [IndexerName( "PointsSrc" )]
        public DRAROVEL_Point this[int _index]
        {
            get {
                // Through IndexerName, this indexer is exposed to other .NET languages as
                // PointsSrc. Its setter goes through setPointsSrc, so it also resets preparation.
                return getPointsSrc( _index );
            }
            set {
                setPointsSrc( _index, value );
            }
        }

        /// <summary>
        /// Get or set transformation destination point according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public DRAROVEL_Point get_PointsDst( 
            int _index
        ) {
            // Together with set_PointsDst, this [SpecialName] pair provides an indexed PointsDst
            // property without a second C# indexer.
            return getPointsDst( _index );
        }

        /// <summary>
        /// Get or set transformation destination point according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public void set_PointsDst(
            int         _index,
            DRAROVEL_Point  value
        ) {
            setPointsDst( _index, value );
        }

        /// <summary>
        /// Get or set point activity flag according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public bool get_PointsActive(
            int _index
        ) {
            // This works like the PointsDst accessors, but for the active flag of a pair.
            return getPointsActive( _index );
        }

        /// <summary>
        /// Get or set point activity flag according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public void set_PointsActive(
            int         _index,
            bool        value
        ) {
            setPointsActive( _index, value );
        }

        /// <summary>
        /// Get or set point unique identifier according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public int get_PointsUid(
            int _index
        ) {
            // This works like the PointsDst accessors, but for the pair's uid.
            return getPointsUid( _index );
        }

        /// <summary>
        /// Get or set point unique identifier according to index.
        /// </summary>
        /// <param name="_index">Index of point to access.</param>
        [SpecialName]
        public void set_PointsUid(
            int         _index,
            int         value
        ) {
            setPointsUid( _index, value );
        }
    }
#endregion DRAROVEL_TransformGCP

}                               // namespace LorlaRel.NDK
