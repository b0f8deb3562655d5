/*
 * Implements a vector layer that acts as a view onto a parent layer. When ParentLayer is set, most
 * property getters and setters, field lookups and operations such as Open, Paint, saving, locking
 * and projection are forwarded to the parent. Without a parent they fall back to the inherited
 * behaviour, or do nothing. Caption, tags, name, collapsed state, the sublayer list, the sublayer
 * field, the parent link and the Active getter stay on this object, so each sublayer keeps its own
 * identity and visibility while sharing data with the parent. Changing Active rebuilds the
 * parent's Scope expression from which sibling sublayers are inactive, and the extent setters
 * combine with the parent's extent instead of replacing it.
 */
using System;
using System.Text;
using LorlaRel.RTL;
using LorlaRel.NDK;
using System.IO;

namespace LorlaRel.NDK
{
		/// <summary>
		/// A sublayer has no storage of its own for shared data; the nested MetaClass creates
		/// instances with no parent, so ParentLayer must be assigned before forwarding takes
		/// effect.
		/// </summary>
		internal class DRAROVEL_SubLayerVector : DRAROVEL_LayerVector
		{
			#region Redirectors

			/// <summary>
			/// Each redirector below follows one pattern: if ParentLayer is set, read or write
			/// through it, and otherwise use the inherited accessor. The check runs on every call,
			/// so assigning or clearing ParentLayer changes behaviour at once.
			/// </summary>
			protected override string getPath() { return (ParentLayer != null)
					? ParentLayer.Path
					: base.getPath() ; }
			protected override void setPath(string _value){ if (ParentLayer != null)
					ParentLayer.Path = _value;
				else
					base.setPath(_value) ; }
			protected override DRAROVEL_CSCoordinateSystem getCS() { return (ParentLayer != null)
					? ParentLayer.CS
					: base.getCS() ; }
			protected override void setCS(DRAROVEL_CSCoordinateSystem _value){ if (ParentLayer != null)
					ParentLayer.CS = _value;
				else
					base.setCS(_value) ; }
			/// <summary>
			/// The RTree and field accessors reach these members through a cast, so they forward
			/// only when the parent is a DRAROVEL_LayerVector. A parent of any other layer type is
			/// treated as if there were no parent, and this layer's own values are returned.
			/// </summary>
			protected internal override string getPathRTree() {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).PathRTree ;
				else
					return base.getPathRTree() ;
			}
			protected internal override bool getUseRTree() {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).UseRTree ;
				else
					return base.getUseRTree() ;
			}
			protected internal override DRAROVEL_RTree getRTree() {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).RTreeFile ;
				else
					return base.getRTree() ;
			}
			protected internal override DRAROVEL_ObjectList getFields() {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).Fields ;
				else
					return base.getFields() ;
			}
			/// <summary>
			/// With a parent, setting Active also rewrites the parent's Scope. The new Scope is an
			/// OR of terms, one for each sublayer in the parent's SubLayers that is currently
			/// inactive. Without a parent only this layer's own flag is stored.
			/// </summary>
			protected override void setActive(bool _value) { if (ParentLayer != null)
				{
					// This layer's own flag is stored first, so if it is one of the parent's
					// SubLayers the loop below already sees its new state.
					base.setActive(_value) ;

					// When the parent's SubLayers is null, the parent's Scope is left exactly as
					// it was.
					if (ParentLayer.SubLayers != null)
					{
						StringBuilder o_scope = new StringBuilder();
						// The loop runs from 0 to Count - 1 inclusive. With an empty list, or when
						// every sublayer is active, nothing is appended and Scope becomes an empty
						// string.
						for(  int __iterator  = 0; __iterator <= ParentLayer.SubLayers.Count - 1;__iterator++)
						{
							DRAROVEL_LayerAbstract o_sublayer = ParentLayer.SubLayers[ __iterator] as DRAROVEL_LayerAbstract;
							// Each entry is cast with "as", so an entry that is not a
							// DRAROVEL_LayerAbstract gives null here rather than being skipped.
							if (!o_sublayer.Active  )
							{
								// A separator is added only between terms, so the expression never
								// starts or ends with OR.
								if (o_scope.Length > 0)
									o_scope.Append( " OR ") ;

								// The field name is read from each sublayer's own SubLayersField.
								// For example, if B and C are inactive and both use field TYPE,
								// the Scope is (NOT(TYPE = QuotedStr(B))) OR (NOT(TYPE =
								// QuotedStr(C))).
								o_scope.Append( "(NOT(" + o_sublayer.SubLayersField + " = " + LorlaRel.RTL.__Global.QuotedStr( o_sublayer.Name ) + "))") ;
							}
						}

						// Scope is assigned only when the parent is a vector layer; for any other
						// parent type the built string is not stored anywhere.
						if (ParentLayer is DRAROVEL_LayerVector)
							((DRAROVEL_LayerVector)ParentLayer).Scope = o_scope.ToString() ;
					}
				}
				else
					base.setActive(_value) ; }
			protected override System.IO.Stream getStream() { return (ParentLayer != null)
					? ParentLayer.Stream
					: base.getStream() ; }
			protected override void setStream(System.IO.Stream _value){ if (ParentLayer != null)
					ParentLayer.Stream = _value;
				else
					base.setStream(_value) ; }
			/// <summary>
			/// Caption, tags and name are kept per sublayer and are never shared with the parent.
			/// </summary>
			protected override string getCaption() { return base.getCaption() ; }
			protected override void setCaption(string _value){ base.setCaption(_value) ; }
			protected override int getTag() { return base.getTag() ; }
			protected override void setTag(int _value){ base.setTag(_value) ; }
			protected override object getTagPointer() { return base.getTagPointer() ; }
			protected override void setTagPointer(object _value){ base.setTagPointer(_value) ; }
			protected override int getTagInternal() { return base.getTagInternal() ; }
			protected override void setTagInternal(int _value){ base.setTagInternal(_value) ; }
			protected override string getName() { return base.getName() ; }
			protected override void setName(string _value){ base.setName(_value) ; }
			/// <summary>
			/// FileInfo, IsLocked, IsOpened, DirectMode, Age and SubType come from the parent, and
			/// only their getters are overridden here.
			/// </summary>
			protected override string getFileInfo() { return (ParentLayer != null)
					? ParentLayer.FileInfo
					: base.getFileInfo() ; }
			protected override string getComments() { return (ParentLayer != null)
					? ParentLayer.Comments
					: base.getComments() ; }
			protected override void setComments(string _value){ if (ParentLayer != null)
					ParentLayer.Comments = _value;
				else
					base.setComments(_value) ; }
			protected override bool getIsLocked() { return (ParentLayer != null)
					? ParentLayer.IsLocked
					: base.getIsLocked() ; }
			protected override bool getIsOpened() { return (ParentLayer != null)
					? ParentLayer.IsOpened
					: base.getIsOpened() ; }
			protected override bool getDirectMode() { return (ParentLayer != null)
					? ParentLayer.DirectMode
					: base.getDirectMode() ; }
			protected override System.DateTime getAge() { return (ParentLayer != null)
					? ParentLayer.Age
					: base.getAge() ; }
			protected override DRAROVEL_LayerSubType getSubType() { return (ParentLayer != null)
					? ParentLayer.SubType
					: base.getSubType() ; }
			protected override DRAROVEL_Viewer getViewer() { return base.getViewer() ; }
			/// <summary>
			/// The viewer setter differs from the others: with a parent it writes both the parent's
			/// Viewer and this layer's own. The getter reads only this layer's own value.
			/// </summary>
			protected override void setViewer(DRAROVEL_Viewer _value){ if (ParentLayer != null)
					ParentLayer.Viewer = _value;
				base.setViewer(_value) ; }
			protected override DRAROVEL_Ini getConfigFile() { return (ParentLayer != null)
					? ParentLayer.ConfigFile
					: base.getConfigFile() ; }
			protected override DRAROVEL_Extent getExtent() { return (ParentLayer != null)
					? ParentLayer.Extent
					: base.getExtent() ; }
			/// <summary>
			/// With a parent, the parent's Extent becomes GisMaxExtent of its current value and
			/// _value. Several sublayers that each set an extent therefore combine into one parent
			/// extent, rather than the last one winning.
			/// </summary>
			protected override void setExtent(DRAROVEL_Extent _value){ if (ParentLayer != null)
					ParentLayer.Extent = __Global.GisMaxExtent( ParentLayer.Extent, _value) ;
				else
					base.setExtent(_value) ; }
			/// <summary>
			/// Without a parent this reads the base accessor of this same layer.
			/// </summary>
			protected override DRAROVEL_Extent getProjectedExtent() { return (ParentLayer != null)
					? ParentLayer.ProjectedExtent
					: base.getProjectedExtent() ; }
			/// <summary>
			/// The same combining rule as setExtent, applied to the parent's projected extent.
			/// </summary>
			protected override void setProjectedExtent(DRAROVEL_Extent _value){ if (ParentLayer != null)
					ParentLayer.ProjectedExtent = __Global.GisMaxExtent( ParentLayer.ProjectedExtent, _value) ;
				else
					base.setProjectedExtent(_value) ; }
			/// <summary>
			/// Active is always read locally, so each sublayer reports its own state even though
			/// setActive also changes the parent's Scope.
			/// </summary>
			protected override bool getActive() { return base.getActive() ; }
			protected override bool getLabelsOnTop() { return (ParentLayer != null)
					? ParentLayer.LabelsOnTop
					: base.getLabelsOnTop() ; }
			protected override void setLabelsOnTop(bool _value){ if (ParentLayer != null)
					ParentLayer.LabelsOnTop = _value;
				else
					base.setLabelsOnTop(_value) ; }
			protected override bool getHideFromLegend() { return (ParentLayer != null)
					? ParentLayer.HideFromLegend
					: base.getHideFromLegend() ; }
			protected override void setHideFromLegend(bool _value){ if (ParentLayer != null)
					ParentLayer.HideFromLegend = _value;
				else
					base.setHideFromLegend(_value) ; }
			/// <summary>
			/// The collapsed state stays per sublayer.
			/// </summary>
			protected override bool getCollapsed() { return base.getCollapsed() ; }
			protected override void setCollapsed(bool _value){ base.setCollapsed(_value) ; }
			protected override int getZOrder() { return (ParentLayer != null)
					? ParentLayer.ZOrder
					: base.getZOrder() ; }
			protected override void setZOrder(int _value){ if (ParentLayer != null)
					ParentLayer.ZOrder = _value;
				else
					base.setZOrder(_value) ; }
			protected override int getZOrderEx() { return (ParentLayer != null)
					? ParentLayer.ZOrderEx
					: base.getZOrderEx() ; }
			protected override void setZOrderEx(int _value){ if (ParentLayer != null)
					ParentLayer.ZOrderEx = _value;
				else
					base.setZOrderEx(_value) ; }
			protected override bool getUseConfig() { return (ParentLayer != null)
					? ParentLayer.UseConfig
					: base.getUseConfig() ; }
			protected override void setUseConfig(bool _value){ if (ParentLayer != null)
					ParentLayer.UseConfig = _value;
				else
					base.setUseConfig(_value) ; }
			/// <summary>
			/// The config name is taken from the parent's ConfigName, and without a parent it is
			/// this layer's own config name; the setter writes the parent's ConfigName too.
			/// </summary>
			protected override string getConfigName() { return (ParentLayer != null)
					? ParentLayer.ConfigName
					: base.getConfigName() ; }
			protected override void setConfigName(string _value){ if (ParentLayer != null)
					ParentLayer.ConfigName = _value;
				else
					base.setConfigName(_value) ; }
			protected override bool getIncrementalPaint() { return (ParentLayer != null)
					? ParentLayer.IncrementalPaint
					: base.getIncrementalPaint() ; }
			protected override void setIncrementalPaint(bool _value){ if (ParentLayer != null)
					ParentLayer.IncrementalPaint = _value;
				else
					base.setIncrementalPaint(_value) ; }
			protected override bool getCachedPaint() { return (ParentLayer != null)
					? ParentLayer.CachedPaint
					: base.getCachedPaint() ; }
			protected override void setCachedPaint(bool _value){ if (ParentLayer != null)
					ParentLayer.CachedPaint = _value;
				else
					base.setCachedPaint(_value) ; }
			protected override int getTransparency() { return (ParentLayer != null)
					? ParentLayer.Transparency
					: base.getTransparency() ; }
			protected override void setTransparency(int _value){ if (ParentLayer != null)
					ParentLayer.Transparency = _value;
				else
					base.setTransparency(_value) ; }
			protected override int getAddition() { return (ParentLayer != null)
					? ParentLayer.Addition
					: base.getAddition() ; }
			protected override void setAddition(int _value){ if (ParentLayer != null)
					ParentLayer.Addition = _value;
				else
					base.setAddition(_value) ; }
			protected override DRAROVEL_LayerDormantMode getDormantMode() { return (ParentLayer != null)
					? ParentLayer.DormantMode
					: base.getDormantMode() ; }
			protected override void setDormantMode(DRAROVEL_LayerDormantMode _value){ if (ParentLayer != null)
					ParentLayer.DormantMode = _value;
				else
					base.setDormantMode(_value) ; }
			protected override int getCodePage() { return (ParentLayer != null)
					? ParentLayer.CodePage
					: base.getCodePage() ; }
			protected override void setCodePage(int _value){ if (ParentLayer != null)
					ParentLayer.CodePage = _value;
				else
					base.setCodePage(_value) ; }
			protected override int getOutCodePage() { return (ParentLayer != null)
					? ParentLayer.OutCodePage
					: base.getOutCodePage() ; }
			protected override void setOutCodePage(int _value){ if (ParentLayer != null)
					ParentLayer.OutCodePage = _value;
				else
					base.setOutCodePage(_value) ; }
			/// <summary>
			/// The charset is taken from the parent's GdiCharSet, and no setter is overridden for
			/// it.
			/// </summary>
			protected override byte getCharset() { return (ParentLayer != null)
					? ParentLayer.GdiCharSet
					: base.getCharset() ; }
			/// <summary>
			/// The sublayer list and the sublayer field stay local. The SubLayersField read here is
			/// the one that setActive reads from each sibling.
			/// </summary>
			protected override DRAROVEL_ObjectList getSubLayers() { return base.getSubLayers() ; }
			protected override void setSubLayers(DRAROVEL_ObjectList _value){ base.setSubLayers(_value) ; }
			protected override string getSubLayersField() { return base.getSubLayersField() ; }
			protected override void setSubLayersField(string _value){ base.setSubLayersField(_value) ; }
			/// <summary>
			/// The parent link is read and written only on this object, since every redirector
			/// depends on ParentLayer to find the parent.
			/// </summary>
			protected override DRAROVEL_LayerAbstract getParentLayer() { return base.getParentLayer() ; }
			protected override void setParentLayer(DRAROVEL_LayerAbstract _value){ base.setParentLayer(_value) ; }
			protected override DRAROVEL_MultiUser getMultiUserMode() { return (ParentLayer != null)
					? ParentLayer.MultiUserMode
					: base.getMultiUserMode() ; }
			protected override void setMultiUserMode(DRAROVEL_MultiUser _value){ if (ParentLayer != null)
					ParentLayer.MultiUserMode = _value;
				else
					base.setMultiUserMode(_value) ; }
			protected override bool getIsReadOnly() { return (ParentLayer != null)
					? ParentLayer.IsReadOnly
					: base.getIsReadOnly() ; }
			protected override DRAROVEL_ParamsSection getParams() { return (ParentLayer != null)
					? ParentLayer.Params
					: base.getParams() ; }
			protected override void setParams(DRAROVEL_ParamsSection _value){ if (ParentLayer != null)
					ParentLayer.Params = _value;
				else
					base.setParams(_value) ; }
			protected override DRAROVEL_ParamsList getParamsList() { return (ParentLayer != null)
					? ParentLayer.ParamsList
					: base.getParamsList() ; }
			#endregion

			#region public
			/// <summary>
			/// Field lookups go to a vector parent, so the ids returned by FindField index the same
			/// field set that FieldInfo and the parent's Fields use.
			/// </summary>
			public override int FindField(string _name) {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).FindField(_name) ;
				else
					return base.FindField(_name) ; }
			public override DRAROVEL_FieldInfo FieldInfo(int _id) {
				if( ( ParentLayer != null) && ParentLayer is DRAROVEL_LayerVector)
					return ((DRAROVEL_LayerVector)ParentLayer).FieldInfo(_id) ;
				else
					return base.FieldInfo(_id) ; }
			/// <summary>
			/// Without a parent, these void operations do nothing. Nothing is opened, painted,
			/// saved, locked or configured on this object itself.
			/// </summary>
			public override void Open() { if (ParentLayer != null)
				ParentLayer.Open() ; }
			public override void Move(int _step) { if (ParentLayer != null)
				ParentLayer.Move(_step) ; }
			public override void MoveEx(int _step) { if (ParentLayer != null)
				ParentLayer.MoveEx(_step) ; }
			public override void ReadConfig() { if (ParentLayer != null)
				ParentLayer.ReadConfig() ; }
			public override void RereadConfig() { if (ParentLayer != null)
				ParentLayer.RereadConfig() ; }
			public override void WriteConfig() { if (ParentLayer != null)
				ParentLayer.WriteConfig() ; }
			public override void Paint() { if (ParentLayer != null)
				ParentLayer.Paint() ; }
			/// <summary>
			/// Draw, DrawLabel, DrawChart and MustSave return false when there is no parent.
			/// </summary>
			public override bool Draw() { return (ParentLayer != null)
					? ParentLayer.Draw()
					: false ; }
			public override void DrawEditingPoints() { if (ParentLayer != null)
				ParentLayer.DrawEditingPoints() ; }
			public override void PaintLabel() { if (ParentLayer != null)
				ParentLayer.PaintLabel() ; }
			public override void PaintChart() { if (ParentLayer != null)
				ParentLayer.PaintChart() ; }
			public override bool DrawLabel() { return (ParentLayer != null)
					? ParentLayer.DrawLabel()
					: false ; }
			public override bool DrawChart() { return (ParentLayer != null)
					? ParentLayer.DrawChart()
					: false ; }
			public override void RevertAll() { if (ParentLayer != null)
				ParentLayer.RevertAll() ; }
			public override void SaveData() { if (ParentLayer != null)
				ParentLayer.SaveData() ; }
			public override void SaveAll() { if (ParentLayer != null)
				ParentLayer.SaveAll() ; }
			public override bool MustSave() { return (ParentLayer != null)
					? ParentLayer.MustSave()
					: false ; }
			public override void RecalcExtent() { if (ParentLayer != null)
				ParentLayer.RecalcExtent() ; }
			public override void RecalcProjectedExtent() { if (ParentLayer != null)
				ParentLayer.RecalcProjectedExtent() ; }
			public override void Lock() { if (ParentLayer != null)
				ParentLayer.Lock() ; }
			public override void Unlock() { if (ParentLayer != null)
				ParentLayer.Unlock() ; }
			/// <summary>
			/// Without a parent, the _Ref variants leave the passed point unchanged.
			/// </summary>
			public override void Project_Ref(ref DRAROVEL_Point _ptg) { if (ParentLayer != null)
				ParentLayer.Project_Ref(ref _ptg) ; }
			public override void Unproject_Ref(ref DRAROVEL_Point _ptg) { if (ParentLayer != null)
				ParentLayer.Unproject_Ref(ref _ptg) ; }
			public override void Project3D_Ref(ref DRAROVEL_Point3D _ptg) { if (ParentLayer != null)
				ParentLayer.Project3D_Ref(ref _ptg) ; }
			public override void Unproject3D_Ref(ref DRAROVEL_Point3D _ptg) { if (ParentLayer != null)
				ParentLayer.Unproject3D_Ref(ref _ptg) ; }
			/// <summary>
			/// Without a parent, the value-returning projections give a zero point built by
			/// GisPoint or GisPoint3D, not the input point.
			/// </summary>
			public override DRAROVEL_Point Project(DRAROVEL_Point _ptg) { return (ParentLayer != null)
					? ParentLayer.Project(_ptg)
					: __Global.GisPoint(0, 0) ; }
			public override DRAROVEL_Point3D Project3D(DRAROVEL_Point3D _ptg) { return (ParentLayer != null)
					? ParentLayer.Project3D(_ptg)
					: __Global.GisPoint3D(0, 0,0,0) ; }
			public override DRAROVEL_Point Unproject(DRAROVEL_Point _ptg) { return (ParentLayer != null)
					? ParentLayer.Unproject(_ptg)
					: __Global.GisPoint(0, 0) ; }
			public override DRAROVEL_Point3D Unproject3D(DRAROVEL_Point3D _ptg) { return (ParentLayer != null)
					? ParentLayer.Unproject3D(_ptg)
					: __Global.GisPoint3D(0, 0,0,0) ; }
			public override void Alive() { if (ParentLayer != null)
				ParentLayer.Alive() ; }
			public override void Dormant() { if (ParentLayer != null)
				ParentLayer.Dormant() ; }
			/// <summary>
			/// Without a parent this returns false and leaves _new_path as the caller passed it.
			/// </summary>
			public override bool PreRecognize(string _path, ref string _new_path) { return (ParentLayer != null)
					? ParentLayer.PreRecognize( _path, ref _new_path )
					: false ; }
			/// <summary>
			/// Without a parent, setting the coordinate system by WKT, EPSG code or WKT file is
			/// ignored, whereas setCS falls back to the base setter.
			/// </summary>
			public override void SetCSByWKT(string _wkt) { if (ParentLayer != null)
				ParentLayer.SetCSByWKT(_wkt) ; }
			public override void SetCSByEPSG(int _epsg) { if (ParentLayer != null)
				ParentLayer.SetCSByEPSG(_epsg) ; }
			public override void SetCSByWKTFile(string _path) { if (ParentLayer != null)
				ParentLayer.SetCSByWKTFile(_path) ; }

			/// <summary>
			/// This returns the nested singleton, so the type reported for a sublayer is
			/// DRAROVEL_SubLayerVector and not its base vector type.
			/// </summary>
			public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() { return MetaClass.fInstance ; }

			#endregion

			#region MetaClass
			/// <summary>
			/// Registration type that names DRAROVEL_SubLayerVector as the actual type and creates a
			/// new instance of it, giving a layer with no parent until one is set.
			/// </summary>
			public class MetaClass : DRAROVEL_LayerVector.MetaClass
			{
				/// <summary>
				/// The singleton is created once, when the class is initialised, and both Instance
				/// and GetMetaClass return it.
				/// </summary>
				internal static readonly MetaClass fInstance = new MetaClass() ;

				public static MetaClass Instance { get { return fInstance ; } }

				public override System.Type ActualType { get { return typeof(DRAROVEL_SubLayerVector) ; } }

				public override object @new() { return new DRAROVEL_SubLayerVector() ; }
			}
			#endregion
		}
}
