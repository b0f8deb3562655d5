/*
 * Builds a layer that stands in for an owner layer held in ParentLayer, so that most of its state
 * and behaviour are the owner's. Each getter first tests ParentLayer for null. With an owner
 * present it reads the owner's public property, and each setter writes through to the owner;
 * otherwise both fall back to the inherited base implementation. A smaller group passes straight
 * to the base whether or not an owner exists: caption, name, the tag values, active, collapsed,
 * sub-layer list, the parent link itself and the viewer getter. The public operations (open,
 * paint, draw, save, lock, projection, config, coordinate-system setters) are delegated to the
 * owner. Without one they do nothing, return false, or return a zero point. Instances are created
 * through the nested MetaClass singleton.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    /// <summary>
    /// LayoutKind.Auto lets the runtime order fields freely, which is already the default for C#
    /// classes. CharSet.Auto only matters if strings held by this type are marshaled to native
    /// code.
    /// </summary>
    [StructLayout( LayoutKind.Auto,
                   CharSet = CharSet.Auto )]
    internal class DRAROVEL_SubLayer : DRAROVEL_LayerAbstract {
        /// <summary>
        /// The null test runs on every call rather than being cached. Assigning or clearing
        /// ParentLayer therefore switches the reported path immediately between the owner's value
        /// and the base value.
        /// </summary>
        protected override String getPath (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Path
                   : base.getPath(
                     ) ;
        }

        /// <summary>
        /// With an owner, only the owner is written and the base storage keeps whatever it held
        /// before. That older value reappears if ParentLayer is later cleared. Every if/else setter
        /// below follows this same rule.
        /// </summary>
        protected override void setPath (
            String _value
        ) {
            if ( ParentLayer != null )
                ParentLayer.Path = _value ;
            else
                 base.setPath(
                   _value
                 ) ;
        }

        /// <summary>
        /// Forwards to the owner's Stream property when an owner exists, so reads from a sub layer
        /// and from its owner go through the same property.
        /// </summary>
        protected override Stream getStream (
        ) {
      return ParentLayer != null
             ? ParentLayer.Stream
             : base.getStream(
               ) ;
        }

        protected override void setStream (
            Stream _value
        ) {
            if ( ParentLayer != null )
                ParentLayer.Stream = _value ;
            else
                 base.setStream(
                   _value
                 ) ;
        }

        /// <summary>
        /// Caption ignores the owner entirely and always uses the inherited storage. A sub layer
        /// can therefore show its own caption while sharing the owner's data, path and extent.
        /// </summary>
        protected override String getCaption (
        ) {
            return base.getCaption(
                   ) ;
        }

        protected override void setCaption (
            String _value
        ) {
            base.setCaption(
              _value
            ) ;
        }

        /// <summary>
        /// The tag accessors here, TagPointer and TagInternal are plain pass-throughs to the base.
        /// They stay per instance even under an owner.
        /// </summary>
        protected override int getTag (
        ) {
            return base.getTag(
                   ) ;
        }

        protected override void setTag (
            int _value
        ) {
            base.setTag(
              _value
            ) ;
        }

        protected override Object getTagPointer (
        ) {
            return base.getTagPointer(
                   ) ;
        }

        protected override void setTagPointer (
            Object _value
        ) {
            base.setTagPointer(
              _value
            ) ;
        }

        protected override int getTagInternal (
        ) {
            return base.getTagInternal(
                   ) ;
        }

        protected override void setTagInternal (
            int _value
        ) {
            base.setTagInternal(
              _value
            ) ;
        }

        /// <summary>
        /// Name is not forwarded, so two sub layers of the same owner can carry different names.
        /// </summary>
        protected override String getName (
        ) {
            return base.getName(
                   ) ;
        }

        protected override void setName (
            String _value
        ) {
            base.setName(
              _value
            ) ;
        }

        /// <summary>
        /// Read-only forward: only the getter is overridden here. With no owner, the base value is
        /// returned.
        /// </summary>
        protected override String getFileInfo (
        ) {
            return ParentLayer != null
                   ? ParentLayer.FileInfo
                   : base.getFileInfo(
                     ) ;
        }

        /// <summary>
        /// Comments are shared with the owner. Setting them on a sub layer changes what the owner
        /// and every other sub layer of that owner report.
        /// </summary>
        protected override String getComments (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Comments
                   : base.getComments(
                     ) ;
        }

        protected override void setComments (
            String _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Comments = _value ;
            else
                 base.setComments(
                   _value
                 ) ;
        }

        /// <summary>
        /// IsLocked, IsOpened and DirectMode report the owner's state. Lock, Unlock and Open below
        /// also act on the owner, so these flags follow those calls.
        /// </summary>
        protected override bool getIsLocked (
        ) {
            return ParentLayer != null
                   ? ParentLayer.IsLocked
                   : base.getIsLocked(
                     ) ;
        }

        protected override bool getIsOpened (
        ) {
            return ParentLayer != null
                   ? ParentLayer.IsOpened
                   : base.getIsOpened(
                     ) ;
        }

        protected override bool getDirectMode (
        ) {
            return ParentLayer != null
                   ? ParentLayer.DirectMode
                   : base.getDirectMode(
                     ) ;
        }

        /// <summary>
        /// Age comes from the owner when one exists; otherwise from the base.
        /// </summary>
        protected override DateTime getAge (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Age
                   : base.getAge();
        }

        /// <summary>
        /// The sub type is the owner's, so code that branches on SubType treats a sub layer like
        /// its owner.
        /// </summary>
        protected override DRAROVEL_LayerSubType getSubType (
        ) {
            return ParentLayer != null
                   ? ParentLayer.SubType
                   : base.getSubType(
                     ) ;
        }

        /// <summary>
        /// Unlike most getters, Viewer is read only from the base storage, even when an owner
        /// exists.
        /// </summary>
        protected override DRAROVEL_Viewer getViewer (
        ) {
            return base.getViewer(
                   ) ;
        }

        /// <summary>
        /// There is no else branch, so the base is written in every case and the owner is written
        /// too when present. This is needed because the getter above reads only the base. Skipping
        /// the base write would make Viewer read back a stale value under an owner.
        /// </summary>
        protected override void setViewer (
            DRAROVEL_Viewer _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Viewer = _value ;

            base.setViewer(
              _value
            ) ;
        }

        /// <summary>
        /// The config file object is the owner's whenever an owner is set.
        /// </summary>
        protected override DRAROVEL_Ini getConfigFile (
        ) {
            return ParentLayer != null
                   ? ParentLayer.ConfigFile
                   : base.getConfigFile(
                     ) ;
        }

        /// <summary>
        /// Extent is shared with the owner. RecalcExtent further down also runs on the owner, so a
        /// recalculated extent shows up here.
        /// </summary>
        protected override DRAROVEL_Extent getExtent (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Extent
                   : base.getExtent(
                     ) ;
        }

        protected override void setExtent (
            DRAROVEL_Extent _value
        ) {
            if ( ParentLayer != null )
                ParentLayer.Extent = _value ;
            else
                 base.setExtent(
                   _value
                 ) ;
        }

        /// <summary>
        /// ProjectedExtent follows the same owner-first rule. RecalcProjectedExtent is likewise
        /// delegated to the owner.
        /// </summary>
        protected override DRAROVEL_Extent getProjectedExtent (
        ) {
            return ParentLayer != null
                   ? ParentLayer.ProjectedExtent
                   : base.getProjectedExtent(
                     ) ;
        }

        protected override void setProjectedExtent (
            DRAROVEL_Extent _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.ProjectedExtent = _value ;
            else
                 base.setProjectedExtent(
                   _value
                 ) ;
        }

        /// <summary>
        /// Active is kept per instance through the base, so switching one sub layer on or off does
        /// not touch the owner's Active through this class.
        /// </summary>
        protected override bool getActive (
        ) {
            return base.getActive(
                   ) ;
        }

        protected override void setActive (
            bool _value
        ) {
            base.setActive(
              _value
            ) ;
        }

        /// <summary>
        /// LabelsOnTop is shared: setting it on a sub layer writes the owner's value when an owner
        /// exists.
        /// </summary>
        protected override bool getLabelsOnTop (
        ) {
            return ParentLayer != null
                   ? ParentLayer.LabelsOnTop
                   : base.getLabelsOnTop(
                     ) ;
        }

        protected override void setLabelsOnTop (
            bool _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.LabelsOnTop = _value ;
            else
                base.setLabelsOnTop(
                   _value
                 ) ;
        }

        /// <summary>
        /// HideFromLegend is read from and written to the owner when present.
        /// </summary>
        protected override bool getHideFromLegend (
        ) {
            return ParentLayer != null
                   ? ParentLayer.HideFromLegend
                   : base.getHideFromLegend(
                     ) ;
        }

        protected override void setHideFromLegend (
            bool _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.HideFromLegend = _value ;
            else
                 base.setHideFromLegend(
                   _value
                 ) ;
        }

        /// <summary>
        /// Collapsed, like Active, always uses the base storage and is never forwarded.
        /// </summary>
        protected override bool getCollapsed(
        ) {
            return base.getCollapsed(
                   ) ;
        }

        protected override void setCollapsed (
            bool _value
        ) {
            base.setCollapsed(
              _value
            ) ;
        }

        /// <summary>
        /// ZOrder is the owner's, so all sub layers of one owner report the same number. Setting it
        /// on any of them moves the owner.
        /// </summary>
        protected override int getZOrder (
        ) {
            return ParentLayer != null
                   ? ParentLayer.ZOrder
                   : base.getZOrder(
                     ) ;
        }

        protected override void setZOrder (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.ZOrder = _value ;
            else
                 base.setZOrder(
                   _value
                 ) ;
        }

        /// <summary>
        /// ZOrderEx is shared with the owner on the same terms as ZOrder.
        /// </summary>
        protected override int getZOrderEx (
        ) {
            return ParentLayer != null
                   ? ParentLayer.ZOrderEx
                   : base.getZOrderEx(
                     ) ;
        }

        protected override void setZOrderEx (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.ZOrderEx = _value ;
            else
                base.setZOrderEx(
                   _value
                 ) ;
        }

        /// <summary>
        /// UseConfig is forwarded. It pairs with ReadConfig and WriteConfig below, which also run
        /// on the owner.
        /// </summary>
        protected override bool getUseConfig (
        ) {
            return ParentLayer != null
                   ? ParentLayer.UseConfig
                   : base.getUseConfig(
                     ) ;
        }

        protected override void setUseConfig (
            bool _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.UseConfig = _value ;
            else
                 base.setUseConfig(
                   _value
                 ) ;
        }

        /// <summary>
        /// Under an owner this returns the owner's ConfigName. Without an owner it
        /// returns this layer's own config name.
        /// </summary>
        protected override String getConfigName (
        ) {
            return ParentLayer != null
                   ? ParentLayer.ConfigName
                   : base.getConfigName();
        }

        /// <summary>
        /// The setter writes ConfigName on the owner, and the getter above reads it back from
        /// there when an owner exists.
        /// </summary>
        protected override void setConfigName (
            String _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.ConfigName = _value ;
            else
                 base.setConfigName(
                   _value
                 ) ;
        }

        /// <summary>
        /// IncrementalPaint and CachedPaint below are owner settings when an owner exists, matching
        /// Paint being delegated to the owner.
        /// </summary>
        protected override bool getIncrementalPaint (
        ) {
            return ParentLayer != null
                   ? ParentLayer.IncrementalPaint
                   : base.getIncrementalPaint(
                     ) ;
        }

        protected override void setIncrementalPaint (
            bool _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.IncrementalPaint = _value ;
            else
                 base.setIncrementalPaint(
                   _value
                 ) ;
        }

        protected override bool getCachedPaint (
        ) {
            return ParentLayer != null
                   ? ParentLayer.CachedPaint
                   : base.getCachedPaint(
                     ) ;
        }

        protected override void setCachedPaint (
            bool _value
        ) {
            if ( ParentLayer != null )
                ParentLayer.CachedPaint = _value ;
            else
                 base.setCachedPaint(
                   _value
                 ) ;
        }

        /// <summary>
        /// No range check is made here: the value reaches the owner's Transparency, or the base,
        /// unchanged.
        /// </summary>
        protected override int getTransparency (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Transparency
                   : base.getTransparency(
                     ) ;
        }

        protected override void setTransparency (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Transparency = _value ;
            else
                 base.setTransparency(
                   _value
                 ) ;
        }

        /// <summary>
        /// Addition is forwarded unchanged in both directions.
        /// </summary>
        protected override int getAddition (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Addition
                   : base.getAddition(
                     ) ;
        }

        protected override void setAddition (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Addition = _value ;
            else
                 base.setAddition(
                   _value
                 ) ;
        }

        /// <summary>
        /// DormantMode is shared. Alive and Dormant further down also act on the owner.
        /// </summary>
        protected override DRAROVEL_LayerDormantMode getDormantMode (
        ) {
            return ParentLayer != null
                   ? ParentLayer.DormantMode
                   : base.getDormantMode(
                     ) ;
        }

        protected override void setDormantMode (
            DRAROVEL_LayerDormantMode _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.DormantMode = _value ;
            else
                 base.setDormantMode(
                   _value
                 ) ;
        }

        /// <summary>
        /// CodePage and OutCodePage are both taken from and written to the owner when one exists.
        /// </summary>
        protected override int getCodePage (
        ) {
            return ParentLayer != null
                   ? ParentLayer.CodePage
                   : base.getCodePage(
                     ) ;
        }

        protected override void setCodePage (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.CodePage = _value ;
            else
                 base.setCodePage(
                   _value
                 ) ;
        }

        protected override int getOutCodePage (
        ) {
            return ParentLayer != null
                   ? ParentLayer.OutCodePage
                   : base.getOutCodePage(
                     ) ;
        }

        protected override void setOutCodePage (
            int _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.OutCodePage = _value ;
            else
                 base.setOutCodePage(
                   _value
                 ) ;
        }

        /// <summary>
        /// The owner's value is read through its GdiCharSet property, while the fallback is the
        /// base getCharset. Only the read is redirected in this class.
        /// </summary>
        protected override byte getCharset (
        ) {
            return ParentLayer != null
                   ? ParentLayer.GdiCharSet
                   : base.getCharset(
                     ) ;
        }

        /// <summary>
        /// The sub-layer list and its field name stay per instance. The owner's list is never
        /// consulted here.
        /// </summary>
        protected override DRAROVEL_ObjectList getSubLayers (
        ) {
            return base.getSubLayers(
                   ) ;
        }

        protected override void setSubLayers (
            DRAROVEL_ObjectList _value
        ) {
            base.setSubLayers(
              _value
            ) ;
        }

        protected override String getSubLayersField (
        ) {
            return base.getSubLayersField(
                   ) ;
        }

        protected override void setSubLayersField (
            String _value
        ) {
            base.setSubLayersField(
              _value
            ) ;
        }

        /// <summary>
        /// The parent link itself lives in the base storage. Every forwarding method in this class
        /// depends on it being non-null.
        /// </summary>
        protected override DRAROVEL_LayerAbstract getParentLayer (
        ) {
            return base.getParentLayer(
                   ) ;
        }

        protected override void setParentLayer (
            DRAROVEL_LayerAbstract _value
        ) {
            base.setParentLayer(
              _value
            ) ;
        }

        /// <summary>
        /// The coordinate system is the owner's. SetCSByWKT, SetCSByEPSG and SetCSByWKTFile below
        /// also go to the owner.
        /// </summary>
        protected override DRAROVEL_CSCoordinateSystem getCS (
        ) {
            return ParentLayer != null
                   ? ParentLayer.CS
                   : base.getCS(
                     ) ;
        }

        protected override void setCS (
            DRAROVEL_CSCoordinateSystem _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.CS = _value ;
            else
                 base.setCS(
                   _value
                 ) ;
        }

        /// <summary>
        /// MultiUserMode is read from and written to the owner when present.
        /// </summary>
        protected override DRAROVEL_MultiUser getMultiUserMode (
        ) {
            return ParentLayer != null
                   ? ParentLayer.MultiUserMode
                   : base.getMultiUserMode(
                     ) ;
        }

        protected override void setMultiUserMode (
            DRAROVEL_MultiUser _value
        ) {
            if ( ParentLayer != null )
                 ParentLayer.MultiUserMode = _value ;
            else
                 base.setMultiUserMode(
                   _value
                 ) ;
        }

        /// <summary>
        /// Read-only forward of IsReadOnly; with no owner the base answer is returned.
        /// </summary>
        protected override bool getIsReadOnly (
        ) {
            return ParentLayer != null
                   ? ParentLayer.IsReadOnly
                   : base.getIsReadOnly(
                     ) ;
        }

        /// <summary>
        /// Params is forwarded in both directions when an owner exists.
        /// </summary>
        protected override DRAROVEL_ParamsSection getParams (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Params
                   : base.getParams(
                     ) ;
        }

        protected override void setParams (
            DRAROVEL_ParamsSection _value
        ) {
            if ( ParentLayer != null )
                ParentLayer.Params = _value ;
            else
                base.setParams(
                   _value
                 ) ;
        }

        /// <summary>
        /// ParamsList is read from the owner when present, with no setter override here.
        /// </summary>
        protected override DRAROVEL_ParamsList getParamsList(
        ) {
            return ParentLayer != null
                   ? ParentLayer.ParamsList
                   : base.getParamsList(
                     ) ;
        }

        /// <summary>
        /// Without an owner nothing happens and base.Open is not called. The sub layer never opens
        /// by itself, and IsOpened then reports the base value.
        /// </summary>
        public override void Open (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Open(
                 ) ;
        }

        /// <summary>
        /// Move and MoveEx pass the step to the owner unchanged. Without an owner the call does
        /// nothing.
        /// </summary>
        public override void Move (
            int _step
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Move(
                   _step
                 ) ;
        }

        public override void MoveEx (
            int _step
        ) {
            if ( ParentLayer != null )
                 ParentLayer.MoveEx(
                   _step
                 ) ;
        }

        /// <summary>
        /// The config methods act only on the owner. A sub layer with no owner neither reads nor
        /// writes any configuration.
        /// </summary>
        public override void ReadConfig (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.ReadConfig(
                 ) ;
        }

        public override void RereadConfig (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.RereadConfig(
                 ) ;
        }

        public override void WriteConfig (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.WriteConfig(
                 ) ;
        }

        /// <summary>
        /// Painting is the owner's. Without an owner the call is silently ignored.
        /// </summary>
        public override void Paint (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Paint(
                 ) ;
        }

        /// <summary>
        /// Returns the owner's Draw result, or false when no owner is set.
        /// </summary>
        public override bool Draw (
        ) {
            return ParentLayer != null
                   ? ParentLayer.Draw(
                     )
                   : false ;
        }

        /// <summary>
        /// Delegated to the owner; does nothing without one.
        /// </summary>
        public override void DrawEditingPoints (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.DrawEditingPoints(
                 ) ;
        }

        /// <summary>
        /// PaintLabel and PaintChart are delegated to the owner; both do nothing without one.
        /// </summary>
        public override void PaintLabel (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.PaintLabel(
                 ) ;
        }

        public override void PaintChart (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.PaintChart(
                 ) ;
        }

        /// <summary>
        /// DrawLabel and DrawChart return the owner's result, or false when there is no owner.
        /// </summary>
        public override bool DrawLabel (
        ) {
            return ParentLayer != null
                   ? ParentLayer.DrawLabel(
                     )
                   : false ;
        }

        public override bool DrawChart (
        ) {
            return ParentLayer != null
                   ? ParentLayer.DrawChart(
                     )
                   : false ;
        }

        /// <summary>
        /// RevertAll, SaveData and SaveAll are delegated to the owner, so saving through a sub
        /// layer saves the owner's data.
        /// </summary>
        public override void RevertAll (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.RevertAll(
                 ) ;
        }

        public override void SaveData (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.SaveData(
                 ) ;
        }

        public override void SaveAll (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.SaveAll(
                 ) ;
        }

        /// <summary>
        /// Returns false without an owner, so callers that ask before saving will skip an ownerless
        /// sub layer.
        /// </summary>
        public override bool MustSave(
        ) {
            return ParentLayer != null
                   ? ParentLayer.MustSave(
                     )
                   : false ;
        }

        /// <summary>
        /// Recalculation runs on the owner, whose Extent is what this class reports while the owner
        /// is set.
        /// </summary>
        public override void RecalcExtent (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.RecalcExtent(
                 ) ;
        }

        public override void RecalcProjectedExtent (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.RecalcProjectedExtent(
                 ) ;
        }

        /// <summary>
        /// Lock and Unlock act on the owner, matching IsLocked above.
        /// </summary>
        public override void Lock (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Lock(
                 ) ;
        }

        public override void Unlock (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Unlock(
                 ) ;
        }

        /// <summary>
        /// The owner updates the point in place through the ref parameter. Without an owner _ptg is
        /// returned to the caller untouched.
        /// </summary>
        public override void Project_Ref (
            ref DRAROVEL_Point _ptg
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Project_Ref(
                   ref _ptg
                 ) ;
        }

        /// <summary>
        /// Same in-place rule as Project_Ref, in the opposite direction. Without an owner _ptg is
        /// not changed.
        /// </summary>
        public override void Unproject_Ref (
            ref DRAROVEL_Point _ptg
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Unproject_Ref(
                   ref _ptg
                 ) ;
        }

        /// <summary>
        /// 3D variant of Project_Ref. Without an owner the point passes through unchanged.
        /// </summary>
        public override void Project3D_Ref (
            ref DRAROVEL_Point3D _ptg
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Project3D_Ref(
                   ref _ptg
                 ) ;
        }


        /// <summary>
        /// 3D variant of Unproject_Ref. Without an owner the point passes through unchanged.
        /// </summary>
        public override void Unproject3D_Ref(
            ref DRAROVEL_Point3D _ptg
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Unproject3D_Ref(
                   ref _ptg
                 ) ;
        }

        /// <summary>
        /// Unlike the ref form, the fallback is not the input. For example, Project of (10, 20)
        /// with no owner yields (0, 0).
        /// </summary>
        public override DRAROVEL_Point Project(
            DRAROVEL_Point _ptg
        ) {
            return ParentLayer != null
                   ? ParentLayer.Project(
                       _ptg
                     )
                   : __Global.GisPoint( 0, 0 ) ;
        }

        /// <summary>
        /// Without an owner this returns a fresh point built from four zero arguments, not the
        /// input point.
        /// </summary>
        public override DRAROVEL_Point3D Project3D(
            DRAROVEL_Point3D _ptg
        ) {
            return ParentLayer != null
                   ? ParentLayer.Project3D(
                       _ptg
                     )
                   : __Global.GisPoint3D( 0, 0, 0, 0 ) ;
        }

        /// <summary>
        /// Same rule as Project: the owner's result, or (0, 0) when there is no owner.
        /// </summary>
        public override DRAROVEL_Point Unproject(
            DRAROVEL_Point _ptg
        ) {
            return ParentLayer != null
                   ? ParentLayer.Unproject(
                       _ptg
                     )
                   : __Global.GisPoint( 0, 0 ) ;
        }

        /// <summary>
        /// Same rule as Project3D: the owner's result, or the all-zero 3D point when there is no
        /// owner.
        /// </summary>
        public override DRAROVEL_Point3D Unproject3D(
            DRAROVEL_Point3D _ptg
        ) {
            return ParentLayer != null
                   ? ParentLayer.Unproject3D(
                       _ptg
                     )
                   : __Global.GisPoint3D( 0, 0, 0, 0 ) ;
        }

        /// <summary>
        /// Alive and Dormant are delegated to the owner, in line with DormantMode being the owner's
        /// setting.
        /// </summary>
        public override void Alive (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Alive(
                 ) ;
        }

        public override void Dormant (
        ) {
            if ( ParentLayer != null )
                 ParentLayer.Dormant(
                 ) ;
        }

        /// <summary>
        /// Returns false with no owner. In that case _new_path keeps whatever value the caller
        /// passed in.
        /// </summary>
        public override bool PreRecognize (
            String       _path  ,
            ref String   _new_path
        ) {
            return ParentLayer != null
                   ? ParentLayer.PreRecognize(
                       _path      ,
                       ref _new_path
                     )
                    : false ;
        }

        /// <summary>
        /// The WKT string goes to the owner unchanged; without an owner the call does nothing.
        /// </summary>
        public override void SetCSByWKT (
            String _wkt
        ) {
            if ( ParentLayer != null )
                 ParentLayer.SetCSByWKT(
                   _wkt
                 ) ;
        }

        /// <summary>
        /// The EPSG code is passed through without checks; without an owner the call does nothing.
        /// </summary>
        public override void SetCSByEPSG (
            int _epsg
        ) {
            if ( ParentLayer != null )
                 ParentLayer.SetCSByEPSG(
                   _epsg
                 ) ;
        }

        /// <summary>
        /// The file path is handed to the owner; without an owner the call does nothing.
        /// </summary>
        public override void SetCSByWKTFile (
            String _path
        ) {
            if ( ParentLayer != null )
                 ParentLayer.SetCSByWKTFile(
                   _path
                 ) ;
        }

        /// <summary>
        /// Returns the nested singleton, so code that creates layers from a metaclass produces
        /// DRAROVEL_SubLayer objects.
        /// </summary>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
        ) {
          return MetaClass.fInstance ;
        }

        /// <summary>
        /// Metaclass used to create DRAROVEL_SubLayer instances by type. The new modifier hides the
        /// base MetaClass, so code that names DRAROVEL_SubLayer.MetaClass gets this one.
        /// </summary>
        [StructLayout( LayoutKind.Auto,
                       CharSet = CharSet.Auto )]
        new public class MetaClass : DRAROVEL_LayerAbstract.MetaClass
        {
            /// <summary>
            /// Created once when the type is initialised. Both Instance and GetMetaClass return
            /// this same object.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass( ) ;

            public static MetaClass Instance
            {
                get { return fInstance ; }
            }

            /// <summary>
            /// Reports the concrete type this metaclass creates.
            /// </summary>
            public override System.Type ActualType
            {
                get { return typeof( DRAROVEL_SubLayer ) ; }
            }

            /// <summary>
            /// Uses the parameterless constructor. Nothing here sets ParentLayer, so forwarding
            /// only takes effect after a caller assigns an owner.
            /// </summary>
            public override Object @new(
            ) {
                return new DRAROVEL_SubLayer(
                       ) ;
            }
        }
    }
}
