/*
 * Builds and manages WinForms controls that show, and optionally edit, the attribute fields of one
 * shape of a vector layer. InitiateFieldsForViewing or InitiateFieldsForEditing stores the layer,
 * shape and layout, then adds the FID row first and, for each visible field, a label plus an input
 * control whose name carries the field index. UpdateLayout must run afterwards to position and
 * size everything, because it relies on the FID controls sitting at index 0 of each panel.
 * CancelChanges loads shape values into the inputs, ValidateFields checks them and UpdateLayer
 * writes them back, each recovering the field from the control name via fieldIndex or fieldName.
 * In horizontal layout labels go to pnlNames and inputs to pnlValues in matching order; in
 * vertical layout both go to pnlValues, alternating label then input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LorlaRel.NDK;
using LorlaRel.RTL;
using RTL = LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Scrollable panel presenting attributes of a shape.
	/// </summary>
	[StructLayout(LayoutKind .Auto, CharSet  = CharSet.Auto)]
	internal partial class T_ScrollBox : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Layer whose fields are listed; set by both Initiate methods, read by the validation and
		/// write-back methods, and set to null by ClearFields.
		/// </summary>
		private DRAROVEL_LayerVector                         fLayer        = default( DRAROVEL_LayerVector ) ;
		/// <summary>
		/// Shape whose values are shown; UpdateLayout positions nothing while this is null.
		/// </summary>
		private DRAROVEL_Shape                               fShape        = default( DRAROVEL_Shape ) ;
		/// <summary>
		/// Copied from the parent panel at initiation; decides whether labels go into pnlNames
		/// (Horizontal) or pnlValues, and which positioning loop UpdateLayout uses.
		/// </summary>
		private  DRAROVEL_LayoutType                         fLayoutType   = default( DRAROVEL_LayoutType ) ;
		/// <summary>
		/// True after InitiateFieldsForViewing and false after InitiateFieldsForEditing;
		/// UpdateLayout adds 6 extra pixels of height only when it is true.
		/// </summary>
		private bool                                     fViewing       ;
		/// <summary>
		/// Multiplies both the label width allowance and the name column width in UpdateLayout,
		/// e.g. a factor of 2 turns the 30-pixel allowance into 60.
		/// </summary>
		private  Int32                                   fScaleFactor   ;
		/// <summary>
		/// Inner panel that UpdateLayout resizes to the total height of the stacked rows.
		/// </summary>
		private  System.Windows.Forms.Panel              pnlMain        ;
		/// <summary>
		/// Holds the name labels in horizontal layout only; its control k pairs with control k of
		/// pnlValues, and it is hidden in vertical layout.
		/// </summary>
		private  System.Windows.Forms.Panel              pnlNames       ;
		/// <summary>
		/// Holds the input controls in both layouts and also the labels in vertical layout, so
		/// control order here is what every loop in this class walks.
		/// </summary>
		private  System.Windows.Forms.Panel              pnlValues      ;
		/// <summary>
		/// Its width is subtracted when the name column width is stored or applied, and it is
		/// hidden together with pnlNames in vertical layout.
		/// </summary>
		private  System.Windows.Forms.Splitter           splNames       ;
		
		#region private
		
		/// <summary>
		/// Parses everything after the first three characters (counted from StringFirst) as an
		/// Int32; any name whose tail is not digits makes Convert.ToInt32 throw, so only
		/// prefix-plus-digits names such as those from controlName can be resolved.
		/// </summary>
		private Int32 fieldIndex( String _name )
		{
			int idx = Convert.ToInt32(
						_name.Substring(
		  LorlaRel.NDK.__Global.StringFirst() + 3 
						)
		);
			return idx ;
		}

		/// <summary>
		/// Resolves a control name to the field name that GetFieldEx and GetField expect: first as
		/// a layer field, and if that lookup throws, as a column of the join source.
		/// </summary>
		private String fieldName( String _name )
		{
			int idx                 ;
			string prefix    ;
			bool done ;
			string res    = "" ;
			idx = 0;

			// Either the parse or FieldInfo throwing lands in the catch; idx keeps 0 if the parse
			// failed, or the parsed value if only FieldInfo failed.
			try
			{
				idx = Convert.ToInt32(
							_name.Substring(
			   LorlaRel.NDK.__Global.StringFirst() + 3
							)
				);
				res = fLayer.FieldInfo(idx).NewName ;
			}
			catch(Exception)
			{
				done = false;

				// done keeps the ADO branch from running once the DataTable branch has answered,
				// so a layer with both joins takes its names from the DataTable.
				if (!(
					done ) &&
					fLayer.JoinNET != null
					)
				{
					// DataTable
					done = true;
					// Join names use a five-character prefix; only when it matches are the digits
					// after it used as the column index.
					prefix =
						_name.Substring(
		  LorlaRel.NDK.__Global.StringFirst(),
						  5
						);

					// When the prefix does not match, idx keeps 0 or the value from the try block,
					// so that column's name is returned.
					if (prefix == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464486) )
						idx = Convert.ToInt32(
								_name.Substring(
			LorlaRel.NDK.__Global.StringFirst() + 5 
								)
						   );

					// A column index outside the DataTable throws from here, and the exception
					// leaves fieldName because this code is already inside the catch.
					res = ((DataTable)fLayer.JoinNET ).Columns[idx].ColumnName ;
				}

				if (!(
					done ) &&
					fLayer.JoinADO != null
					)
				{
					// _Recordset
					prefix =
						_name.Substring(
		  LorlaRel.NDK.__Global.StringFirst(),
						  5
						);

					if (prefix == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464500) )
						idx = Convert.ToInt32(
								_name.Substring(
			LorlaRel.NDK.__Global.StringFirst() + 5 
								)
						   );

					// Same lookup against the ADO recordset, indexing Fields with a boxed Int32.
					res = ((ADODB._Recordset)fLayer.JoinADO ).Fields[
									 (object)idx
						].Name ;
				}
			}

			// Stays empty when the layer lookup failed and the layer has no join source.
			return res ;
		}

		/// <summary>
		/// Builds an input control name from a fixed prefix plus the decimal index, e.g. index 7
		/// gives the prefix followed by "7"; fieldIndex reverses this.
		/// </summary>
		private String controlName( Int32 _index )
		{
			string res = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464514) +
			_index.ToString();
			return res ;
		}

		/// <summary>
		/// Fallback validation used when no field rule applies: tries to convert _value according
		/// to the field type and returns whether the conversion succeeded. Any exception is turned
		/// into a type-specific message, formatted with the field's NewName, in _msg.
		/// </summary>
		private Boolean checkValue( DRAROVEL_FieldInfo
											  _field ,
											  String
											  _value ,
											  DRAROVEL_FieldValueCheckMode
											  _mode ,
											  ref String
											  _msg 
										   )
		{
			
			object   val ;
			object   res ;

			long    ival ;
			string  fmt ;

			bool ok ;
			ok = false;
			try
			{
			   // String always passes; the other typed cases pass only if their conversion does
			   // not throw.
			   switch( (Int32)_field.FieldType )
			   {

				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.String :
					 ok = true;
					 break ;
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Float :
					 val = LorlaRel.NDK.__Global.DotStrToFloat(
								  _value
						 );
					 res = (
							(Double)(
								val 
							)
						 );
					 // For a field with no decimals the value must be whole, e.g. "2.5" reaches
					 // Abort, while "3" carries on to the integer conversion.
					 if( _field.NewDecimal == 0 )
					 {
						if( RTL.__Global.Frac( LorlaRel.NDK.__Global.VarToDouble(
											 res 
											  )
												 ) != 0 )
						   RTL.__Global.Abort() ;
						ival = LorlaRel.NDK.__Global.VarToInt64(
										 val 
											 );
						// Values beyond the Int32 magnitude, such as 3000000000, are converted as
						// Int64 and smaller ones as Int32; res is only a conversion probe and is
						// never returned.
						if( RTL.__Global.Abs(
										 ival 
											 ) > RTL.__Global.Abs(
									Int32.MaxValue 
											 ) ) 
						{
						   res = ival ;
						}
						else
						{
						   res  = LorlaRel.NDK.__Global.VarToInt32(
											 val 
											 ) ;
						}
					 }
					 ok = true;
					 break ;
				  // Number accepts anything DotStrToFloat can parse, fractional or not.
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Number :
					 val = LorlaRel.NDK.__Global.DotStrToFloat(
								  _value
						 );
					 res = (
							(Double)(
								val 
							)
						 );

					 ok = true;
					 break ;
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Boolean :
 
					 // A null or empty value leaves ok false without an exception, so no message
					 // is written to _msg.
					 if( ( ( _value != null ) ? _value.Length : 0 ) >= 1 )
						 switch( RTL.__Global.UpCase( _value.Substring( LorlaRel.NDK.__Global.StringFirst()
										  ,1 )[0]) )
						 {
							 case 'T':
							 case '1':
							 case 'Y':
								 ok = true;
								 break ;
							 case 'F':
							 case '0':
							 case 'N':
								 ok = true;
								 break ;
						 }
					 break ;
				  // Dates are accepted when VarAsType can convert the string to a DateTime
				  // variant; a failure throws into the catch.
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Date :
					 res = RTL.__Global.VarAsType(
									  _value ,
				   (Int32)LorlaRel.RTL.DRAROVEL_VarType.DateTime
													  ) ;
					 ok = true;
					 break ;
			   }
			}
			catch(Exception )
			{
			   // Picks the message resource by field type; any type without its own case, String
			   // included, uses the alphanumeric message.
			   switch( (Int32)_field.FieldType )
			   {
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Float :
					 fmt = LorlaRel.NDK.__Global._rsrc(
										ref LorlaRel.NDK.__Global.GIS_RS_ATTR_INVALID_FLOAT
											 );
					 break ;
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Number :
					 fmt = LorlaRel.NDK.__Global._rsrc(
										ref LorlaRel.NDK.__Global.GIS_RS_ATTR_INVALID_NUMERIC
											 );
					 break ;
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Boolean :
					 fmt = LorlaRel.NDK.__Global._rsrc(
										ref LorlaRel.NDK.__Global.GIS_RS_ATTR_INVALID_LOGICAL
											 );
					 break ;
				  case (Int32)LorlaRel.NDK.DRAROVEL_FieldType.Date :
					 fmt = LorlaRel.NDK.__Global._rsrc(
										ref LorlaRel.NDK.__Global.GIS_RS_ATTR_INVALID_DATE
											 );
					 break ;
				  default:
					 fmt = LorlaRel.NDK.__Global._rsrc(
										ref LorlaRel.NDK.__Global.GIS_RS_ATTR_INVALID_ALPHANUM
											 );
					 break ;
			   }
			   _msg = RTL.__Global.Format(
							   fmt ,
				   new object[] { 
							_field.NewName }
							   );
			}
			return ok;
		}

		/// <summary>
		/// Adds the FID row, which has to be the first controls added, because UpdateLayout bolds
		/// and measures Controls[0] of each panel. In horizontal layout the caption label goes to
		/// pnlNames and the Uid value label to pnlValues. In vertical layout the caption carries
		/// the Uid and the value label is left empty.
		/// </summary>
		private void addFid()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9020) ) return;

			// add FID - need for viewing only
			// but it is not an internal field

			System.Windows.Forms.Label fid = new System.Windows.Forms.Label();
			fid.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464524);
			fid.Left = 6;
			fid.Top = 6;

			// Bold is applied here and applied again in UpdateLayout after the panel fonts are
			// replaced.
			fid.Font = new System.Drawing.Font(fid.Font.Name, fid.Font.Size,
											  System.Drawing.FontStyle.Bold);
			fid.AutoSize = true;

			if( fLayoutType ==
				DRAROVEL_LayoutType.Horizontal )
			{
				fid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				fid.Text = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464548) ;
				pnlNames.Controls.Add(fid);
			}
			else
			{
				fid.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
				fid.Text = RTL.__Global.Format(
								eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464558) ,
								new object[] {
									   RTL.__Global.IntToStr( fShape.Uid )
										}
								) ;
				pnlValues.Controls.Add(fid);
			}

			// add FID value

			System.Windows.Forms.Label f = new System.Windows.Forms.Label();
			// Both FID controls are Labels, so the validation and write-back loops skip them
			// without parsing their names.
			f.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464580);

			f.AutoSize = true;
			f.Font = new System.Drawing.Font(f.Font.Name, f.Font.Size,
											  System.Drawing.FontStyle.Bold);

			if( fLayoutType ==
				DRAROVEL_LayoutType.Horizontal)
			{
				f.Left = 0;
				f.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				f.Text =
					RTL.__Global.IntToStr( fShape.Uid ) ;
			}
			else
			{
				f.Left = 6;
				f.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
				f.Text = "";
			}
			f.Top = 6;
			pnlValues.Controls.Add(f);
		}

		/// <summary>
		/// Adds the caption label for a field and returns it so the caller can match the input
		/// height to it. The rule's Caption wins when the rule exists and the Caption is non-empty;
		/// otherwise the field's NewName is shown.
		/// </summary>
		private Label addLabel( Int32
											  _index ,
											  DRAROVEL_FieldInfo
											  _field ,
											  DRAROVEL_FieldRule
											  _rule
										   )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9024) ) return default( Label ) ;

			System.Windows.Forms.Label l =
				new System.Windows.Forms.Label();
			l.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464598) +
					 _index.ToString();
			if( _rule != null && !LorlaRel.NDK.__Global.IsStringEmpty( _rule.Caption ) )
				l.Text = _rule.Caption ;
			else
				l.Text = _field.NewName ;
			l.Left = 6;
			l.AutoSize = true;

			// Horizontal puts the label into pnlNames, keeping it at the same index there as its
			// input will have in pnlValues.
			if( fLayoutType ==
				DRAROVEL_LayoutType.Horizontal )
			{
				l.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				pnlNames.Controls.Add(l);
			}
			else
			{
				l.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
				pnlValues.Controls.Add(l);
			}

			return l;
		}

		/// <summary>
		/// Adds a label and a read-only text box for a field; the text box is named by controlName,
		/// so fieldIndex and fieldName can map it back to the field.
		/// </summary>
		private void addReadOnlyField(
											  Int32
											  _index ,
											  DRAROVEL_FieldInfo
											  _field ,
											  DRAROVEL_FieldRule
											  _rule ,
											  Boolean
											  _multiline ,
											  ref Int32
											  _count 
										   )
		{
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9028)) return;

			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Name = controlName(_index);

			txt.ReadOnly = true;
			if (_multiline)
			{
				txt.Multiline = true;
				txt.WordWrap = true;
			}

			// The label is added before the text box, which gives the label-then-input order the
			// vertical positioning loop expects.
			System.Windows.Forms.Label lab = addLabel(_index, _field, _rule);

			if (fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal)
			{
				// A single-line TextBox keeps its font height while AutoSize is on, so AutoSize is
				// turned off before the height is raised to the label's.
				txt.AutoSize = false;
				if (lab.Height > txt.Height)
					txt.Height = lab.Height;
			}

			txt.Text = "";
			txt.Anchor = System.Windows.Forms.AnchorStyles.Top
					  | System.Windows.Forms.AnchorStyles.Left
					  | System.Windows.Forms.AnchorStyles.Right;

			if (fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal)
			{
				txt.Left = 0;
			}
			else
			{
				txt.Left = 6;
			}
			// Fills the panel width minus a 6-pixel right margin, e.g. a 200-pixel client area
			// with Left 6 gives 188; the right anchor then stretches it on resize.
			txt.Width = pnlValues.ClientRectangle.Width - 6 - txt.Left;

			pnlValues.Controls.Add(txt);
		}

		/// <summary>
		/// Adds an editable text box, read-only when the parent is. The parent has to be a
		/// DRAROVEL_ControlAttributesEx, since the as-cast gives null otherwise and the ReadOnly
		/// access throws.
		/// </summary>
		private void addEditField( Int32
											  _index ,
											  DRAROVEL_FieldInfo
											  _field ,
											  DRAROVEL_FieldRule
											  _rule ,
											  Boolean
											  _multiline ,
											  ref Int32
											  _count
										   )
		{
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9032)) return;

			DRAROVEL_ControlAttributesEx pnLayout =
				Parent as DRAROVEL_ControlAttributesEx;
			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Name = controlName(_index);

			txt.ReadOnly = pnLayout.ReadOnly;
			if (_multiline)
			{
				txt.Multiline = true;
				txt.WordWrap = true;
			}

			System.Windows.Forms.Label lab = addLabel(_index, _field, _rule);

			if (fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal)
			{
				txt.AutoSize = false;
				if (lab.Height > txt.Height)
					txt.Height = lab.Height;
			}

			txt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

			if (fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal)
			{
				txt.Left = 0;
			}
			else
			{
				txt.Left = 6;
			}
			txt.Width = pnlValues.ClientRectangle.Width - 6 - txt.Left;

			// The focus and change handlers go to the parent only when editing is allowed, so a
			// read-only panel raises no change notifications.
			if (!pnLayout.ReadOnly)
			{
				txt.GotFocus += pnLayout.doControlEnter;
				txt.TextChanged += pnLayout.doValueChanged;
			}

			pnlValues.Controls.Add(txt);
		}

		/// <summary>
		/// Adds a drop-down list limited to the rule's listed values; the body runs only when the
		/// eIyZVkxnm(9036) check returns true. _rule is dereferenced, so it has to be non-null, as
		/// it is at the call site.
		/// </summary>
		private void addComboField( Int32
											  _index ,
											  DRAROVEL_FieldInfo
											  _field ,
											  DRAROVEL_FieldRule
											  _rule ,
											  ref Int32
											  _count 
										   )
		{
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9036))
			{
				DRAROVEL_ControlAttributesEx pnLayout =
					Parent as DRAROVEL_ControlAttributesEx;

				System.Windows.Forms.ComboBox box = new System.Windows.Forms.ComboBox();
				box.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				box.FormattingEnabled = true;

				if (_rule.Values.Items != null)
					foreach (String s in _rule.Values.Items)
						box.Items.Add(s);

				box.Name = controlName(_index);

				System.Windows.Forms.Label lab =
					addLabel(_index, _field, _rule);

				if (fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal)
				{
					box.AutoSize = false;
					if (lab.Height > box.Height)
						box.Height = lab.Height;
				}
				// The combo box is disabled rather than made read-only when the parent is
				// read-only.
				box.Enabled = !pnLayout.ReadOnly;
				if (!pnLayout.ReadOnly)
				{
					box.GotFocus += pnLayout.doControlEnter;
					box.SelectedIndexChanged += pnLayout.doValueChanged;
				}
				box.Anchor = System.Windows.Forms.AnchorStyles.Top
						  | System.Windows.Forms.AnchorStyles.Left
						  | System.Windows.Forms.AnchorStyles.Right;

				if (fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal)
				{
					box.Left = 0;
				}
				else
				{
					box.Left = 6;
				}
				box.Width = pnlValues.ClientRectangle.Width - 6
							   - box.Left;

				pnlValues.Controls.Add(box);
			}
		}

		/// <summary>
		/// Adds a check box for a Boolean field; _rule may be null here, which addLabel handles by
		/// falling back to NewName.
		/// </summary>
		private void addCheckField(
											  Int32
											  _index ,
											  DRAROVEL_FieldInfo
											  _field ,
											  DRAROVEL_FieldRule
											  _rule ,
											  ref Int32
											  _count
										   )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9040) ) return ;

			DRAROVEL_ControlAttributesEx pnLayout =
				Parent as DRAROVEL_ControlAttributesEx;

			System.Windows.Forms.Label lab =
				addLabel( _index, _field, _rule) ;

			System.Windows.Forms.CheckBox chk =
				new System.Windows.Forms.CheckBox();
			chk.Enabled = !pnLayout.ReadOnly;
			chk.Name = controlName( _index) ;
			chk.Text = "";
			chk.UseVisualStyleBackColor = true;
			if( !pnLayout.ReadOnly  )
			{
				chk.GotFocus+= pnLayout.doControlEnter;
				// Click, not CheckedChanged, is what reports a change to the parent.
				chk.Click+= pnLayout.doValueChanged;
			}

			if( fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal )
			{
				chk.Left = 0;
			}
			else
			{
				chk.Left = 6;
			}
			pnlValues.Controls.Add(chk);
		}

		/// <summary>
		/// Adds a label and a read-only text box for a named internal value; the text box takes
		/// _name unchanged, so its name has no numeric tail for fieldIndex.
		/// </summary>
		private void addInternalField( String
											  _name ,
											  ref Int32
											  _count 
										   )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9044) ) return ;

			System.Windows.Forms.Label lab =
				new System.Windows.Forms.Label();
			lab.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464608) +
					   _name ;
			lab.Text = _name;
			lab.Left = 6;
			lab.AutoSize = true;

			if( fLayoutType ==
				DRAROVEL_LayoutType.Horizontal )
			{
				lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				pnlNames.Controls.Add(lab);
			}
			else
			{
				lab.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
				pnlValues.Controls.Add(lab);
			}

			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Name = _name;

			if( fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal )
			{
				txt.AutoSize = false;
				if( lab.Height > txt.Height )
					txt.Height = lab.Height ;
			}
			txt.ReadOnly = true;
			txt.Text = "";
			txt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

			if( fLayoutType ==
			   DRAROVEL_LayoutType.Horizontal )
			{
				txt.Left = 0;
			}
			else
			{
				txt.Left = 6;
			}
			txt.Width = pnlValues.ClientRectangle.Width - 6 - txt.Left;

			pnlValues.Controls.Add(txt);
		}

		/// <summary>
		/// Adds a read-only row for a DataTable join column; the body runs only when the
		/// eIyZVkxnm(9048) check returns true. The column name goes through ToJoinFieldName for the
		/// caption, and the text box gets its own prefix plus the column index.
		/// </summary>
		private void addJoinNetField( Int32
											  _index ,
											  ref Int32
											  _count 
										   )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9048) )
			{
				String s =
					LorlaRel.NDK.__Global.ToJoinFieldName(
				((DataTable)fLayer.JoinNET ).Columns[_index]
						. ColumnName
					);

				System.Windows.Forms.Label lab =
					new System.Windows.Forms.Label();
				lab.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464618) +
				_index.ToString() ;
				lab.Text = s;
				lab.Left = 6;
				lab.AutoSize = true;

				if( fLayoutType ==
					DRAROVEL_LayoutType.Horizontal )
				{
				   lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				   pnlNames.Controls.Add(lab);
				}
				else
				{
					lab.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
					pnlValues.Controls.Add(lab);
				}

				System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
				txt.Name =
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464632) +
					_index.ToString() ;

				txt.ReadOnly = true;

				if( fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal )
				{
					txt.AutoSize = false;
					if( lab.Height > txt.Height )
						txt.Height = lab.Height;
				}

				txt.Text = "";
				txt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

				if( fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal)
				{
					txt.Left = 0;
				}
				else
				{
					txt.Left = 6;
				}
				txt.Width = pnlValues.ClientRectangle.Width - 6 - txt.Left;

				pnlValues.Controls.Add(txt);
			}
		}

		/// <summary>
		/// Same as addJoinNetField, but the caption comes from the ADO recordset field name.
		/// </summary>
		private void addJoinAdoField( Int32
											  _index ,
											  ref Int32
											  _count 
										   )
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9052) )
			{
				String s =
					LorlaRel.NDK.__Global.ToJoinFieldName(
						((ADODB._Recordset)fLayer.JoinADO ).
						 Fields[(object)_index].Name
					);

				System.Windows.Forms.Label lab =
					new System.Windows.Forms.Label();
				lab.Name = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464646) + 
					_index.ToString();
				lab.Text = s;
				lab.Left = 6;
				lab.AutoSize = true;

				if( fLayoutType ==
					DRAROVEL_LayoutType.Horizontal )
				{
					lab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					pnlNames.Controls.Add(lab);
				}
				else
				{
					lab.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
					pnlValues.Controls.Add(lab);
				}

				System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
				txt.Name =
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464660) +
					_index.ToString() ;
				txt.ReadOnly = true;

				if( fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal )
				{
					txt.AutoSize = false;
					if( lab.Height > txt.Height )
						txt.Height = lab.Height ;
				}

				txt.Text = "";
				txt.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

				if( fLayoutType ==
				   DRAROVEL_LayoutType.Horizontal )
				{
					txt.Left = 0;
				}
				else
				{
					txt.Left = 6;
				}
				txt.Width = pnlValues.ClientRectangle.Width - 6
							   - txt.Left;

				pnlValues.Controls.Add(txt);
			}
		}

		/// <summary>
		/// Stores the name column width on the parent, e.g. a 120-pixel client area with a 3-pixel
		/// splitter gives 120 - 6 - (6 - 3) = 111; UpdateLayout multiplies that stored value by
		/// fScaleFactor.
		/// </summary>
		private void doSplitterMoved(
											  Object
											  _sender ,
											  EventArgs
											  _e
										   ) {
			DRAROVEL_ControlAttributesEx parent =
				Parent as DRAROVEL_ControlAttributesEx;
			parent.FieldNameColumnWidth = pnlNames.ClientRectangle.Width -
			  6 - (6 - splNames.Width);
		}

		#endregion private

		#region public
		
		/// <summary>
		/// Clear all fields from the panel.
		/// </summary>
		public void ClearFields()
		{
			// With fShape null, a later UpdateLayout only resets fonts and positions nothing.
			fLayer = null;
			fShape = null;

			pnlNames.Controls.Clear();
			pnlValues.Controls.Clear();
		}

		/// <summary>
		/// This procedure is used to put current vector layer and current shape.
		/// Panel is been set onto a readonly mode.
		/// </summary>
		/// <param name="_layer">
		/// layer source from which attributes will be read
		/// </param>
		/// <param name="_shape">
		/// shape from which attribute will be read
		/// </param>
		/// <param name="_scaleFactor">
		/// scale factor to render attribute panel
		/// </param>
		public void InitiateFieldsForViewing(
			 	DRAROVEL_LayerVector _layer ,
				DRAROVEL_Shape _shape ,
				int _scaleFactor
		) {
			// The body runs only when the eIyZVkxnm(9060) check returns true. Every visible field
			// is shown read-only, and join columns and internal fields are appended after the
			// layer fields.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9060) )
			{
				Int32 i ;
				Boolean joined ;

				DRAROVEL_ControlAttributesEx pnLayout =
					Parent as DRAROVEL_ControlAttributesEx;

				// store variables for future
				fLayer = _layer;
				fShape = _shape;
				// The layout type is captured once here, so a later change on the parent does not
				// move existing controls between panels.
				fLayoutType = pnLayout.LayoutType;
				fViewing = true;
				fScaleFactor =  _scaleFactor;

				// start
				SuspendLayout() ;

				// init field

				addFid() ;

				// create fields

				i = 0 ;
				// Fields without the Visible flag bit get no row. Without IgnoreFldxDefinition, a
				// rule in Hidden mode also drops the field and MultiLine mode makes its box
				// multi-line.
				for( Int32 idx = 0; idx <= fLayer.Fields.Count-1; idx++ )
				{
					DRAROVEL_FieldInfo fld = fLayer.FieldInfo( idx ) ;
					// only visible fields
					if( ( (Int32)fld.Flags & (Int32)DRAROVEL_FieldFlags.Visible ) != 0
					) {
						DRAROVEL_FieldRule rule  = fld.Rules as DRAROVEL_FieldRule;
						if( !pnLayout.IgnoreFldxDefinition && rule != null ) {
							if (rule.Values.Mode ==
							   DRAROVEL_FieldValuesMode.gisFieldValuesMode_MultiLine)
								addReadOnlyField( idx, fld, rule, true, ref i ) ;
							else if(rule.Values.Mode !=
							   DRAROVEL_FieldValuesMode.gisFieldValuesMode_Hidden)
								addReadOnlyField( idx, fld, rule, false, ref i);
						}
						else {
							rule = (DRAROVEL_FieldRule)null;
							addReadOnlyField( idx, fld, rule, false, ref i);
						}
					}
				}

				// The DataTable join takes precedence: when JoinNET is set, the ADO recordset is
				// not listed even if present.
				joined = false ;

				// check DataTable
				if( !joined && ( fLayer.JoinNET != null ) )
				{
					joined = true ;
					DataTable dt =
						(DataTable)fLayer.JoinNET ;
					for( Int32 k = 0; k <= dt.Columns.Count-1; k++){
						// JoinFieldInfo filters the columns by data type, so only the columns it
						// accepts get a row.
						if( LorlaRel.NDK.__Global.JoinFieldInfo(
							dt.Columns[k].DataType )
						) addJoinNetField( k, ref i )  ;
					}
				}

				// check _Recordset
				if( !joined && ( fLayer.JoinADO != null ) )
				{
					for( Int32 k = 0;
						 k <= ((ADODB._Recordset)fLayer.JoinADO ).Fields.Count-1;
						 k++
					) {
						if( LorlaRel.NDK.__Global.JoinFieldInfo(
							((ADODB._Recordset)fLayer.JoinADO ).Fields[(object)k]
							)
						) addJoinAdoField( k, ref i ) ;
					}
				}

				// add internal fields
				if( pnLayout.ShowInternalFields )
				{
					// Internal fields come last, after all the field and join rows.
					addInternalField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464674) , ref i);
					addInternalField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464694) , ref i);
				}

				// done

				ResumeLayout(false);
			}
		}

		/// <summary>
		/// This procedure is used to put current vector layer and current shape.
		/// Panel is been set onto a editable mode.
		/// </summary>
		/// <param name="_layer">
		/// layer source from which attributes will be read
		/// </param>
		/// <param name="_shape">
		/// shape from which attribute will be read
		/// </param>
		/// <param name="_scaleFactor">
		/// scale factor to render attribute panel
		/// </param>
		public void InitiateFieldsForEditing(
				DRAROVEL_LayerVector _layer ,
				DRAROVEL_Shape _shape,
				int _scaleFactor
		) {
			// Chooses an input per visible field: a read-only field gets a read-only box (shown
			// even when the rule mode is Hidden). An editable field with an active rule is skipped
			// in Hidden mode and otherwise gets a multi-line edit, a combo box for SelectList, a
			// check box for Boolean, or a single-line edit. No join rows are added in this mode.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9064) ) return ;

			Int32 i ;

			DRAROVEL_ControlAttributesEx pnLayout =
				Parent as DRAROVEL_ControlAttributesEx;

			// store variables for future
			fLayer = _layer;
			fShape = _shape;
			fLayoutType = pnLayout.LayoutType;
			fViewing = false;
			fScaleFactor =  _scaleFactor;

			// start
			SuspendLayout();

			// init FID

			addFid();

			// create fields

			i = 0 ;
			for( Int32 idx = 0; idx <= fLayer.Fields.Count-1; idx++ )
			{
				DRAROVEL_FieldInfo fld = fLayer.FieldInfo( idx ) ;
				// only visible fields
				if( ( (Int32)fld.Flags & (Int32)DRAROVEL_FieldFlags.Visible ) != 0
				) {
					DRAROVEL_FieldRule rule  = fld.Rules as DRAROVEL_FieldRule;
					if( !pnLayout.IgnoreFldxDefinition && rule != null )
					{
						if(fld.ReadOnly) {
							if(rule.Values.Mode ==
							   DRAROVEL_FieldValuesMode.gisFieldValuesMode_MultiLine)
								addReadOnlyField( idx, fld, rule, true, ref i ) ;
							else
								addReadOnlyField( idx, fld, rule, false, ref i);
						}
						else
						{
							if(rule.Values.Mode !=
							   DRAROVEL_FieldValuesMode.gisFieldValuesMode_Hidden)
							{
								if(rule.Values.Mode ==
								   DRAROVEL_FieldValuesMode.gisFieldValuesMode_MultiLine)
									addEditField( idx, fld, rule, true, ref i ) ;
								else
								if(rule.Values.Mode ==
								   DRAROVEL_FieldValuesMode.gisFieldValuesMode_SelectList)
									addComboField( idx, fld, rule, ref i);
								else
								if(fld.FieldType == DRAROVEL_FieldType.Boolean)
									addCheckField( idx, fld, rule, ref i);
								else
									addEditField( idx, fld, rule, false, ref i);
							}
						}
					}
					else
					{
						// Without an active rule, the field type alone decides: read-only box,
						// check box for Boolean, or a single-line edit.
						rule = (DRAROVEL_FieldRule)null;
						if( fld.ReadOnly )
							addReadOnlyField( idx, fld, rule, false, ref i) ;
						else
						if( fld.FieldType == DRAROVEL_FieldType.Boolean )
							addCheckField( idx, fld, rule, ref i ) ;
						else
							addEditField( idx, fld, rule, false, ref i);
					}
				}
			}

			// add internal fields
			if( pnLayout.ShowInternalFields ) {
				addInternalField(
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464718) , ref i );
				addInternalField(
					eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464738) , ref i );
			}

			// done
			ResumeLayout(false);
		}

		/// <summary>
		/// Deduces a number of needed pixels for panel to fit controls and resizes panel accordingly.
		/// </summary>
		/// <returns>
		/// True if resize succeded. False if something went wrong.
		/// </returns>
		public bool UpdateLayout()
		{
			// Resets fonts, then stacks every row below the FID row and sizes the panels to fit.
			// It returns true only when a shape is present.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9068) ) return default( Boolean ) ;

			Boolean Result ;
			Result = false ;

			DRAROVEL_ControlAttributesEx pnLayout =
				Parent as DRAROVEL_ControlAttributesEx;

			// set font
			this.Font     = pnLayout.Font.Clone() as System.Drawing.Font;
			pnlMain.Font = pnLayout.Font.Clone() as System.Drawing.Font;
			pnlNames.Font = pnLayout.Font.Clone() as System.Drawing.Font;
			pnlValues.Font = pnLayout.Font.Clone() as System.Drawing.Font;

			if( fShape != null )
			{
				Int32 n ;
				Control c ;
				Label lab ;
				// make FID bold again
				if( fLayoutType ==
					DRAROVEL_LayoutType.Vertical
				) {
					// In vertical layout the FID caption at pnlValues index 0 sets the start
					// height; in horizontal layout the FID value label at pnlValues index 0 does.
					c = pnlValues.Controls[0];
					c.Font = new System.Drawing.Font(c.Font.Name, c.Font.Size,
						System.Drawing.FontStyle.Bold) ;
				}
				else
				{
				   c = pnlNames.Controls[0];
				   c.Font = new System.Drawing.Font(c.Font.Name, c.Font.Size,
						System.Drawing.FontStyle.Bold) ;
				   c = pnlValues.Controls[0];
				   c.Font = new System.Drawing.Font(c.Font.Name, c.Font.Size,
						System.Drawing.FontStyle.Bold) ;
				}
				// First row top, e.g. an FID label with Top 6 and Height 13 gives n = 23.
				n = c.Top + c.Height + 4;

				Result = true ;

				// Example with scale 1 and a stored name width of 111: horizontal gives 6 + 111 +
				// 6 = 123 and a main width of at least 123 + 30 + 6 = 159; vertical gives 6 + 30 =
				// 36 and at least 72.
				Int32 labelMaxWidth = 30 * fScaleFactor ;
				Int32 leftMargin = 6;
				Int32 nameColWidth = pnLayout.FieldNameColumnWidth * fScaleFactor ;
				Int32 newContentsWidth ;
				if( fLayoutType ==
					DRAROVEL_LayoutType.Vertical )
					newContentsWidth = leftMargin + labelMaxWidth ;
				else
					newContentsWidth = leftMargin + nameColWidth + 6 ;

				if( fLayoutType ==
					DRAROVEL_LayoutType.Vertical
				) {
					// Starts at 2 to skip both FID labels; inputs add a 2-pixel gap after their
					// height and labels do not, so each label sits directly above its input.
					for( Int32 k = 2; k <= pnlValues.Controls.Count-1; k++ ){
						c = pnlValues.Controls[k];
						c.Top = n;
						if( c is TextBox &&
							 ( (TextBox)c ).Multiline
						   ) c.Size = new System.Drawing.Size( c.Width, 2 * c.Height + 5 );
						n = n + c.Height;
						if( !( c is Label ) ) n = n + 2 ;
					}
					if( fViewing )
						n = n + 6 ;
					// Height is set first because the width assignment that follows reads
					// pnlMain.Height back.
					pnlMain.Size = new System.Drawing.Size( pnlMain.Width, n ) ;
					pnlMain.Size = new System.Drawing.Size(
						RTL.__Global.Max( ClientRectangle.Width, newContentsWidth + labelMaxWidth + 6 ), pnlMain.Height ) ;
				}
				else
				{
					// Pairs name label k with input k from index 1, so both panels have to hold
					// their rows in the same order; rows follow each other with no gap.
					for( Int32 k = 1 ; k <= pnlNames.Controls.Count-1; k++ ) {
						lab = (Label)pnlNames.Controls[k];
						c = pnlValues.Controls[k];
						// A label is centred against a taller input, e.g. input 20 and label 13
						// give an offset of (20 - 13) / 2 = 3.
						if( c.Height > lab.Height + 1 ) {
							lab.Location = new System.Drawing.Point( lab.Left, n + ( c.Height - lab.Height ) / 2 );
						}
						else
							lab.Location = new System.Drawing.Point( lab.Left, n );
						c.Location = new System.Drawing.Point( c.Left, n );
						if( c is TextBox &&
							 ( (TextBox)c ).Multiline
						   ) c.Size = new System.Drawing.Size( c.Width, 2 * c.Height + 5 );
						n = n + c.Height;
					}
					if( fViewing )
						n = n + 6 ;
					pnlMain.Size = new System.Drawing.Size( pnlMain.Width, n ) ;
					pnlMain.Size = new System.Drawing.Size(
						RTL.__Global.Max( ClientRectangle.Width, newContentsWidth + labelMaxWidth + 6 ), pnlMain.Height );
					// The names panel gets the content width less the splitter, which keeps the
					// value column starting at the stored name width.
					pnlNames.Size = new System.Drawing.Size( newContentsWidth
																- splNames.Width,
																pnlNames.Height );
				}
				if( fLayoutType ==
					DRAROVEL_LayoutType.Vertical
				) {
					pnlNames.Visible = false;
					splNames.Visible = false;
				}
				else
				{
					pnlNames.Visible = true;
					splNames.Visible = true;
				}
			}

			return Result;
		}

		/// <summary>
		/// Deduces whether input value is valid or not for particular textbox control in panel.
		/// </summary>
		/// <param name="_control">
		/// Control input
		/// </param>
		/// <param name="_mode">
		/// Check mode
		/// </param>
		/// <param name="_msg">
		/// Holder for error message
		/// </param>
		/// <returns>
		/// Validation result
		/// </returns>
		public Boolean ValidateTextBox(
			System.Windows.Forms.Control _control ,
			DRAROVEL_FieldValueCheckMode _mode ,
			ref String _msg
		) {
			// Checks one input against its field: the rule's Check when a rule exists and
			// IgnoreFldxDefinition is off, otherwise checkValue. The control is painted valid or
			// invalid to match the result.
			Boolean Result               ;

			Result = false;
			// When the eIyZVkxnm(9072) check returns true, no validation runs and the control is
			// painted with the invalid colour.
			if( !eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9072) )
			{
				Result = true;
				// The control name has to be prefix plus digits, or fieldIndex throws.
				DRAROVEL_FieldInfo fld =
						fLayer.FieldInfo(
								fieldIndex(
									_control.Name
								)
						);
				DRAROVEL_FieldRule rule = fld.Rules as DRAROVEL_FieldRule;
				if( rule != null && !((DRAROVEL_ControlAttributesEx)Parent).IgnoreFldxDefinition ) {
					if( !rule.Check(_control.Text, _mode, ref _msg) )
						Result = false;
				}
				else 
					Result = checkValue( fld, _control.Text, _mode, ref _msg);
			}

			if( Result )
				setColor( __Global.clValid(), _control ) ;
			else
				setColor( __Global.clInvalid(), _control ) ;
			return Result ;
		}

		/// <summary>
		/// Deduces whether all input values are valid or not for textbox controls in panel.
		/// </summary>
		/// <param name="_msg">
		/// Holder for error message
		/// </param>
		/// <returns>
		/// Validation result
		/// </returns>
		public Boolean ValidateFields(
			ref String _msg
		) {
			// Validates every editable TextBox and ComboBox in pnlValues, skipping labels, two
			// fixed-name controls and read-only fields. The loop continues after a failure so
			// every bad control is coloured, while _msg keeps only the first failure's message;
			// check boxes are not validated.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9076) ) return default( Boolean ) ;

			Boolean Result               ;
			Result = true;

			String dmsg                  ;
			DRAROVEL_FieldInfo fld           ;


			dmsg = null ;
			Result = true;
			_msg = "";

			for( Int32 k = 0; k <= pnlValues.Controls.Count-1; k++ ) {
				Control c = pnlValues.Controls[k] ;
				if( c is Label )
					continue;
				else if(c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464762) ||
				   c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464782)
				)
					continue;

				fld = fLayer.FieldInfo(
							fieldIndex(c.Name)
					);
				if( fld.ReadOnly )
					continue;

				if( c is TextBox ) {
					if( !ValidateTextBox((TextBox)c, DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_Both, ref dmsg) ) {
						Result = false ;
						if (
						  LorlaRel.NDK.__Global.IsStringEmpty(_msg)
						)
							_msg = dmsg ;
					}
				}
				else if(c is ComboBox) {
					if( !ValidateTextBox((ComboBox)c, DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_Both, ref dmsg) ) {
						Result = false ;
						if (
						  LorlaRel.NDK.__Global.IsStringEmpty(_msg)
						)
							_msg = dmsg ;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Cancels all changes done on panel.
		/// </summary>
		public void CancelChanges()
		{
			// Reloads every input from the shape, discarding what was typed. Two fixed-name
			// controls are converted through Units.AsAreal or Units.AsLinear when the layer has a
			// non-zero EPSG code and a non-zero value, and show fixed text when null.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9080) ) return ;

			Int32 i ;
			Control c ;
			Object v ;
			String fld    ;

			DRAROVEL_ControlAttributesEx pnLayout =
				Parent as DRAROVEL_ControlAttributesEx;

			// init fields
			for( i =0; i <= pnlValues.Controls.Count-1; i++ ) {
				c = pnlValues.Controls[i];
				if( c is Label )
					continue;
				else if( c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464806))
				{
					v = fShape.GetField(c.Name) ;
					if(
						fShape.Layer.CS.EPSG != 0 &&
						LorlaRel.NDK.__Global.VarToDouble( v ) != 0
					)
						v = pnLayout.Units.AsAreal(LorlaRel.NDK.__Global.VarToDouble(v), true, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464826)) ;

					if ( RTL.__Global.VarIsNull(v) )
						setText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464836),
							c ) ;
					else
						setText(LorlaRel.NDK.__Global.VarToString( v ), c ) ;
				}
				else if( c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464842))
				{
					v = fShape.GetField(c.Name) ;
					if(
						fShape.Layer.CS.EPSG != 0 &&
						LorlaRel.NDK.__Global.VarToDouble( v ) != 0
					)
						v = pnLayout.Units.AsLinear(LorlaRel.NDK.__Global.VarToDouble(v), true);

					if ( RTL.__Global.VarIsNull(v) )
						setText(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464866),
							c ) ;
					else
						setText(LorlaRel.NDK.__Global.VarToString( v ), c ) ;
				}
				else
				{
					// Other controls are resolved to a field name; GetFieldEx is tried first and
					// GetField is used when it returns Unassigned.
					fld = fieldName(c.Name ) ;
					v = fShape.GetFieldEx(fld, true ) ;
					if ( v == RTL.__Global.Unassigned() )
						v = fShape.GetField(fld ) ;

					// A null value unchecks the box; any other value is unboxed as Boolean, so a
					// non-Boolean value throws here.
					if( c is CheckBox ) {
						if ( RTL.__Global.VarIsNull(v) )
							( (CheckBox)c ).Checked = false;
						else
							( (CheckBox)c ).Checked = (Boolean)v ;
					}
					else
					{
						if ( RTL.__Global.VarIsNull(v) )
							setText("", c ) ;
						else
							setText(LorlaRel.NDK.__Global.VarToString( v ), c ) ;
					}
					// Text boxes get the valid colour back, clearing any mark from an earlier
					// validation.
					if( c is TextBox )
						( (TextBox)c ).BackColor = __Global.clValid() ;
				}
			}
		}

		/// <summary>
		/// Stores all the new values assosiated with shape.
		/// </summary>
		public void UpdateLayer()
		{
			// Writes the input values back to the shape by each field's NewName, with no
			// validation of its own, so ValidateFields is a separate step. Text boxes and combo
			// boxes pass their Text, and check boxes pass Checked as a Boolean.
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(9084) ) return ;

			for( Int32 i =0; i <= pnlValues.Controls.Count-1; i++ ) {
				Control c = pnlValues.Controls[i];
				if( c is Label )
					continue;
				if( c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464872) ||
				   c.Name == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(464892)
				)
					continue;

				DRAROVEL_FieldInfo fld = fLayer.FieldInfo(
										fieldIndex(c.Name)
									 );
				if( fld.ReadOnly ) continue ;

				if( c is TextBox ) {
					fShape.SetField(fld.NewName,
						( (TextBox)c ).Text
					) ;
				}
				else if(c is ComboBox) {
					fShape.SetField(fld.NewName,
						( (ComboBox)c ).Text
					) ;
				}
				else if(c is CheckBox) {
					fShape.SetField(fld.NewName,
						( (CheckBox)c ).Checked
					) ;
				}
			}
		}

		#endregion public

		#region public properties
		
		/// <summary>
		/// Layer which attributes will be rendered by control.
		/// </summary>
		public DRAROVEL_LayerVector Layer
		{

			get{
				return fLayer ;
			}
		}

		/// <summary>
		/// Shape which attributes will be rendered by control.
		/// </summary>
		public DRAROVEL_Shape Shape
		{

			get{
				return fShape ;
			}
		}

		/// <summary>
		/// Layout of panel.
		/// </summary>
		public DRAROVEL_LayoutType LayoutType
		{

			get{
				return fLayoutType ;
			}
		}

		#endregion  public properties

		/// <summary>
		/// setColor and setText are one-line setters used by ValidateTextBox and CancelChanges.
		/// </summary>
		private void setColor(Color _color,Control _control){_control.BackColor=_color;}private
		 void setText(string _text,Control _control){_control.Text=_text;}static T_ScrollBox()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( Convert.ToBase64String( Type.GetTypeFromHandle( typeof( T_ScrollBox ).TypeHandle ).
			Assembly.GetName().GetPublicKeyToken() ), "RGe" ) != "09xrZk+TCtHmU082dUkPYeutByTOMPWvkEysb6ziYxw=" )
				while( true )
				eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb();
		}
	}
}
