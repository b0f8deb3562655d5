/*
 * A composite numeric input built on a Panel that hosts a text box and an up-down child, showing
 * the up-down while Increment is non-zero and the text box while it is zero. Most appearance and
 * event members either write to both children or read from and subscribe on whichever child is
 * active at the moment of the call, so Increment decides where each request lands. Outgoing values
 * pass through prepareValue, which stores the number in FDouble, formats it by Mode as a plain
 * number, a unit-suffixed size or a ratio, and may reset FIncrement and FPrecision. doChange
 * parses the visible text back into FValue and turns the text red when parsing or range checks
 * fail, and Dispose frees the children once through doDestroy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal partial class DRAROVEL_SpinEdit :
		Panel
	{
		/// <summary>
		/// Selects formatting in prepareValue, parsing in doChange and key filtering in OnKeyPress.
		/// </summary>
		private DRAROVEL_SpinEditMode FMode;
		/// <summary>
		/// Unit set by the suffix doChange parsed or forced by prepareValue; it picks the suffix
		/// and conversion used in spinUNITS mode.
		/// </summary>
		private DRAROVEL_SpinEditUnits FSizeUnits;
		/// <summary>
		/// Decimal places used when formatting; above 14 the default %n format is used, and zero or
		/// below makes doChange round and OnKeyPress blank some characters. In spinUNITS mode
		/// prepareValue overwrites it for each unit.
		/// </summary>
		private int FPrecision;
		/// <summary>
		/// Non-zero means the up-down child is the active one, zero means the text box is.
		/// </summary>
		private double FIncrement;
		private double FMinVal;
		private double FMaxVal;
		/// <summary>
		/// Result of the last successful parse in doChange, compared against MinVal and MaxVal by
		/// Valid.
		/// </summary>
		private double FValue;
		private DRAROVEL_TextBox oEdit;
		private DRAROVEL_UpDown oUpDown;
		/// <summary>
		/// Trimmed numeric part of the last parsed text; Valid treats an empty value as invalid.
		/// </summary>
		private string FString;
		/// <summary>
		/// Value stored by prepareValue and returned by getValue; in spinUNITS mode it holds twips
		/// with any 1000000000 offset removed.
		/// </summary>
		private double FDouble;
		/// <summary>
		/// While false, Valid reports true without checking anything.
		/// </summary>
		private bool HasChanged;
		/// <summary>
		/// Last font compared in OnFontChanged to tell a real font change from a repeat.
		/// </summary>
		private Font FFont;
		/// <summary>
		/// Set by doDestroy so Dispose frees the children only once.
		/// </summary>
		private bool destroyed;
		/// <summary>
		/// Reads the text box only, even while the up-down child is showing.
		/// </summary>
		protected virtual bool getAutoSize()
		{
			bool result = oEdit.AutoSize;
			return
				result;
		}
		protected virtual void setAutoSize(bool _value)
		{
			oEdit.AutoSize = _value;
		}
		/// <summary>
		/// Reads from the active child; setBorderStyle writes to both, so either source gives the
		/// same value unless a child was changed directly.
		/// </summary>
		protected virtual BorderStyle getBorderStyle()
		{
			BorderStyle result;
			if (Increment != 0.0)
			{
				result = oUpDown.BorderStyle;
			}
			else
			{
				result = oEdit.BorderStyle;
			}

			return
				result;
		}
		/// <summary>
		/// Both children are updated so switching Increment later keeps their look consistent.
		/// </summary>
		protected virtual void setBorderStyle(BorderStyle _value)
		{
			oUpDown.BorderStyle = _value;
			oEdit.BorderStyle = _value;
		}
		protected virtual CharacterCasing getCharacterCasing()
		{
			CharacterCasing result = oEdit.CharacterCasing;
			return
				result;
		}
		protected virtual void setCharacterCasing(CharacterCasing _value)
		{
			oEdit.CharacterCasing = _value;
		}
		protected virtual Color getBackColor()
		{
			Color result;
			if (Increment != 0.0)
			{
				result = oUpDown.BackColor;
			}
			else
			{
				result = oEdit.BackColor;
			}

			return
				result;
		}
		/// <summary>
		/// The panel itself is coloured too, so any gap around the children matches.
		/// </summary>
		protected virtual void setBackColor(Color _value)
		{
			base.BackColor = _value;
			oUpDown.BackColor = _value;
			oEdit.BackColor = _value;
		}
		protected virtual bool getEnabled()
		{
			bool result = base.Enabled;
			return
				result;
		}
		/// <summary>
		/// Disabling the panel alone would leave the children looking enabled, so all three are
		/// set.
		/// </summary>
		protected virtual void setEnabled(bool _value)
		{
			base.Enabled = _value;
			oEdit.Enabled = _value;
			oUpDown.Enabled = _value;
		}
		protected virtual Font getFont()
		{
			Font result;
			if (Increment != 0.0)
			{
				result = oUpDown.Font;
			}
			else
			{
				result = oEdit.Font;
			}

			return
				result;
		}
		protected virtual void setFont(Font _value)
		{
			base.Font = _value;
			oEdit.Font = _value;
			oUpDown.Font = _value;
		}
		protected virtual Color getForeColor()
		{
			Color result;
			if (Increment != 0.0)
			{
				result = oUpDown.ForeColor;
			}
			else
			{
				result = oEdit.ForeColor;
			}

			return
				result;
		}
		protected virtual void setForeColor(Color _value)
		{
			base.ForeColor = _value;
			oEdit.ForeColor = _value;
			oUpDown.ForeColor = _value;
		}
		protected virtual bool getHideSelection()
		{
			bool result = oEdit.HideSelection;
			return
				result;
		}
		protected virtual void setHideSelection(bool _value)
		{
			oEdit.HideSelection = _value;
		}
		protected virtual ImeMode getImeMode()
		{
			ImeMode result;
			if (Increment != 0.0)
			{
				result = oUpDown.ImeMode;
			}
			else
			{
				result = oEdit.ImeMode;
			}

			return
				result;
		}
		protected virtual void setImeMode(ImeMode _value)
		{
			oEdit.ImeMode = _value;
			oUpDown.ImeMode = _value;
		}
		protected virtual int getMaxLength()
		{
			int result = oEdit.MaxLength;
			return
				result;
		}
		protected virtual void setMaxLength(int _value)
		{
			oEdit.MaxLength = _value;
		}
		protected virtual ContextMenu getContextMenu()
		{
			ContextMenu result;
			if (Increment != 0.0)
			{
				result = oUpDown.ContextMenu;
			}
			else
			{
				result = oEdit.ContextMenu;
			}

			return
				result;
		}
		protected virtual void setContextMenu(ContextMenu _value)
		{
			oEdit.ContextMenu = _value;
			oUpDown.ContextMenu = _value;
		}
		protected virtual bool getReadOnly()
		{
			bool result;
			if (Increment != 0.0)
			{
				result = oUpDown.ReadOnly;
			}
			else
			{
				result = oEdit.ReadOnly;
			}

			return
				result;
		}
		protected virtual void setReadOnly(bool _value)
		{
			oEdit.ReadOnly = _value;
			oUpDown.ReadOnly = _value;
		}
		/// <summary>
		/// Only the active child is read; the other child's text is brought in line only when
		/// setIncrement switches between zero and non-zero.
		/// </summary>
		protected virtual string getText()
		{
			string result;
			if (Increment != 0.0)
			{
				result = oUpDown.Text;
			}
			else
			{
				result = oEdit.Text;
			}

			return
				result;
		}
		protected virtual void setText(string _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.Text = _value;
			}
			else
			{
				oEdit.Text = _value;
			}
		}
		protected virtual EventHandler getClick()
		{
			EventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.Click -= result;
			}
			else
			{
				oEdit.Click -= result;
			}

			return
				result;
		}
		/// <summary>
		/// The handler is attached to the child active at this moment; a later change of Increment
		/// does not move it to the other child.
		/// </summary>
		protected virtual void setClick(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.Click += _value;
			}
			else
			{
				oEdit.Click += _value;
			}
		}
		protected virtual EventHandler getContextMenuChanged()
		{
			EventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.ContextMenuChanged -= result;
			}
			else
			{
				oEdit.ContextMenuChanged -= result;
			}

			return
				result;
		}
		protected virtual void setContextMenuChanged(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.ContextMenuChanged += _value;
			}
			else
			{
				oEdit.ContextMenuChanged += _value;
			}
		}
		protected virtual EventHandler getDoubleClick()
		{
			EventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.DoubleClick -= result;
			}
			else
			{
				oEdit.DoubleClick -= result;
			}

			return
				result;
		}
		protected virtual void setDoubleClick(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.DoubleClick += _value;
			}
			else
			{
				oEdit.DoubleClick += _value;
			}
		}
		protected virtual EventHandler getEnter()
		{
			EventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.Enter -= result;
			}
			else
			{
				oEdit.Enter -= result;
			}

			return
				result;
		}
		protected virtual void setEnter(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.Enter += _value;
			}
			else
			{
				oEdit.Enter += _value;
			}
		}
		protected virtual EventHandler getLeave()
		{
			EventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.Leave -= result;
			}
			else
			{
				oEdit.Leave -= result;
			}

			return
				result;
		}
		protected virtual void setLeave(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.Leave += _value;
			}
			else
			{
				oEdit.Leave += _value;
			}
		}
		protected virtual KeyEventHandler getKeyDown()
		{
			KeyEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.KeyDown -= result;
			}
			else
			{
				oEdit.KeyDown -= result;
			}

			return
				result;
		}
		protected virtual void setKeyDown(KeyEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.KeyDown += _value;
			}
			else
			{
				oEdit.KeyDown += _value;
			}
		}
		protected virtual KeyPressEventHandler getKeyPress()
		{
			KeyPressEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.KeyPress -= result;
			}
			else
			{
				oEdit.KeyPress -= result;
			}

			return
				result;
		}
		protected virtual void setKeyPress(KeyPressEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.KeyPress += _value;
			}
			else
			{
				oEdit.KeyPress += _value;
			}
		}
		protected virtual KeyEventHandler getKeyUp()
		{
			KeyEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.KeyUp -= result;
			}
			else
			{
				oEdit.KeyUp -= result;
			}

			return
				result;
		}
		protected virtual void setKeyUp(KeyEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.KeyUp += _value;
			}
			else
			{
				oEdit.KeyUp += _value;
			}
		}
		protected virtual MouseEventHandler getMouseDown()
		{
			MouseEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.MouseDown -= result;
			}
			else
			{
				oEdit.MouseDown -= result;
			}

			return
				result;
		}
		protected virtual void setMouseDown(MouseEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.MouseDown += _value;
			}
			else
			{
				oEdit.MouseDown += _value;
			}
		}
		protected virtual MouseEventHandler getMouseMove()
		{
			MouseEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.MouseMove -= result;
			}
			else
			{
				oEdit.MouseMove -= result;
			}

			return
				result;
		}
		protected virtual void setMouseMove(MouseEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.MouseMove += _value;
			}
			else
			{
				oEdit.MouseMove += _value;
			}
		}
		protected virtual MouseEventHandler getMouseUp()
		{
			MouseEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.MouseUp -= result;
			}
			else
			{
				oEdit.MouseUp -= result;
			}

			return
				result;
		}
		protected virtual void setMouseUp(MouseEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.MouseUp += _value;
			}
			else
			{
				oEdit.MouseUp += _value;
			}
		}
		protected virtual MouseEventHandler getMouseWheel()
		{
			MouseEventHandler result = null;
			if (Increment != 0.0)
			{
				oUpDown.MouseWheel -= result;
			}
			else
			{
				oEdit.MouseWheel -= result;
			}

			return
				result;
		}
		protected virtual void setMouseWheel(MouseEventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.MouseWheel += _value;
			}
			else
			{
				oEdit.MouseWheel += _value;
			}
		}
		/// <summary>
		/// Valid re-checks the current value against the new bound, but only once HasChanged is
		/// true.
		/// </summary>
		protected virtual void setMinVal(double _value)
		{
			FMinVal = _value;
			Valid();
		}
		protected virtual void setMaxVal(double _value)
		{
			FMaxVal = _value;
			Valid();
		}
		/// <summary>
		/// Removal must happen under the same Increment setting, otherwise removeTextChanged
		/// detaches from the other child and the handler stays attached.
		/// </summary>
		protected virtual void addTextChanged(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.TextChanged += _value;
			}
			else
			{
				oEdit.TextChanged += _value;
			}
		}
		protected virtual void removeTextChanged(EventHandler _value)
		{
			if (Increment != 0.0)
			{
				oUpDown.TextChanged -= _value;
			}
			else
			{
				oEdit.TextChanged -= _value;
			}
		}
		/// <summary>
		/// Adds back the offset prepareValue removed for spinMScales, so setting Value to
		/// 1000000500 stores 500 and reads back 1000000500.
		/// </summary>
		protected virtual double getValue()
		{
			double result = FDouble;
			if (FSizeUnits == DRAROVEL_SpinEditUnits.spinMScales)
			{
				result = FDouble + 1000000000;
			}

			return
				result;
		}
		/// <summary>
		/// The formatted string goes only to the active child; the value itself was already stored
		/// by prepareValue.
		/// </summary>
		protected virtual void setValue(double _value)
		{
			string val = prepareValue(_value);
			if (Increment != 0.0)
			{
				oUpDown.Text = val;
			}
			else
			{
				oEdit.Text = val;
			}
		}
		/// <summary>
		/// Only repaints; the current text is not reformatted until the next setValue.
		/// </summary>
		protected virtual void setPrecision(int _value)
		{
			FPrecision = _value;
			Invalidate();
		}
		/// <summary>
		/// Text is copied only when switching between zero and non-zero, in the direction of the
		/// child about to show; a change from one non-zero step to another copies nothing.
		/// UpdateStyles re-reads CreateParams, whose getter flips the children's visibility.
		/// </summary>
		protected virtual void setIncrement(double _value)
		{
			if (_value == FIncrement)
			{
				return;
			}

			if (FIncrement == 0.0)
			{
				oUpDown.Text = oEdit.Text;
			}
			else if (_value == 0.0)
			{
				oEdit.Text = oUpDown.Text;
			}

			FIncrement = _value;
			UpdateStyles();
		}
		protected virtual string prepareValue(double _value)
		{
			string result;
			double displayValue;
			string str;
			// Kept so a step changed by the unit branch below can be passed through setIncrement
			// at the end.
			double oldIncrement = FIncrement;
			result = null;
			str = null;
			if (Mode == DRAROVEL_SpinEditMode.spinUNITS)
			{
				// A negative argument is taken as a pixel count and converted to twips, so -10
				// stores 10 pixels' worth of twips; a non-negative argument is taken as twips
				// already.
				if (_value < 0.0)
				{
					FDouble = __Global.convert_size(-_value, DRAROVEL_SpinEditUnits.spinPX, DRAROVEL_SpinEditUnits.spinTWIPS);
				}
				else
				{
					FDouble = _value;
				}

				// Values above 1000000000 lose that offset and force spinMScales; getValue adds it
				// back.
				if (FDouble > 1000000000.0)
				{
					FDouble = FDouble - 1000000000;
					FSizeUnits = DRAROVEL_SpinEditUnits.spinMScales;
				}

				// Each unit converts twips to the display unit, sets the step to one display step
				// in twips and fixes the decimals: px uses step 1 and 0 decimals, mm and sm 0.01
				// and 2, in 0.001 and 3, pt 0.1 and 1.
				switch (FSizeUnits)
				{
					case DRAROVEL_SpinEditUnits.spinPX:
					{
						str = "px";
						displayValue = __Global.convert_size(FDouble, DRAROVEL_SpinEditUnits.spinTWIPS, DRAROVEL_SpinEditUnits.spinPX);
						FIncrement = __Global.convert_size(1.0, DRAROVEL_SpinEditUnits.spinPX, DRAROVEL_SpinEditUnits.spinTWIPS);
						FPrecision = 0;
						break;
					}
					case DRAROVEL_SpinEditUnits.spinMM:
					{
						str = "mm";
						displayValue = __Global.convert_size(FDouble, DRAROVEL_SpinEditUnits.spinTWIPS, DRAROVEL_SpinEditUnits.spinMM);
						FIncrement = __Global.convert_size(0.01, DRAROVEL_SpinEditUnits.spinMM, DRAROVEL_SpinEditUnits.spinTWIPS);
						FPrecision = 2;
						break;
					}
					case DRAROVEL_SpinEditUnits.spinMScales:
					{
						str = "sm";
						displayValue = __Global.convert_size(FDouble, DRAROVEL_SpinEditUnits.spinTWIPS, DRAROVEL_SpinEditUnits.spinMScales);
						FIncrement = __Global.convert_size(0.01, DRAROVEL_SpinEditUnits.spinMScales, DRAROVEL_SpinEditUnits.spinTWIPS);
						FPrecision = 2;
						break;
					}
					case DRAROVEL_SpinEditUnits.spinIN:
					{
						str = "in";
						displayValue = __Global.convert_size(FDouble, DRAROVEL_SpinEditUnits.spinTWIPS, DRAROVEL_SpinEditUnits.spinIN);
						FIncrement = __Global.convert_size(0.001, DRAROVEL_SpinEditUnits.spinIN, DRAROVEL_SpinEditUnits.spinTWIPS);
						FPrecision = 3;
						break;
					}
					case DRAROVEL_SpinEditUnits.spinPT:
					{
						str = "pt";
						displayValue = __Global.convert_size(FDouble, DRAROVEL_SpinEditUnits.spinTWIPS, DRAROVEL_SpinEditUnits.spinPT);
						FIncrement = __Global.convert_size(0.1, DRAROVEL_SpinEditUnits.spinPT, DRAROVEL_SpinEditUnits.spinTWIPS);
						FPrecision = 1;
						break;
					}
					// Unknown units get no suffix and show the raw argument, not FDouble, so the
					// pixel conversion and offset are not reflected in the text.
					default:
					{
						str = "";
						displayValue = _value;
						break;
					}
				}
			}
			else
			{
				// Other modes store and show the value unchanged.
				FDouble = _value;
				displayValue = _value;
			}

			if (Mode == DRAROVEL_SpinEditMode.spinSCALE)
			{
				// A zero or effectively infinite scale shows as an empty box. This also keeps the
				// 1/displayValue below from dividing by zero.
				if (displayValue == 0.0)
				{
					result = "";
				}
				else if (displayValue > 1e+300)
				{
					result = "";
				}
				else if (displayValue < 1.0)
				{
					// Values below 1 print as 1:N with N = 1/value, so 0.25 gives "1:4".
					result = LorlaRel.RTL.__Global.Format("1:%.0n", new object[]{((1.0) / displayValue), (object)(str)});
				}
				else if (displayValue >= 1.0)
				{
					// Values of 1 or more print as N:1, so 4 gives "4:1".
					result = LorlaRel.RTL.__Global.Format("%.0n:1", new object[]{(displayValue / 1), (object)(str)});
				}
			}
			else
			{
				// %.* takes FPrecision as its precision argument, so 12.5 with precision 2 and
				// suffix mm formats as 12.50 followed by mm.
				if (FPrecision > 14)
				{
					result = LorlaRel.RTL.__Global.Format("%n %s", new object[]{displayValue, (object)(str)});
				}
				else
				{
					result = LorlaRel.RTL.__Global.Format("%.*n %s", new object[]{FPrecision, displayValue, (object)(str)});
				}
			}

			// FIncrement was written directly above, so it is put back first; otherwise
			// setIncrement would see no change, return early and skip the text copy and style
			// update.
			if (FIncrement != oldIncrement)
			{
				double newIncrement = FIncrement;
				FIncrement = oldIncrement;
				setIncrement(newIncrement);
			}

			return
				result;
		}
		/// <summary>
		/// Besides the window style, the getter sets which child is visible. The null checks cover
		/// calls made before the children are assigned.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams result = base.CreateParams;
				result.Style = result.Style | 4 | 33554432;
				if (oEdit != null)
				{
					oEdit.Visible = !(FIncrement != 0.0);
				}

				if (oUpDown != null)
				{
					oUpDown.Visible = FIncrement != 0.0;
				}

				return
					result;
			}
		}
		/// <summary>
		/// The flag is set first; each object is freed through a by-reference call and whatever
		/// reference comes back is stored in the field again.
		/// </summary>
		protected void doDestroy()
		{
			destroyed = true;
			object o;
			o = oEdit;
			LorlaRel.NDK.__Global.FreeObject(ref o);
			oEdit = (DRAROVEL_TextBox) (o);
			o = oUpDown;
			LorlaRel.NDK.__Global.FreeObject(ref o);
			oUpDown = (DRAROVEL_UpDown) (o);
			o = FFont;
			LorlaRel.NDK.__Global.FreeObject(ref o);
			FFont = (Font) (o);
		}
		/// <summary>
		/// Splits Text into a numeric part and a trailing part, converts and range-checks it, and
		/// colours the text red on any failure.
		/// </summary>
		protected void doChange(object _sender, EventArgs _e)
		{
			int st;
			char ch;
			string str = "";
			string sunitstr = "";
			bool unitFound = false;
			st = LorlaRel.NDK.__Global.StringFirst();
			int en = LorlaRel.NDK.__Global.StringLast(Text);
			if (st <= en)
			{
				// The end index is bumped so the do-while includes the last character; empty text
				// skips the loop and leaves str empty.
				en++;
				do
				{
					ch = Text[st];
					switch (Mode)
					{
						case DRAROVEL_SpinEditMode.spinUNITS:
						{
							// In spinUNITS mode the first character in this set, other than 'e',
							// which stays in the number as an exponent, starts the unit suffix;
							// the rest of the text, lower-cased, becomes sunitstr.
							if ((LorlaRel.NDK.__Global.CharInSet(ch, new LorlaRel.RTL.Set<char>(new byte[]{0, 0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 4, 254, 255, 255, 7}))) && (ch != 'e'))
							{
								sunitstr = LorlaRel.RTL.__Global.LowerCase(LorlaRel.RTL.__Global.Copy(Text, st, 4096));
								unitFound = true;
							}
							break;
						}
						case DRAROVEL_SpinEditMode.spinSCALE:
						{
							if (LorlaRel.NDK.__Global.CharInSet(ch, new LorlaRel.RTL.Set<char>(new byte[]{0, 0, 0, 0, 0, 128, 0, 4})))
							{
								// In spinSCALE mode the matching character is a separator: it is
								// skipped and the text after it becomes the divisor.
								sunitstr = LorlaRel.RTL.__Global.LowerCase(LorlaRel.RTL.__Global.Copy(Text, st + 1, 4096));
								unitFound = true;
							}
							break;
						}
					}

					if (unitFound)
					{
						break;
					}

					str += new string(ch, 1);
					st++;
				}
				while (st != en);
			}

			try
			{
				// Each failed check below calls Abort; any exception raised in this block lands in
				// the catch, which only marks the text red.
				FString = LorlaRel.RTL.__Global.Trim(str);
				if (LorlaRel.NDK.__Global.IsStringEmpty(FString))
				{
					LorlaRel.RTL.__Global.Abort();
				}

				FValue = LorlaRel.NDK.__Global.DotStrToFloat(FString);
				// The suffix must be one of the five known units; a missing or unknown suffix
				// aborts. The number is then converted to twips and rounded when precision is zero
				// or below.
				if (Mode == DRAROVEL_SpinEditMode.spinUNITS)
				{
					if (sunitstr == "mm")
					{
						FSizeUnits = DRAROVEL_SpinEditUnits.spinMM;
					}
					else if (sunitstr == "sm")
					{
						FSizeUnits = DRAROVEL_SpinEditUnits.spinMScales;
					}
					else if (sunitstr == "in")
					{
						FSizeUnits = DRAROVEL_SpinEditUnits.spinIN;
					}
					else if (sunitstr == "px")
					{
						FSizeUnits = DRAROVEL_SpinEditUnits.spinPX;
					}
					else if (sunitstr == "pt")
					{
						FSizeUnits = DRAROVEL_SpinEditUnits.spinPT;
					}
					else
					{
						LorlaRel.RTL.__Global.Abort();
					}

					FValue = __Global.convert_size(FValue, FSizeUnits, DRAROVEL_SpinEditUnits.spinTWIPS);
					if (FPrecision <= 0)
					{
						FValue = LorlaRel.RTL.__Global.Round(FValue);
					}
				}
				else
				{
					if (Mode == DRAROVEL_SpinEditMode.spinSCALE)
					{
						// The value is the number before the separator divided by the number after
						// it, so parts 1 and 4 give 0.25.
						FValue = LorlaRel.NDK.__Global.DotStrToFloat(FString) / LorlaRel.NDK.__Global.DotStrToFloat(sunitstr);
					}
				}

				if (((FValue < FMinVal) || (FValue > FMaxVal)))
				{
					LorlaRel.RTL.__Global.Abort();
				}

				// Run for its side effects on FDouble, step and precision; its string is dropped,
				// so the typed text is not rewritten.
				prepareValue(FValue);
				ForeColor = SystemColors.WindowText;
			}
			catch (System.Exception )
			{
				ForeColor = Color.Red;
			}
		}
		/// <summary>
		/// Up and Down step the up-down child only while it is active; every key is then forwarded
		/// through KeyDownEx to the active child, and the panel's base handler is not called.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs _e)
		{
			if (Increment != 0.0)
			{
				if (_e.KeyCode == Keys.Up)
				{
					oUpDown.UpButton();
				}
				else if (_e.KeyCode == Keys.Down)
				{
					oUpDown.DownButton();
				}

				oUpDown.KeyDownEx(_e);
			}
			else
			{
				oEdit.KeyDownEx(_e);
			}
		}
		protected override void OnKeyPress(KeyPressEventArgs _e)
		{
			int i;
			char c = _e.KeyChar;
			if (Mode == DRAROVEL_SpinEditMode.spinUNITS)
			{
				// In spinUNITS mode any character of this literal, compared in lower case, passes
				// unchanged and skips the filters below.
				string s = "allp3259";
				i = LorlaRel.NDK.__Global.StringFirst();
				int last = LorlaRel.NDK.__Global.StringLast(s);
				if (i <= last)
				{
					last++;
					do
					{
						if (LorlaRel.RTL.__Global.LowCase(c) == s[i])
						{
							base.OnKeyPress(_e);
							return;
						}

						i++;
					}
					while (i != last);
				}
			}
			else if (Mode == default(DRAROVEL_SpinEditMode))
			{
				// In the default mode e or E passes so an exponent can be typed.
				if (LorlaRel.RTL.__Global.LowCase(c) == 'e')
				{
					base.OnKeyPress(_e);
					return;
				}
			}

			if ((FPrecision <= 0) && (LorlaRel.NDK.__Global.CharInSet(c, new LorlaRel.RTL.Set<char>(new byte[]{0, 0, 0, 0, 0, 80}))))
			{
				c = '\u0000';
			}
			else if (Mode == DRAROVEL_SpinEditMode.spinSCALE)
			{
				if (!(LorlaRel.NDK.__Global.CharInSet(c, new LorlaRel.RTL.Set<char>(new byte[]{0, 1, 0, 0, 0, 128, 255, 7}))))
				{
					c = '\u0000';
				}
			}
			else
			{
				if (!(LorlaRel.NDK.__Global.CharInSet(c, new LorlaRel.RTL.Set<char>(new byte[]{0, 1, 0, 0, 0, 112, 255, 3}))))
				{
					c = '\u0000';
				}
			}

			_e.KeyChar = c;
			base.OnKeyPress(_e);
		}
		/// <summary>
		/// Each child is sized to the panel and the panel is then resized to whatever size the
		/// child kept; the text box is handled last, so its size wins.
		/// </summary>
		protected override void OnResize(System.EventArgs _e)
		{
			if (oUpDown != null)
			{
				oUpDown.Size = new System.Drawing.Size(Size.Width, Size.Height);
				Size = new System.Drawing.Size(oUpDown.Size.Width, oUpDown.Size.Height);
			}

			if (oEdit != null)
			{
				oEdit.Size = new System.Drawing.Size(Size.Width, Size.Height);
				Size = new System.Drawing.Size(oEdit.Size.Width, oEdit.Size.Height);
			}
		}
		/// <summary>
		/// A font with the same size and name as FFont, even in a different style, only triggers a
		/// repaint and no base notification; any other font is passed on and a copy is stored.
		/// </summary>
		protected override void OnFontChanged(System.EventArgs _e)
		{
			if ((Font.Size == FFont.Size) && (Font.Name == FFont.Name))
			{
				Invalidate();
			}
			else
			{
				base.OnFontChanged(_e);
				FFont = new Font(Font, Font.Style);
			}
		}
		/// <summary>
		/// doDestroy runs at most once, even if Dispose is called again.
		/// </summary>
		protected override void Dispose(bool _disposing)
		{
			if (!(destroyed))
			{
				doDestroy();
			}

			base.Dispose(_disposing);
		}
		/// <summary>
		/// Recolours the text as a side effect: red when the parsed text is empty or outside MinVal
		/// to MaxVal, the normal window text colour otherwise.
		/// </summary>
		public bool Valid()
		{
			bool result;
			if (!(HasChanged))
			{
				result = true;
				return
					result;
			}

			if (LorlaRel.NDK.__Global.IsStringEmpty(FString) || (FValue < FMinVal) || (FValue > FMaxVal))
			{
				result = false;
				ForeColor = Color.Red;
			}
			else
			{
				result = true;
				ForeColor = SystemColors.WindowText;
			}

			return
				result;
		}
		/// <summary>
		/// Size units.
		/// </summary>
		public DRAROVEL_SpinEditUnits SizeUnits
		{
			get
			{
				return
					FSizeUnits;
			}
		}
		/// <summary>
		/// Mode of control.
		/// </summary>
		public DRAROVEL_SpinEditMode Mode
		{
			get
			{
				return
					FMode;
			}
			// Only stores the mode; the current text is neither reparsed nor reformatted.
			set
			{
				FMode = value;
			}
		}
		/// <summary>
		/// Step.
		/// </summary>
		public double Increment
		{
			get
			{
				return
					FIncrement;
			}
			// Goes through setIncrement so switching between zero and non-zero carries the text to
			// the child about to show.
			set
			{
				setIncrement(value);
			}
		}
		public int Precision
		{
			get
			{
				return
					FPrecision;
			}
			set
			{
				setPrecision(value);
			}
		}
		public double MinVal
		{
			get
			{
				return
					FMinVal;
			}
			set
			{
				setMinVal(value);
			}
		}
		public double MaxVal
		{
			get
			{
				return
					FMaxVal;
			}
			set
			{
				setMaxVal(value);
			}
		}
		public double Value
		{
			get
			{
				double result = getValue();
				return
					result;
			}
			// Reading back may not return the same number: in spinUNITS mode a negative value is
			// stored as twips, so Value = -10 reads back as a positive twips count.
			set
			{
				setValue(value);
			}
		}
		/// <summary>
		/// This and the other appearance properties below are declared without override, so they
		/// hide the Panel members; code that holds the control as a Control or Panel reaches the
		/// base members and skips the children.
		/// </summary>
		public bool AutoSize
		{
			get
			{
				bool result = getAutoSize();
				return
					result;
			}
			set
			{
				setAutoSize(value);
			}
		}
		public BorderStyle BorderStyle
		{
			get
			{
				BorderStyle result = getBorderStyle();
				return
					result;
			}
			set
			{
				setBorderStyle(value);
			}
		}
		public CharacterCasing CharacterCasing
		{
			get
			{
				CharacterCasing result = getCharacterCasing();
				return
					result;
			}
			set
			{
				setCharacterCasing(value);
			}
		}
		public Color BackColor
		{
			get
			{
				Color result = getBackColor();
				return
					result;
			}
			set
			{
				setBackColor(value);
			}
		}
		public bool Enabled
		{
			get
			{
				bool result = getEnabled();
				return
					result;
			}
			set
			{
				setEnabled(value);
			}
		}
		public Font Font
		{
			get
			{
				Font result = getFont();
				return
					result;
			}
			set
			{
				setFont(value);
			}
		}
		public Color ForeColor
		{
			get
			{
				Color result = getForeColor();
				return
					result;
			}
			set
			{
				setForeColor(value);
			}
		}
		public bool HideSelection
		{
			get
			{
				bool result = getHideSelection();
				return
					result;
			}
			set
			{
				setHideSelection(value);
			}
		}
		public ImeMode ImeMode
		{
			get
			{
				ImeMode result = getImeMode();
				return
					result;
			}
			set
			{
				setImeMode(value);
			}
		}
		public int MaxLength
		{
			get
			{
				int result = getMaxLength();
				return
					result;
			}
			set
			{
				setMaxLength(value);
			}
		}
		public ContextMenu ContextMenu
		{
			get
			{
				ContextMenu result = getContextMenu();
				return
					result;
			}
			set
			{
				setContextMenu(value);
			}
		}
		public bool ReadOnly
		{
			get
			{
				bool result = getReadOnly();
				return
					result;
			}
			set
			{
				setReadOnly(value);
			}
		}
		public string Text
		{
			get
			{
				string result = getText();
				return
					result;
			}
			set
			{
				setText(value);
			}
		}
		/// <summary>
		/// Hides the base TextChanged event; handlers attach to the child that is active when they
		/// are added.
		/// </summary>
		public event EventHandler TextChanged
		{
			add
			{
				addTextChanged(value);
			}
			remove
			{
				removeTextChanged(value);
			}
		}
		/// <summary>
		/// The setter adds the given handler to the active child and does not replace one added
		/// earlier.
		/// </summary>
		public EventHandler Click
		{
			get
			{
				EventHandler result = getClick();
				return
					result;
			}
			set
			{
				setClick(value);
			}
		}
		public EventHandler ContextMenuChanged
		{
			get
			{
				EventHandler result = getContextMenuChanged();
				return
					result;
			}
			set
			{
				setContextMenuChanged(value);
			}
		}
		public EventHandler DoubleClick
		{
			get
			{
				EventHandler result = getDoubleClick();
				return
					result;
			}
			set
			{
				setDoubleClick(value);
			}
		}
		public EventHandler Enter
		{
			get
			{
				EventHandler result = getEnter();
				return
					result;
			}
			set
			{
				setEnter(value);
			}
		}
		public EventHandler Leave
		{
			get
			{
				EventHandler result = getLeave();
				return
					result;
			}
			set
			{
				setLeave(value);
			}
		}
		/// <summary>
		/// Same pattern as Click: assigning attaches a key handler to the currently active child
		/// only.
		/// </summary>
		public System.Windows.Forms.KeyEventHandler KeyDown
		{
			get
			{
				KeyEventHandler result = getKeyDown();
				return
					result;
			}
			set
			{
				setKeyDown(value);
			}
		}
		public System.Windows.Forms.KeyPressEventHandler KeyPress
		{
			get
			{
				KeyPressEventHandler result = getKeyPress();
				return
					result;
			}
			set
			{
				setKeyPress(value);
			}
		}
		public System.Windows.Forms.KeyEventHandler KeyUp
		{
			get
			{
				KeyEventHandler result = getKeyUp();
				return
					result;
			}
			set
			{
				setKeyUp(value);
			}
		}
		public System.Windows.Forms.MouseEventHandler MouseDown
		{
			get
			{
				MouseEventHandler result = getMouseDown();
				return
					result;
			}
			set
			{
				setMouseDown(value);
			}
		}
		public System.Windows.Forms.MouseEventHandler MouseMove
		{
			get
			{
				MouseEventHandler result = getMouseMove();
				return
					result;
			}
			set
			{
				setMouseMove(value);
			}
		}
		public System.Windows.Forms.MouseEventHandler MouseUp
		{
			get
			{
				MouseEventHandler result = getMouseUp();
				return
					result;
			}
			set
			{
				setMouseUp(value);
			}
		}
		/// <summary>
		/// Mouse wheel handlers also attach to the active child only, so set Increment before
		/// assigning them.
		/// </summary>
		public System.Windows.Forms.MouseEventHandler MouseWheel
		{
			get
			{
				MouseEventHandler result = getMouseWheel();
				return
					result;
			}
			set
			{
				setMouseWheel(value);
			}
		}
	}
}
