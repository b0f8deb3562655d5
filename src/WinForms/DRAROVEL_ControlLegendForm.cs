/*
 * Declares the state of a Windows Forms dialog: over four hundred control fields, including eight
 * TabControl and thirty-one TabPage fields, panels, group boxes, list and combo boxes, two common
 * dialogs, an image list and a timer. These are followed by references to a viewer, a help event,
 * three parameter-section objects, a layer, a legend and a parameter list, plus loose string, bool
 * and int fields. No field has an initializer, so every reference starts null and every bool and
 * int starts at false or 0 until code in the class assigns it. The StructLayout attribute with
 * LayoutKind.Auto lets the runtime order these fields in memory as it likes, so nothing may rely
 * on their declaration order for layout or marshaling. Which control sits on which tab, panel or
 * group is set only when controls are added to each other's Controls collections, never by where a
 * field is declared.
 */
namespace LorlaRel.NDK.WinForms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.StructLayout(
    System.Runtime.InteropServices.LayoutKind.Auto,
    CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal partial class DRAROVEL_ControlLegendForm : Form
    {
        /// <summary>
        /// Container for non-visual components: a component constructed with this container is
        /// added to it, and disposing the container disposes each component added. Registering the
        /// timer or image list here is how they are released together with the form. The field
        /// stays null until assigned, so disposal code must check it before use.
        /// </summary>
        private IContainer components; //System.ComponentModel.IContainer
        /// <summary>
        /// A Button reports presses through its Click event, and when its DialogResult is set on a
        /// form shown with ShowDialog it also closes that form with that result. The meaning of
        /// each button comes from the handlers and properties wired to it, not from this
        /// declaration.
        /// </summary>
        private Button button1; //System.Windows.Forms.Button
        private Button button2; //System.Windows.Forms.Button
        private Button button3; //System.Windows.Forms.Button
        /// <summary>
        /// A TabControl shows one page at a time. Switching pages raises Selecting, which a handler
        /// can cancel, and then Selected, so page-change validation belongs in Selecting.
        /// </summary>
        private TabControl tabControl1; //System.Windows.Forms.TabControl
        private TabPage tabPage1; //System.Windows.Forms.TabPage
        /// <summary>
        /// Being declared right after tabPage1 does not place this tab control on that page;
        /// nesting exists only once it is added to the page's Controls collection.
        /// </summary>
        private TabControl tabControl2; //System.Windows.Forms.TabControl
        private TabPage tabPage2; //System.Windows.Forms.TabPage
        /// <summary>
        /// A Label takes no focus. A mnemonic in its Text moves focus to the next control in tab
        /// order, so the TabIndex of each label must sit just before the input it names.
        /// </summary>
        private Label label1; //System.Windows.Forms.Label
        private Label label2; //System.Windows.Forms.Label
        private Label label3; //System.Windows.Forms.Label
        private Label label4; //System.Windows.Forms.Label
        private Label label5; //System.Windows.Forms.Label
        private Label label6; //System.Windows.Forms.Label
        /// <summary>
        /// Setting Text from code raises TextChanged just as typing does. A handler that writes
        /// back into the same box therefore re-enters itself unless it guards against that.
        /// </summary>
        private TextBox textBox1; //System.Windows.Forms.TextBox
        private TextBox textBox2; //System.Windows.Forms.TextBox
        private TextBox textBox3; //System.Windows.Forms.TextBox
        private Button button4; //System.Windows.Forms.Button
        /// <summary>
        /// Checked only tells checked from unchecked. With ThreeState on, an Indeterminate box
        /// still reports Checked as true, so code that needs the third state must read CheckState.
        /// </summary>
        private CheckBox checkBox1; //System.Windows.Forms.CheckBox
        private CheckBox checkBox2; //System.Windows.Forms.CheckBox
        private TextBox textBox4; //System.Windows.Forms.TextBox
        private CheckBox checkBox3; //System.Windows.Forms.CheckBox
        private TabPage tabPage3; //System.Windows.Forms.TabPage
        private Label label7; //System.Windows.Forms.Label
        private Label label8; //System.Windows.Forms.Label
        private Label label9; //System.Windows.Forms.Label
        private TextBox textBox5; //System.Windows.Forms.TextBox
        private TextBox textBox6; //System.Windows.Forms.TextBox
        private CheckBox checkBox4; //System.Windows.Forms.CheckBox
        private TabPage tabPage4; //System.Windows.Forms.TabPage
        /// <summary>
        /// Hiding or disabling a Panel hides or disables every child it contains, so one panel can
        /// switch a whole block of inputs at once.
        /// </summary>
        private Panel panel1; //System.Windows.Forms.Panel
        private Label label10; //System.Windows.Forms.Label
        private Label label11; //System.Windows.Forms.Label
        private Label label12; //System.Windows.Forms.Label
        private Label label13; //System.Windows.Forms.Label
        private Button button5; //System.Windows.Forms.Button
        private CheckBox checkBox5; //System.Windows.Forms.CheckBox
        private Button button6; //System.Windows.Forms.Button
        /// <summary>
        /// SelectedIndex is -1 when no item is selected. With the DropDown style, Text can hold
        /// typed input that matches no item, so reading SelectedItem alone can miss what the user
        /// entered.
        /// </summary>
        private ComboBox comboBox1; //System.Windows.Forms.ComboBox
        private TextBox textBox7; //System.Windows.Forms.TextBox
        private Button button7; //System.Windows.Forms.Button
        private Button button8; //System.Windows.Forms.Button
        private TabPage tabPage5; //System.Windows.Forms.TabPage
        private Panel panel2; //System.Windows.Forms.Panel
        private Label label14; //System.Windows.Forms.Label
        private Label label15; //System.Windows.Forms.Label
        private ComboBox comboBox2; //System.Windows.Forms.ComboBox
        private TabControl tabControl3; //System.Windows.Forms.TabControl
        private TabPage tabPage6; //System.Windows.Forms.TabPage
        private Label label16; //System.Windows.Forms.Label
        private Label label17; //System.Windows.Forms.Label
        private Label label18; //System.Windows.Forms.Label
        private Label label19; //System.Windows.Forms.Label
        private Label label20; //System.Windows.Forms.Label
        private Label label21; //System.Windows.Forms.Label
        private Label label22; //System.Windows.Forms.Label
        private Label label23; //System.Windows.Forms.Label
        private Label label24; //System.Windows.Forms.Label
        private Button button9; //System.Windows.Forms.Button
        private Button button10; //System.Windows.Forms.Button
        private Button button11; //System.Windows.Forms.Button
        private TabPage tabPage7; //System.Windows.Forms.TabPage
        private Label label25; //System.Windows.Forms.Label
        private Label label26; //System.Windows.Forms.Label
        private Label label27; //System.Windows.Forms.Label
        private Label label28; //System.Windows.Forms.Label
        private Label label29; //System.Windows.Forms.Label
        private Label label30; //System.Windows.Forms.Label
        private Label label31; //System.Windows.Forms.Label
        private Label label32; //System.Windows.Forms.Label
        private Label label33; //System.Windows.Forms.Label
        private Button button12; //System.Windows.Forms.Button
        private Button button13; //System.Windows.Forms.Button
        private Button button14; //System.Windows.Forms.Button
        private Button button15; //System.Windows.Forms.Button
        private Button button16; //System.Windows.Forms.Button
        /// <summary>
        /// SelectedIndex is -1 when nothing is selected. Removing items shifts the indices of every
        /// later item, so a loop that removes several must run from the highest index down or it
        /// skips entries.
        /// </summary>
        private ListBox listBox1; //System.Windows.Forms.ListBox
        private Button button17; //System.Windows.Forms.Button
        private Button button18; //System.Windows.Forms.Button
        private Button button19; //System.Windows.Forms.Button
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread through the message loop, so its
        /// handler may touch these controls directly. A Tick waits while that thread is busy and
        /// never fires while Enabled is false.
        /// </summary>
        private Timer timer1; //System.Windows.Forms.Timer
        private TabPage tabPage8; //System.Windows.Forms.TabPage
        private TabControl tabControl4; //System.Windows.Forms.TabControl
        private Panel panel3; //System.Windows.Forms.Panel
        private TabPage tabPage9; //System.Windows.Forms.TabPage
        private Label label34; //System.Windows.Forms.Label
        private Label label35; //System.Windows.Forms.Label
        private Label label36; //System.Windows.Forms.Label
        private Label label37; //System.Windows.Forms.Label
        private Label label38; //System.Windows.Forms.Label
        private Label label39; //System.Windows.Forms.Label
        private Label label40; //System.Windows.Forms.Label
        private Label label41; //System.Windows.Forms.Label
        private ComboBox comboBox3; //System.Windows.Forms.ComboBox
        private Button button20; //System.Windows.Forms.Button
        private ComboBox comboBox4; //System.Windows.Forms.ComboBox
        private CheckBox checkBox6; //System.Windows.Forms.CheckBox
        private CheckBox checkBox7; //System.Windows.Forms.CheckBox
        private Button button21; //System.Windows.Forms.Button
        private Button button22; //System.Windows.Forms.Button
        private TabPage tabPage10; //System.Windows.Forms.TabPage
        private Label label42; //System.Windows.Forms.Label
        private Label label43; //System.Windows.Forms.Label
        private Label label44; //System.Windows.Forms.Label
        private Label label45; //System.Windows.Forms.Label
        private Label label46; //System.Windows.Forms.Label
        private ComboBox comboBox5; //System.Windows.Forms.ComboBox
        private Button button23; //System.Windows.Forms.Button
        private ComboBox comboBox6; //System.Windows.Forms.ComboBox
        private CheckBox checkBox8; //System.Windows.Forms.CheckBox
        private CheckBox checkBox9; //System.Windows.Forms.CheckBox
        private Button button24; //System.Windows.Forms.Button
        private TabPage tabPage11; //System.Windows.Forms.TabPage
        private Label label47; //System.Windows.Forms.Label
        private Label label48; //System.Windows.Forms.Label
        private ComboBox comboBox7; //System.Windows.Forms.ComboBox
        private CheckBox checkBox10; //System.Windows.Forms.CheckBox
        private TabPage tabPage12; //System.Windows.Forms.TabPage
        /// <summary>
        /// Like tabControl4 with panel3, tabControl5 through tabControl8 are each declared next to
        /// a panel. The pairing in declaration makes neither the parent of the other; only adding
        /// one to the other's Controls collection does.
        /// </summary>
        private Panel panel4; //System.Windows.Forms.Panel
        private TabControl tabControl5; //System.Windows.Forms.TabControl
        private TabPage tabPage13; //System.Windows.Forms.TabPage
        private Label label49; //System.Windows.Forms.Label
        private Label label50; //System.Windows.Forms.Label
        private Label label51; //System.Windows.Forms.Label
        private Label label52; //System.Windows.Forms.Label
        private Label label53; //System.Windows.Forms.Label
        private Label label54; //System.Windows.Forms.Label
        private Label label55; //System.Windows.Forms.Label
        private Button button25; //System.Windows.Forms.Button
        private ComboBox comboBox8; //System.Windows.Forms.ComboBox
        private Button button26; //System.Windows.Forms.Button
        private Button button27; //System.Windows.Forms.Button
        private CheckBox checkBox11; //System.Windows.Forms.CheckBox
        private TabPage tabPage14; //System.Windows.Forms.TabPage
        private Label label56; //System.Windows.Forms.Label
        private Label label57; //System.Windows.Forms.Label
        private Label label58; //System.Windows.Forms.Label
        private Label label59; //System.Windows.Forms.Label
        private Label label60; //System.Windows.Forms.Label
        private Label label61; //System.Windows.Forms.Label
        private Label label62; //System.Windows.Forms.Label
        private Label label63; //System.Windows.Forms.Label
        private ComboBox comboBox9; //System.Windows.Forms.ComboBox
        private Button button28; //System.Windows.Forms.Button
        private ComboBox comboBox10; //System.Windows.Forms.ComboBox
        private CheckBox checkBox12; //System.Windows.Forms.CheckBox
        private CheckBox checkBox13; //System.Windows.Forms.CheckBox
        private Button button29; //System.Windows.Forms.Button
        private Button button30; //System.Windows.Forms.Button
        private TabPage tabPage15; //System.Windows.Forms.TabPage
        private Label label64; //System.Windows.Forms.Label
        private Label label65; //System.Windows.Forms.Label
        private ComboBox comboBox11; //System.Windows.Forms.ComboBox
        private CheckBox checkBox14; //System.Windows.Forms.CheckBox
        private TabPage tabPage16; //System.Windows.Forms.TabPage
        private Panel panel5; //System.Windows.Forms.Panel
        private TabControl tabControl6; //System.Windows.Forms.TabControl
        private TabPage tabPage17; //System.Windows.Forms.TabPage
        private Label label66; //System.Windows.Forms.Label
        private Label label67; //System.Windows.Forms.Label
        private Label label68; //System.Windows.Forms.Label
        private Label label69; //System.Windows.Forms.Label
        private Label label70; //System.Windows.Forms.Label
        private Label label71; //System.Windows.Forms.Label
        private Label label72; //System.Windows.Forms.Label
        private ComboBox comboBox12; //System.Windows.Forms.ComboBox
        private Button button31; //System.Windows.Forms.Button
        private ComboBox comboBox13; //System.Windows.Forms.ComboBox
        private CheckBox checkBox15; //System.Windows.Forms.CheckBox
        private CheckBox checkBox16; //System.Windows.Forms.CheckBox
        private Button button32; //System.Windows.Forms.Button
        private Button button33; //System.Windows.Forms.Button
        private TabPage tabPage18; //System.Windows.Forms.TabPage
        private Label label73; //System.Windows.Forms.Label
        private Label label74; //System.Windows.Forms.Label
        private Label label75; //System.Windows.Forms.Label
        private Label label76; //System.Windows.Forms.Label
        private Label label77; //System.Windows.Forms.Label
        private ComboBox comboBox14; //System.Windows.Forms.ComboBox
        private Button button34; //System.Windows.Forms.Button
        private ComboBox comboBox15; //System.Windows.Forms.ComboBox
        private CheckBox checkBox17; //System.Windows.Forms.CheckBox
        private CheckBox checkBox18; //System.Windows.Forms.CheckBox
        private Button button35; //System.Windows.Forms.Button
        private TabPage tabPage19; //System.Windows.Forms.TabPage
        private Label label78; //System.Windows.Forms.Label
        private Label label79; //System.Windows.Forms.Label
        private ComboBox comboBox16; //System.Windows.Forms.ComboBox
        private CheckBox checkBox19; //System.Windows.Forms.CheckBox
        private TabPage tabPage20; //System.Windows.Forms.TabPage
        private Panel panel6; //System.Windows.Forms.Panel
        private TabControl tabControl7; //System.Windows.Forms.TabControl
        private TabPage tabPage21; //System.Windows.Forms.TabPage
        private Label label80; //System.Windows.Forms.Label
        private Label label81; //System.Windows.Forms.Label
        private Label label82; //System.Windows.Forms.Label
        private Label label83; //System.Windows.Forms.Label
        private Label label84; //System.Windows.Forms.Label
        private Label label85; //System.Windows.Forms.Label
        private Label label86; //System.Windows.Forms.Label
        private Label label87; //System.Windows.Forms.Label
        private Button button36; //System.Windows.Forms.Button
        private ComboBox comboBox17; //System.Windows.Forms.ComboBox
        private Button button37; //System.Windows.Forms.Button
        private Button button38; //System.Windows.Forms.Button
        private ComboBox comboBox18; //System.Windows.Forms.ComboBox
        private TextBox textBox8; //System.Windows.Forms.TextBox
        private CheckBox checkBox20; //System.Windows.Forms.CheckBox
        private TabPage tabPage22; //System.Windows.Forms.TabPage
        private Label label88; //System.Windows.Forms.Label
        private Label label89; //System.Windows.Forms.Label
        private Label label90; //System.Windows.Forms.Label
        private Label label91; //System.Windows.Forms.Label
        private Label label92; //System.Windows.Forms.Label
        private ComboBox comboBox19; //System.Windows.Forms.ComboBox
        private Button button39; //System.Windows.Forms.Button
        private ComboBox comboBox20; //System.Windows.Forms.ComboBox
        private CheckBox checkBox21; //System.Windows.Forms.CheckBox
        private CheckBox checkBox22; //System.Windows.Forms.CheckBox
        private Button button40; //System.Windows.Forms.Button
        private TabPage tabPage23; //System.Windows.Forms.TabPage
        private Label label93; //System.Windows.Forms.Label
        private Label label94; //System.Windows.Forms.Label
        private ComboBox comboBox21; //System.Windows.Forms.ComboBox
        private TabPage tabPage24; //System.Windows.Forms.TabPage
        private Label label95; //System.Windows.Forms.Label
        private CheckBox checkBox23; //System.Windows.Forms.CheckBox
        /// <summary>
        /// Radio buttons that share one parent container exclude each other when AutoCheck is on.
        /// If radioButton1 to radioButton5 are children of this group box, checking one unchecks
        /// the rest.
        /// </summary>
        private GroupBox groupBox1; //System.Windows.Forms.GroupBox
        private RadioButton radioButton1; //System.Windows.Forms.RadioButton
        private RadioButton radioButton2; //System.Windows.Forms.RadioButton
        private RadioButton radioButton3; //System.Windows.Forms.RadioButton
        private RadioButton radioButton4; //System.Windows.Forms.RadioButton
        private RadioButton radioButton5; //System.Windows.Forms.RadioButton
        /// <summary>
        /// A GroupBox only frames and captions its children. Unlike radio buttons, the check boxes
        /// declared after it stay independent of one another whatever container holds them.
        /// </summary>
        private GroupBox groupBox2; //System.Windows.Forms.GroupBox
        private CheckBox checkBox24; //System.Windows.Forms.CheckBox
        private CheckBox checkBox25; //System.Windows.Forms.CheckBox
        private CheckBox checkBox26; //System.Windows.Forms.CheckBox
        private CheckBox checkBox27; //System.Windows.Forms.CheckBox
        private CheckBox checkBox28; //System.Windows.Forms.CheckBox
        private CheckBox checkBox29; //System.Windows.Forms.CheckBox
        private CheckBox checkBox30; //System.Windows.Forms.CheckBox
        private CheckBox checkBox31; //System.Windows.Forms.CheckBox
        private CheckBox checkBox32; //System.Windows.Forms.CheckBox
        private CheckBox checkBox33; //System.Windows.Forms.CheckBox
        private CheckBox checkBox34; //System.Windows.Forms.CheckBox
        private CheckBox checkBox35; //System.Windows.Forms.CheckBox
        private CheckBox checkBox36; //System.Windows.Forms.CheckBox
        private TabPage tabPage25; //System.Windows.Forms.TabPage
        private Panel panel7; //System.Windows.Forms.Panel
        private TabControl tabControl8; //System.Windows.Forms.TabControl
        private TabPage tabPage26; //System.Windows.Forms.TabPage
        private Label label96; //System.Windows.Forms.Label
        private Label label97; //System.Windows.Forms.Label
        private Label label98; //System.Windows.Forms.Label
        private Label label99; //System.Windows.Forms.Label
        private ComboBox comboBox22; //System.Windows.Forms.ComboBox
        private CheckBox checkBox37; //System.Windows.Forms.CheckBox
        private TextBox textBox9; //System.Windows.Forms.TextBox
        private TextBox textBox10; //System.Windows.Forms.TextBox
        private TabPage tabPage27; //System.Windows.Forms.TabPage
        private Label label100; //System.Windows.Forms.Label
        private Label label101; //System.Windows.Forms.Label
        private Label label102; //System.Windows.Forms.Label
        private ComboBox comboBox23; //System.Windows.Forms.ComboBox
        private TextBox textBox11; //System.Windows.Forms.TextBox
        /// <summary>
        /// Panels 8 through 15 are each declared after a combo box and a text box. Whether a panel
        /// actually holds those controls is decided where controls are added, so renumbering or
        /// moving one of them must keep each panel's Controls contents in step.
        /// </summary>
        private Panel panel8; //System.Windows.Forms.Panel
        private Label label103; //System.Windows.Forms.Label
        private ComboBox comboBox24; //System.Windows.Forms.ComboBox
        private TextBox textBox12; //System.Windows.Forms.TextBox
        private Panel panel9; //System.Windows.Forms.Panel
        private Label label104; //System.Windows.Forms.Label
        private ComboBox comboBox25; //System.Windows.Forms.ComboBox
        private TextBox textBox13; //System.Windows.Forms.TextBox
        private Panel panel10; //System.Windows.Forms.Panel
        private Label label105; //System.Windows.Forms.Label
        private ComboBox comboBox26; //System.Windows.Forms.ComboBox
        private TextBox textBox14; //System.Windows.Forms.TextBox
        private Panel panel11; //System.Windows.Forms.Panel
        private TabPage tabPage28; //System.Windows.Forms.TabPage
        private Label label106; //System.Windows.Forms.Label
        private Label label107; //System.Windows.Forms.Label
        private Label label108; //System.Windows.Forms.Label
        private ComboBox comboBox27; //System.Windows.Forms.ComboBox
        private TextBox textBox15; //System.Windows.Forms.TextBox
        private Panel panel12; //System.Windows.Forms.Panel
        private Label label109; //System.Windows.Forms.Label
        private ComboBox comboBox28; //System.Windows.Forms.ComboBox
        private TextBox textBox16; //System.Windows.Forms.TextBox
        private Panel panel13; //System.Windows.Forms.Panel
        private Label label110; //System.Windows.Forms.Label
        private ComboBox comboBox29; //System.Windows.Forms.ComboBox
        private TextBox textBox17; //System.Windows.Forms.TextBox
        private Panel panel14; //System.Windows.Forms.Panel
        private Label label111; //System.Windows.Forms.Label
        private ComboBox comboBox30; //System.Windows.Forms.ComboBox
        private TextBox textBox18; //System.Windows.Forms.TextBox
        private CheckBox checkBox38; //System.Windows.Forms.CheckBox
        private Panel panel15; //System.Windows.Forms.Panel
        private TabPage tabPage29; //System.Windows.Forms.TabPage
        private Label label112; //System.Windows.Forms.Label
        private Label label113; //System.Windows.Forms.Label
        private Label label114; //System.Windows.Forms.Label
        private Label label115; //System.Windows.Forms.Label
        private ComboBox comboBox31; //System.Windows.Forms.ComboBox
        private Label label116; //System.Windows.Forms.Label
        private ComboBox comboBox32; //System.Windows.Forms.ComboBox
        private Label label117; //System.Windows.Forms.Label
        private ComboBox comboBox33; //System.Windows.Forms.ComboBox
        private Label label118; //System.Windows.Forms.Label
        private ComboBox comboBox34; //System.Windows.Forms.ComboBox
        private Label label119; //System.Windows.Forms.Label
        private Label label120; //System.Windows.Forms.Label
        private CheckBox checkBox39; //System.Windows.Forms.CheckBox
        private CheckBox checkBox40; //System.Windows.Forms.CheckBox
        private CheckBox checkBox41; //System.Windows.Forms.CheckBox
        private Button button41; //System.Windows.Forms.Button
        private TabPage tabPage30; //System.Windows.Forms.TabPage
        private Label label121; //System.Windows.Forms.Label
        private Label label122; //System.Windows.Forms.Label
        private Label label123; //System.Windows.Forms.Label
        private Button button42; //System.Windows.Forms.Button
        private ListBox listBox2; //System.Windows.Forms.ListBox
        /// <summary>
        /// Typing into a TextBox is capped by MaxLength, but assigning Text from code is not. A
        /// value set programmatically can therefore be longer than anything a user could enter.
        /// </summary>
        private TextBox textBox19; //System.Windows.Forms.TextBox
        private Button button43; //System.Windows.Forms.Button
        private Button button44; //System.Windows.Forms.Button
        private Button button45; //System.Windows.Forms.Button
        private CheckBox checkBox42; //System.Windows.Forms.CheckBox
        private Label label124; //System.Windows.Forms.Label
        private ComboBox comboBox35; //System.Windows.Forms.ComboBox
        private TabPage tabPage31; //System.Windows.Forms.TabPage
        private Label label125; //System.Windows.Forms.Label
        private Label label126; //System.Windows.Forms.Label
        private Label label127; //System.Windows.Forms.Label
        private Label label128; //System.Windows.Forms.Label
        private Label label129; //System.Windows.Forms.Label
        private ComboBox comboBox36; //System.Windows.Forms.ComboBox
        private ComboBox comboBox37; //System.Windows.Forms.ComboBox
        private Label label130; //System.Windows.Forms.Label
        /// <summary>
        /// radioButton6 to radioButton8 exclude each other only among buttons in the same parent.
        /// They act as a set separate from radioButton1 to radioButton5 only if they sit in a
        /// different container.
        /// </summary>
        private RadioButton radioButton6; //System.Windows.Forms.RadioButton
        private RadioButton radioButton7; //System.Windows.Forms.RadioButton
        private RadioButton radioButton8; //System.Windows.Forms.RadioButton
        /// <summary>
        /// ShowDialog blocks until the dialog closes and returns DialogResult.OK only when the user
        /// accepts. Color keeps its earlier value on cancel, so callers must check the result
        /// before using it.
        /// </summary>
        private ColorDialog colorDialog1; //System.Windows.Forms.ColorDialog
        /// <summary>
        /// As with the color dialog, only an OK result means Font holds a new choice. The dialog's
        /// own Color property reflects a selection only when ShowColor is set.
        /// </summary>
        private FontDialog fontDialog1; //System.Windows.Forms.FontDialog
        /// <summary>
        /// Controls that use an ImageList refer to its images by ImageIndex or ImageKey. Reordering
        /// or removing images here changes or blanks the picture every such control shows.
        /// </summary>
        private ImageList imageList1; //System.Windows.Forms.ImageList
        /// <summary>
        /// The DRAROVEL_SpinEdit and DRAROVEL_FieldButton fields are numbered on their own and
        /// interleaved in declaration. A spin edit and a field button with the same number are not
        /// linked by that number.
        /// </summary>
        private DRAROVEL_SpinEdit spinEdit1;
        private DRAROVEL_SpinEdit spinEdit2;
        private DRAROVEL_SpinEdit spinEdit3;
        private DRAROVEL_SpinEdit spinEdit4;
        private DRAROVEL_SpinEdit spinEdit5;
        private DRAROVEL_SpinEdit spinEdit6;
        private DRAROVEL_SpinEdit spinEdit7;
        private DRAROVEL_SpinEdit spinEdit8;
        private DRAROVEL_SpinEdit spinEdit9;
        private DRAROVEL_SpinEdit spinEdit10;
        private DRAROVEL_SpinEdit spinEdit11;
        private DRAROVEL_SpinEdit spinEdit12;
        private DRAROVEL_SpinEdit spinEdit13;
        private DRAROVEL_SpinEdit spinEdit14;
        private DRAROVEL_SpinEdit spinEdit15;
        private DRAROVEL_SpinEdit spinEdit16;
        private DRAROVEL_SpinEdit spinEdit17;
        private DRAROVEL_SpinEdit spinEdit18;
        private DRAROVEL_SpinEdit spinEdit19;
        private DRAROVEL_SpinEdit spinEdit20;
        private DRAROVEL_SpinEdit spinEdit21;
        private DRAROVEL_FieldButton fieldButton1;
        private DRAROVEL_FieldButton fieldButton2;
        private DRAROVEL_FieldButton fieldButton3;
        private DRAROVEL_SpinEdit spinEdit22;
        private DRAROVEL_FieldButton fieldButton4;
        private DRAROVEL_FieldButton fieldButton5;
        private DRAROVEL_SpinEdit spinEdit23;
        private DRAROVEL_SpinEdit spinEdit24;
        private DRAROVEL_SpinEdit spinEdit25;
        private DRAROVEL_SpinEdit spinEdit26;
        private DRAROVEL_FieldButton fieldButton6;
        private DRAROVEL_FieldButton fieldButton7;
        private DRAROVEL_SpinEdit spinEdit27;
        private DRAROVEL_SpinEdit spinEdit28;
        private DRAROVEL_SpinEdit spinEdit29;
        private DRAROVEL_FieldButton fieldButton8;
        private DRAROVEL_FieldButton fieldButton9;
        private DRAROVEL_SpinEdit spinEdit30;
        private DRAROVEL_SpinEdit spinEdit31;
        private DRAROVEL_SpinEdit spinEdit32;
        private DRAROVEL_FieldButton fieldButton10;
        private DRAROVEL_FieldButton fieldButton11;
        private DRAROVEL_FieldButton fieldButton12;
        private DRAROVEL_SpinEdit spinEdit33;
        private DRAROVEL_FieldButton fieldButton13;
        private DRAROVEL_FieldButton fieldButton14;
        private DRAROVEL_SpinEdit spinEdit34;
        private DRAROVEL_SpinEdit spinEdit35;
        private DRAROVEL_SpinEdit spinEdit36;
        private DRAROVEL_FieldButton fieldButton15;
        private DRAROVEL_FieldButton fieldButton16;
        private DRAROVEL_SpinEdit spinEdit37;
        private DRAROVEL_FieldButton fieldButton17;
        private DRAROVEL_FieldButton fieldButton18;
        private DRAROVEL_SpinEdit spinEdit38;
        private DRAROVEL_SpinEdit spinEdit39;
        private DRAROVEL_FieldButton fieldButton19;
        private DRAROVEL_FieldButton fieldButton20;
        private DRAROVEL_SpinEdit spinEdit40;
        private DRAROVEL_SpinEdit spinEdit41;
        private DRAROVEL_SpinEdit spinEdit42;
        private DRAROVEL_SpinEdit spinEdit43;
        private DRAROVEL_SpinEdit spinEdit44;
        private DRAROVEL_SpinEdit spinEdit45;
        private DRAROVEL_SpinEdit spinEdit46;
        private DRAROVEL_SpinEdit spinEdit47;
        private DRAROVEL_SpinEdit spinEdit48;
        private DRAROVEL_SpinEdit spinEdit49;
        private DRAROVEL_SpinEdit spinEdit50;
        private DRAROVEL_SpinEdit spinEdit51;
        private DRAROVEL_FieldButton fieldButton21;
        private DRAROVEL_FieldButton fieldButton22;
        /// <summary>
        /// Like every non-control reference below it, this starts null. It has to be assigned
        /// before any handler dereferences it, or that handler throws NullReferenceException.
        /// </summary>
        private DRAROVEL_ViewerWnd viewer;
        /// <summary>
        /// The only field here that is protected rather than private, so classes derived from this
        /// form can read or replace it directly.
        /// </summary>
        protected DRAROVEL_HelpEvent pOnHelp;
        /// <summary>
        /// Three references of distinct types, each starting null and assigned on its own. One
        /// being set does not imply the others are.
        /// </summary>
        private DRAROVEL_ParamsSection paramsSection;
        private DRAROVEL_ParamsSectionVector paramsSectionVector;
        private DRAROVEL_ParamsSectionPixel paramsSectionPixel;
        /// <summary>
        /// Starts null, not an empty string, since it has no initializer. Calling a string method
        /// on it before assignment throws.
        /// </summary>
        private string text1;
        /// <summary>
        /// The four bool fields begin false and the six int fields begin 0. Any state they track
        /// counts as off or zero until code in the class sets it.
        /// </summary>
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private int number1;
        private int number2;
        private string text2;
        private int number3;
        private bool flag4;
        private int number4;
        private int number5;
        /// <summary>
        /// A single layer reference. Replacing it swaps the object the form works on, so any state
        /// read from the old layer is not refreshed by that swap.
        /// </summary>
        private DRAROVEL_LayerAbstract layer;
        private DRAROVEL_ControlLegend legend;
        /// <summary>
        /// Starts null like the parameter-section fields above. Code must not assume it is assigned
        /// just because one of those is.
        /// </summary>
        private DRAROVEL_ParamsList paramsList;
        private int number6;
    }

}//.NS
