using System;
using System.IO;


using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.XPath;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;


using System.Windows.Media.Animation;

using System.Windows.Forms;


#pragma warning disable 1591

namespace LorlaRel.NDK
{
	/// <summary>
	/// TIniProject class using *.tgp files.
	/// Descendant of Ini component to provide way to save and load Viewer layouts.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class  DRAROVEL_IniProject : DRAROVEL_Ini
	{
		/// <summary>
		/// Get layers count.
		/// </summary>
		/// <returns>
		/// Number of layers in Viewer.
		/// </returns>
		protected int getPrjLayersCount(
		) {
			// Scans Layer_1, Layer_2, … and stops at the first section with no FileName. A gap
			// ends the count, so Layer_1 and Layer_3 without Layer_2 gives 1.
			int o ;
			string s ;
			int w ;
			w = 0;
			for (o=1;o<=999999;o++)
			{
				s = FIniObj.ReadString(String.Empty + "Layer"+"_"+RTL.__Global.IntToStr(o), "FileName", "");
				if (__Global.IsStringEmpty(s))
					return w;
				else
					w = o;
			}
			return w;
		}

		/// <summary>
		/// Get layer name.
		/// </summary>
		/// <param name="_index">
		/// Layer index from 0;
		/// </param>
		/// <returns>
		/// Layer name.
		/// </returns>
		protected string getPrjLayerName(
			int   _index
		) {
			// _index is passed straight to getSectionName, so 0 reads the Viewer section and n
			// reads Layer_n.
			string result = FIniObj.ReadString(getSectionName(_index,0),
					"Name", "");
			return result;
		}

		/// <summary>
		/// Get layer path.
		/// </summary>
		/// <param name="_index">
		/// Layer index from 0;
		/// </param>
		/// <returns>
		/// Layer path.
		/// </returns>
		protected string getPrjLayerPath(
			int   _index
		) {
			string result = __Global.ParamString(FIniObj.ReadString(getSectionName(_index,0),
					"FileName", ""), "");
			return result;
		}

		/// <summary>
		/// Get layer config.
		/// </summary>
		/// <param name="_index">
		/// Layer index from 0;
		/// </param>
		/// <returns>
		/// Layer config.
		/// </returns>
		protected string getPrjLayerConfig(
			int   _index
		) {
			// When no Config key exists, the layer path is returned instead.
			string result = FIniObj.ReadString(getSectionName(_index,0),
					"Config", get_PrjLayerPath(_index));
			return result;
		}


		/// <summary>
		/// Above 999999 yields an empty name, and 0 maps to Viewer. A negative number gives bare
		/// "Layer", and _section&gt;0 appends ":n". For example, (3,2) gives "Layer_3:2".
		/// </summary>
		internal override  string getSectionName(
			int _layer_no,
			int _section
		) {
			string result;
			if (_layer_no>999999)
				result = "";
			else if (_layer_no==0)
				result = "Viewer";
			else
			{
				result = "Layer";
				if (_layer_no>0)
					result = result + String.Format("_{0}", RTL.__Global.IntToStr(_layer_no));
				if (_section>0)
					result = result + String.Format(":{0}", RTL.__Global.IntToStr(_section));
			}


			return result;
		}
		
		/// <summary>
		/// Same numbering rules as getSectionName, but with no underscore after the prefix. For
		/// example, (3,1,0) gives "SubLayer3_1", and (3,1,2) gives "SubLayer3_1:2".
		/// </summary>
		internal override  string getSubSectionName(
			int _layer_no,
			int _sLayer_no,
			int _section
		) {
			string result;
			if (_layer_no>999999)
				result = "";
			else if (_layer_no==0)
				result = "Images";
			else
			{
				result = "SubLayer";
				if (_layer_no>0)
					result = result + RTL.__Global.IntToStr(_layer_no) + "_" + RTL.__Global.IntToStr(_sLayer_no);
				if (_section>0)
					result = result + String.Format(":{0}", RTL.__Global.IntToStr(_section));
			}

			return result;
		}


		/// <summary>
		/// Build internal file content to match Viewer layers.
		/// </summary>
		/// <param name="_viewer">
		/// Viewer to process
		/// </param>
		public void BuildProject(
			Object _viewer
		) {
			int i ;
			int j,k ;
			int o ;
			int l ;
			DRAROVEL_LayerAbstract lay  ;
			DRAROVEL_StringList lines = new DRAROVEL_StringList() ;
			DRAROVEL_StringList sect  = new DRAROVEL_StringList() ;
			DRAROVEL_StringList labs  = new DRAROVEL_StringList() ;
			string sname ;
			string upp ;
			string tmp ;
			string tmp_full ;
			string val ;
			string sect_upp ;
			string sect_key ;
			bool write_viewer;
			bool sub_found;
			
			try{
				// l counts only persistent layers. Output sections are therefore renumbered
				// without gaps, while i is the layer's old number in the file.
				l = 0;
				FIniObj.ReadSections(sect);
				FIniObj.ReadSectionValues("Viewer", labs);
				// Whatever the Viewer section held is emitted under a [Viewer] header.
				lines.Append(RTL.__Global.Format("[{0}]", new object[] {"Viewer"}));
				lines.AddStrings(labs);

				for (o=1;o<=(_viewer as DRAROVEL_Viewer).Items.Count;o++)
				{
					sub_found = false;
					lay = (_viewer as DRAROVEL_Viewer).Items[o-1] as DRAROVEL_LayerAbstract;
					if (!lay.IsPersistent)
						continue;
					l++;

					i = this.getLayerNo(lay);
					// A layer with number 0 has no stored sections, so it falls through to the
					// fresh-section branch below.
					if ( i != 0 ) {
						upp = RTL.__Global.UpperCase(getSectionName(i,0));
						// A trailing "_" is appended to both sides so that the layer number must
						// end there. "LAYER_3_" matches "LAYER_3_" but not "LAYER_30_".
						sname = upp + "_";
						tmp_full = upp + ":";

						val      = String.Empty + "_" + RTL.__Global.IntToStr(i) + ":";

						for (j=0;j<=sect.Count-1;j++)
						{

							// skip our own sections
							if ( (RTL.__Global.CompareText("Viewer", sect[j])==0) ||
								 (RTL.__Global.CompareText("Images", sect[j])==0) ||
								 (RTL.__Global.CompareText("History", sect[j])==0)
								 )
								continue;

							sect_upp = RTL.__Global.UpperCase(RTL.__Global.Trim(sect[j]));
							sect_key = sect_upp + "_";
							k = RTL.__Global.Pos(sname, sect_key);

							// try for layers
							if (k==__Global.StringFirst()-1 ) {
								sect_key = sect_upp;
								k = RTL.__Global.Pos(tmp_full, sect_key);
							}

							if (k == __Global.StringFirst())
							{
								sub_found = true;
								// Only the layer's main section gets Name and FileName refreshed
								// in the file. Sub-sections are copied as they are.
								if (upp==sect_upp)
								{
									FIniObj.WriteString(
										getSectionName(i,0),
										"Name",
										__Global.ConstructParamString(lay.Name) ) ;

									// FileName is written only when WriteFull is set or the layer
									// has a path. Path-less layers therefore keep no FileName
									// unless a full write is requested.
									if ( ( WriteFull ) || ( !(__Global.IsStringEmpty(lay.Path)) ) )
										FIniObj.WriteString( getSectionName(i,0),
										"FileName",
										__Global.ConstructParamString(getRelativePath(lay.PathWithDriver)) );

									if ( lay.SubLayers != null ) {
										for (int sl_idx = 0; sl_idx < lay.SubLayers.Count; sl_idx ++) {
											tmp = RTL.__Global.Format("SubLayer_{0}", new object[] { getSubSectionName(i,sl_idx,0) }) ;
											if ( sect.IndexOf(tmp) == -1 ){
												this.AddSubLayer( lay.SubLayers [sl_idx] as DRAROVEL_LayerAbstract, i, sl_idx);
											}
										}
									}
								}
								FIniObj.ReadSectionValues(sect[j], labs);

								// The header uses the new number l followed by whatever the old
								// section name had after its layer prefix.
								lines.Append( RTL.__Global.Format("[{0}{1}]",
											new object[] {
											getSectionName(l,0),
											RTL.__Global.Copy(sect[j], (upp != null ? upp.Length : 0)+__Global.StringFirst(), 2048) } ) );
								lines.AddStrings(labs);

								// A section name containing "_i:" is a numbered sub-section, and
								// sublayers are only emitted alongside the main section.
								write_viewer = RTL.__Global.Pos(val, sect[j]) >= __Global.StringFirst();

								if ( ( lay.SubLayers != null ) && (!write_viewer) )
								{

									for (int sl_idx = 0; sl_idx < lay.SubLayers.Count; sl_idx = sl_idx + 1)
									{
										tmp = RTL.__Global.Format("SubLayer_{0}", new object[] { getSubSectionName(i, sl_idx, 0) }) ;
										if (sect.IndexOf(tmp) == -1 )
										{
											tmp = RTL.__Global.Format("SubLayer_{0}", new object[] { getSubSectionName(l, sl_idx, 0) }) ;
											// The section AddSubLayer wrote above under the old number is copied under the
											// new one, unless the file already holds a section of that name.
											if (sect.IndexOf(tmp) == -1 )
											{
												FIniObj.ReadSectionValues(getSubSectionName(i, sl_idx, 0), labs);
												tmp = RTL.__Global.Format("[SubLayer_{0}]", new object[] { getSubSectionName(l,sl_idx,0) }) ;
												lines.Append(tmp);
												lines.AddStrings(labs);
											}
										}
									}
								}
							}
						}
					}
					// No existing section matched this layer, so Name, FileName and each
					// sublayer's section are generated from the live layer objects.
					if ( !(sub_found) )
					{
						tmp = RTL.__Global.Format("[{0}]",
								new object[] {
								getSectionName(l,0) } );
						lines.Append(tmp);
						lines.Append( RTL.__Global.Format("{0}={1}",
						new object[] { "Name", __Global.ConstructParamString(lay.Name) } ) );
						if ( ( WriteFull ) || ( !( __Global.IsStringEmpty(lay.Path) ) ))
							lines.Append( RTL.__Global.Format("{0}={1}",
							new object[] { "FileName",
							__Global.ConstructParamString(getRelativePath(lay.PathWithDriver))}));

						if ( lay.SubLayers != null ) {
								for (int sl_idx = 0; sl_idx < lay.SubLayers.Count; sl_idx ++) {
									tmp = RTL.__Global.Format("[SubLayer_{0}]", new object[] { getSubSectionName(l, sl_idx, 0) });
									lines.Append(tmp);
									tmp = __Global.ConstructParamString( (lay.SubLayers [sl_idx] as DRAROVEL_LayerAbstract).Name );
									lines.Append( RTL.__Global.Format("{0}={1}",
												new object[] { "Name",
												tmp}));

									// Unlike the main layer, a sublayer uses Path rather than
									// PathWithDriver.
									tmp = __Global.ConstructParamString( getRelativePath( (lay.SubLayers [sl_idx] as DRAROVEL_LayerAbstract).Path ) );
									if ( ( WriteFull ) || ( !(__Global.IsStringEmpty(tmp)) ) )
										lines.Append( RTL.__Global.Format("{0}={1}",
										new object[] { "FileName", tmp } ) );
								}
						}
					}
				}


				// This second pass copies the remaining sections. Viewer was already rebuilt, and
				// layer sections were already rewritten under their new numbers.
				sub_found = false;
				upp = RTL.__Global.UpperCase("Layer");
				for (j=0;j<=sect.Count-1;j++)
				{
					if ( RTL.__Global.CompareText("Viewer", RTL.__Global.Trim(sect[j]) ) != 0 )
					{
						// The LorlaRel_Viewer section's old contents are discarded and replaced by
						// the viewer's current hierarchy and groups.
						if ( RTL.__Global.CompareText("LorlaRel_Viewer", RTL.__Global.Trim(sect[j])) == 0 )
						{
							lines.Append(RTL.__Global.Format("[{0}]", new object[] {sect[j]})) ;
							(labs as DRAROVEL_StringList).Text = ((_viewer as DRAROVEL_Viewer).Hierarchy).GetHierarchy();
							lines.AddStrings(labs);
							(labs as DRAROVEL_StringList).Text = ((_viewer as DRAROVEL_Viewer).Hierarchy).GetGroups();
							lines.AddStrings(labs);
							sub_found = true;
						}
						else if ( RTL.__Global.Pos(RTL.__Global.UpperCase("SubLayer"), RTL.__Global.UpperCase(RTL.__Global.Trim(sect[j]))) >= __Global.StringFirst() )
						{
							// SubLayer sections are dropped here. Only those written in the layer
							// loop survive.
							;
						}
						else if ( RTL.__Global.Pos(upp, RTL.__Global.UpperCase(RTL.__Global.Trim(sect[j]))) != __Global.StringFirst() )
						{
							FIniObj.ReadSectionValues(sect[j], labs);
							tmp = RTL.__Global.Format("[{0}]", new object[] {sect[j]});
							lines.Append(tmp);
							lines.AddStrings(labs);
						}
					}
				}
				// The hierarchy section is always written, and it is appended when the file did
				// not have one.
				if ( !(sub_found) )
				{
					lines.Append( RTL.__Global.Format("[{0}]", new object[] { "LorlaRel_Viewer" } ));
					(labs as DRAROVEL_StringList).Text = ((_viewer as DRAROVEL_Viewer).Hierarchy).GetHierarchy();
					lines.AddStrings(labs);
					(labs as DRAROVEL_StringList).Text = ((_viewer as DRAROVEL_Viewer).Hierarchy).GetGroups();
					lines.AddStrings(labs);
				}
				FIniObj.SetStrings(lines);
			}
			finally
			{
				// The temporary lists are released even when building fails. In that case
				// SetStrings was never called, so the file content is unchanged.
				Object __template_temp = lines;__Global.FreeObject(ref __template_temp);lines = (DRAROVEL_StringList)__template_temp;			
				__template_temp = sect;__Global.FreeObject(ref __template_temp);sect = (DRAROVEL_StringList)__template_temp;		
				__template_temp = labs;__Global.FreeObject(ref __template_temp);labs = (DRAROVEL_StringList)__template_temp;
			}
			// This line is reached only when no exception escaped, so a failed build does not mark
			// the file for saving.
			FMustSave = true;
		}


		/// <summary>
		/// Quantity of layers in the Viewer.
		/// </summary>
		public int PrjLayersCount
		{
			get {
				// This is the highest contiguous Layer_n index that has a FileName, not the
				// viewer's live layer count.
				return getPrjLayersCount();
			}
		}

		/// <summary>
		/// List of the layer names which should be read from *.tgp file.
		/// </summary>
		/// <param name="_index">
		/// Layer index from 0.
		/// </param>
		[System.Runtime.CompilerServices.IndexerName("PrjLayerName")]
		public string this[
			int _index
		] {
			get {
				return getPrjLayerName(_index);
			}
		}
		
		/// <summary>
		/// List of the layer paths which should be read from *.tgp file.
		/// </summary>
		/// <param name="_index">
		/// Layer index from 0.
		/// </param>
		[System.Runtime.CompilerServices.SpecialName]
		public string get_PrjLayerPath(
			int _index
		) {
			return getPrjLayerPath(_index);
		}

		/// <summary>
		/// List of the layer configs which should be read from *.tgp file.
		/// </summary>
		/// <param name="_idx">
		/// Layer index from 0.
		/// </param>
		[System.Runtime.CompilerServices.SpecialName]
		public string get_PrjLayerConfig(
			int _idx
		) {
			return getPrjLayerConfig(_idx);
		}

		public DRAROVEL_IniProject(
			object _layer,
			string _path
		) : base(_layer, _path) {
		}

		static DRAROVEL_IniProject(){
			if ( System.Convert.ToBase64String(System.Type.GetTypeFromHandle(
				typeof(DRAROVEL_IniProject).TypeHandle).Assembly.GetName().GetPublicKeyToken()) !="3NehRMokwIair6h2a0kDl+1aVMvF5DaygoDZxe86DMwTIYk="){while (true){}}
		}
	}


	/// <summary>
	/// String object to support Viewer History. Used internally only.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal class T_strObject
	{
		private string FValue;
	
		public  T_strObject(
			string _value
		) {
			FValue = _value;
		}

		public string Value
		{
			get {
				return FValue;
			}
		}
		static T_strObject(){
			if ( System.Convert.ToBase64String(System.Type.GetTypeFromHandle(
				typeof(T_strObject).TypeHandle).Assembly.GetName().GetPublicKeyToken()) !="3OeINhrQzYpeL5U9zpR5M44+iCEEVGTmGRdSerB7upAC2M="){while (true){}}
		}
	}
}
