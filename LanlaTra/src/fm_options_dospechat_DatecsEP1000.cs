/*
 * Edits the settings of one non-fiscal printer held on the shared Global object. The constructor
 * stores that object and a caller index, builds the controls, then LoadSettings copies the
 * blank-row count, band type, print mode and folder into them. Caller 0 targets NotFiskalPrinter,
 * and any n above 0 targets NotFiskalPrinters[n-1]. Save writes the controls back to that same
 * target, calls its Save and closes the form, while Cancel closes without writing. While loading,
 * saving or a child dialog runs, formEnable turns input off and then back on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	using Button = System.Windows.Forms.Button;
    public class fm_options_dospechat_DatecsEP1000 : Form
    {
        private Label label2;
        private Button btPrinterSettings;
        private ComboBox cbPrintMode;
        private Button btVirtualKeyboard;
        private TextBox textBox2;
        private Label label6;
        private Button btBrowse;
        private Label label7;
        private Button btCancel;
        private Button btSave;
        private Label label4;
        private ComboBox cbBandType;
        private TextBox tbEmptyRows;
        private Button btUp;
        private Button btDown;
        private Label label3;
        /// <summary>
        /// Shared application state holding both printer setting objects; it is set once in the
        /// constructor and also handed to the connection settings dialog.
        /// </summary>
        private Global dataModule = null;
        /// <summary>
        /// Selects which printer is edited; it stays -1 only until the constructor assigns it.
        /// </summary>
        private int Caller = -1;
        private System.ComponentModel.IContainer components = null;

        public fm_options_dospechat_DatecsEP1000(Global dModule, int iCaller)
        {
            // Maximized together with the borderless style set in InitializeComponent, so the form
            // covers the whole screen.
            this.WindowState = FormWindowState.Maximized;
            dataModule = dModule;
            this.Caller = iCaller;
            InitializeComponent();
            // LoadSettings writes into the controls, so it has to run after InitializeComponent
            // has created them.
            LoadSettings();
        }

        private void LoadSettings()
        {
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            // Lets the disabled controls and the wait cursor repaint before the blocking load.
            Application.DoEvents();

            try
            {
                if (Caller == 0)
                {
                    tbEmptyRows.Text = Convert.ToString(dataModule.NotFiskalPrinter.EmptyEndRow);
                    // Combo indexes map directly onto the enum values, so item order must match
                    // typePrint and PrintMode.
                    cbBandType.SelectedIndex = (int)dataModule.NotFiskalPrinter.TypePrinting;
                    cbPrintMode.SelectedIndex = (int)dataModule.NotFiskalPrinter.PrintingMode;
                    textBox2.Text = dataModule.NotFiskalPrinter.FolderPrint;
                }
                else
                {
                    // Caller 0 edits the main printer; Caller n edits element n-1 of the printer
                    // array.
                    if (dataModule.NotFiskalPrinters.Length > 0)
                    {
                        tbEmptyRows.Text = Convert.ToString(dataModule.NotFiskalPrinters[Caller - 1].EmptyEndRow);
                        cbBandType.SelectedIndex = (int)dataModule.NotFiskalPrinters[Caller - 1].TypePrinting;
                        cbPrintMode.SelectedIndex = (int)dataModule.NotFiskalPrinters[Caller - 1].PrintingMode;
                        textBox2.Text = dataModule.NotFiskalPrinters[Caller - 1].FolderPrint;
                    }
                }

                // Called directly so the labels and buttons match the loaded mode, because setting
                // SelectedIndex in code may not raise the event before the form is shown.
                cbPrintMode_SelectedIndexChanged(null, null);
            }
            finally
            {
                // Runs even when a read or a SelectedIndex assignment throws, so input is
                // re-enabled before the exception leaves the constructor.
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        private void SaveSettings()
        {
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                if (Caller == 0)
                {
                    // Throws on non-numeric text; the exception is not caught here, so Close in
                    // btSave_Click is skipped.
                    dataModule.NotFiskalPrinter.EmptyEndRow = Convert.ToInt32(tbEmptyRows.Text);
                    dataModule.NotFiskalPrinter.TypePrinting = (typePrint)cbBandType.SelectedIndex;
                    dataModule.NotFiskalPrinter.FolderPrint = textBox2.Text;
                    // Example: a folder of \Storage Card\Out becomes \Storage Card\Out\, and an
                    // empty folder becomes a lone backslash, because an empty string never ends
                    // with one.
                    String slash = @"\";
                    // A trailing backslash is appended so file names can be joined to the folder
                    // directly.
                    if (!dataModule.NotFiskalPrinter.FolderPrint.EndsWith(slash))
                        dataModule.NotFiskalPrinter.FolderPrint += slash;
                    dataModule.NotFiskalPrinter.PrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
                    // Runs only after all four fields are assigned, since the number conversion
                    // that can throw is the first step.
                    dataModule.NotFiskalPrinter.Save();
                }
                else
                {
                    // Same steps as the Caller 0 branch, applied to element Caller-1 of the
                    // printer array.
                    dataModule.NotFiskalPrinters[Caller - 1].EmptyEndRow = Convert.ToInt32(tbEmptyRows.Text);
                    dataModule.NotFiskalPrinters[Caller - 1].TypePrinting = (typePrint)cbBandType.SelectedIndex;
                    dataModule.NotFiskalPrinters[Caller - 1].FolderPrint = textBox2.Text;
                    String slash = @"\";
                    if (!dataModule.NotFiskalPrinters[Caller - 1].FolderPrint.EndsWith(slash))
                        dataModule.NotFiskalPrinters[Caller - 1].FolderPrint += slash;
                    dataModule.NotFiskalPrinters[Caller - 1].PrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
                    dataModule.NotFiskalPrinters[Caller - 1].Save();
                }
            }
            finally
            {
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Disables input while a long step or a child dialog runs, so a second tap cannot start it
        /// twice.
        /// </summary>
        private void formEnable(bool Status)
        {
            // The two combo boxes, the up and down buttons and the connection settings button are
            // not switched here and stay usable.
            btSave.Enabled = Status;
            btCancel.Enabled = Status;
            btVirtualKeyboard.Enabled = Status;
            tbEmptyRows.Enabled = Status;
            textBox2.Enabled = Status;
            btBrowse.Enabled = Status;
        }

        private void cbPrintMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the Bluetooth item; connection settings apply only to that mode.
            btPrinterSettings.Visible = cbPrintMode.SelectedIndex == 1;

            // An index that matches neither case leaves label7, label3 and btBrowse as they were.
            switch ((PrintMode)cbPrintMode.SelectedIndex)
            {
                case PrintMode.pmBluetooth:
                    label7.Text = "Изберете локална папка за фискалните файлове:";
                    label3.Visible = false;
                    btBrowse.Visible = true;
                    break;

                case PrintMode.pmNetwork:
                    label7.Text = "Настройте отдалечена папка за фискалните файлове:";
                    label3.Visible = true;
                    btBrowse.Visible = false;
                    break;
            }
        }
        
        /// <summary>
        /// Only a bad blank-row count is caught here; the message is shown and the form stays open
        /// so the value can be corrected, while any other exception propagates.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveSettings();
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                MessageBox.Show("Невалиден брой празни редове.");
                return;
            }
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btVirtualKeyboard_Click(object sender, EventArgs e)
        {
            // The keyboard edits textBox2, the folder path, and focus returns to that box
            // afterwards even if the keyboard throws.
            formEnable(false);
            try
            {
                fmkeyboard keyboard = new fmkeyboard();
                try
                {
                    keyboard.ShowKeyboard(textBox2);
                }
                finally { keyboard.Dispose(); }
            }
            finally
            {
                formEnable(true);
                textBox2.Focus();
            }

        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            formEnable(false);
            Application.DoEvents();
            try
            {
                choiceFolder ChoiceFolder = new choiceFolder();
                string path = ChoiceFolder.Execute();
                // An empty path means the folder choice was cancelled, and the current text is
                // kept.
                if (path != "") textBox2.Text = path;
            }
            finally
            {
                formEnable(true);
            }
        }

        private void btPrinterSettings_Click(object sender, EventArgs e)
        {
            formEnable(false);
            Application.DoEvents();
            try
            {
                // The connection dialog receives the same data object and caller index, so it is
                // pointed at the same printer entry as this form.
                fmPrinterSettings f = new fmPrinterSettings(dataModule, Caller);
                f.ShowDialog();
            }
            finally
            {
                formEnable(true);
            }
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            // The text box can be edited freely; text that is no number is left as it is.
            int i;
            if (!int.TryParse(tbEmptyRows.Text, out i)) return;
            // Example: 7 becomes 6 and 0 stays 0; a typed -3 also stays -3, because only values
            // above 0 are lowered.
            if (i > 0) i--;
            tbEmptyRows.Text = i.ToString();
        }

        private void btUp_Click(object sender, EventArgs e)
        {
            int i;
            if (!int.TryParse(tbEmptyRows.Text, out i)) return;
            // The up and down buttons keep the blank-row count within 0..99; typed values are not
            // limited.
            if (i < 99) i++;
            // Example: 98 becomes 99 and 99 stays 99; a typed 150 is left unchanged.
            tbEmptyRows.Text = i.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls; the order in which combo items are added defines the
        /// indexes that LoadSettings and SaveSettings cast to and from the enums.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.label2 = new Label();
            this.btPrinterSettings = new Button();
            this.cbPrintMode = new ComboBox();
            this.btVirtualKeyboard = new Button();
            this.textBox2 = new TextBox();
            this.label6 = new Label();
            this.btBrowse = new Button();
            this.label7 = new Label();
            this.btCancel = new Button();
            this.btSave = new Button();
            this.label4 = new Label();
            this.cbBandType = new ComboBox();
            this.tbEmptyRows = new TextBox();
            this.btUp = new Button();
            this.btDown = new Button();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label3.Location = new Point(3, 182);
            this.label3.Name = "label3";
            this.label3.Size = new Size(168, 26);
            this.label3.Text = "Примерен път за мрежов печат: \\\\192.168.1.1\\Temp\\";
            // 
            // label2
            // 
            this.label2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label2.Location = new Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new Size(198, 13);
            this.label2.Text = "Вид на печата:";
            // 
            // btPrinterSettings
            // 
            this.btPrinterSettings.Location = new Point(6, 99);
            this.btPrinterSettings.Name = "btPrinterSettings";
            this.btPrinterSettings.Size = new Size(225, 26);
            this.btPrinterSettings.TabIndex = 69;
            this.btPrinterSettings.Text = "Настройки за свързване";
            this.btPrinterSettings.Click += new EventHandler(this.btPrinterSettings_Click);
            // 
            // cbPrintMode
            // 
            this.cbPrintMode.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.cbPrintMode.Items.Add("1. През мрежа (Internet)");
            this.cbPrintMode.Items.Add("2. Печат чрез Bluetooth");
            this.cbPrintMode.Location = new Point(6, 67);
            this.cbPrintMode.Name = "cbPrintMode";
            this.cbPrintMode.Size = new Size(225, 26);
            this.cbPrintMode.TabIndex = 68;
            this.cbPrintMode.SelectedIndexChanged += new EventHandler(this.cbPrintMode_SelectedIndexChanged);
            // 
            // btVirtualKeyboard
            // 
            this.btVirtualKeyboard.BackColor = SystemColors.ActiveCaptionText;
            this.btVirtualKeyboard.Location = new Point(172, 6);
            this.btVirtualKeyboard.Name = "btVirtualKeyboard";
            this.btVirtualKeyboard.Size = new Size(59, 42);
            this.btVirtualKeyboard.TabIndex = 67;
            this.btVirtualKeyboard.Text = "ВК";
            this.btVirtualKeyboard.Click += new EventHandler(this.btVirtualKeyboard_Click);
            // 
            // textBox2
            // 
            this.textBox2.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.textBox2.Location = new Point(6, 161);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(225, 19);
            this.textBox2.TabIndex = 65;
            // 
            // label6
            // 
            this.label6.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label6.Location = new Point(7, 218);
            this.label6.Name = "label6";
            this.label6.Size = new Size(110, 28);
            this.label6.Text = "Празни редове в края на документа";
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new Point(172, 183);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new Size(59, 26);
            this.btBrowse.TabIndex = 66;
            this.btBrowse.Text = "...";
            this.btBrowse.Click += new EventHandler(this.btBrowse_Click);
            // 
            // label7
            // 
            this.label7.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label7.Location = new Point(6, 132);
            this.label7.Name = "label7";
            this.label7.Size = new Size(225, 26);
            this.label7.Text = "Изберете локална папка за фискалните файлове:";
            // 
            // btCancel
            // 
            this.btCancel.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btCancel.Location = new Point(79, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(70, 42);
            this.btCancel.TabIndex = 63;
            this.btCancel.Text = "Откажи";
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // btSave
            // 
            this.btSave.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.btSave.Location = new Point(3, 6);
            this.btSave.Name = "btSave";
            this.btSave.Size = new Size(70, 42);
            this.btSave.TabIndex = 62;
            this.btSave.Text = "Запис";
            this.btSave.Click += new EventHandler(this.btSave_Click);
            // 
            // label4
            // 
            this.label4.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this.label4.Location = new Point(6, 247);
            this.label4.Name = "label4";
            this.label4.Size = new Size(198, 13);
            this.label4.Text = "Използвана лента:";
            // 
            // cbBandType
            // 
            this.cbBandType.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.cbBandType.Items.Add("1. Тясна лента (32 симв.)");
            this.cbBandType.Items.Add("2. Широка лента (49 симв.)");
            this.cbBandType.Location = new Point(6, 262);
            this.cbBandType.Name = "cbBandType";
            this.cbBandType.Size = new Size(225, 26);
            this.cbBandType.TabIndex = 74;
            // 
            // tbEmptyRows
            // 
            this.tbEmptyRows.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.tbEmptyRows.Location = new Point(161, 220);
            this.tbEmptyRows.Name = "tbEmptyRows";
            this.tbEmptyRows.Size = new Size(32, 26);
            this.tbEmptyRows.TabIndex = 82;
            this.tbEmptyRows.Text = "5";
            // 
            // btUp
            // 
            this.btUp.Location = new Point(194, 220);
            this.btUp.Name = "btUp";
            this.btUp.Size = new Size(37, 26);
            this.btUp.TabIndex = 81;
            this.btUp.Text = ">";
            this.btUp.Click += new EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.Location = new Point(123, 220);
            this.btDown.Name = "btDown";
            this.btDown.Size = new Size(37, 26);
            this.btDown.TabIndex = 80;
            this.btDown.Text = "<";
            this.btDown.Click += new EventHandler(this.btDown_Click);
            // 
            // fm_options_dospechat_DatecsEP1000
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(241, 315);
            this.Controls.Add(this.tbEmptyRows);
            this.Controls.Add(this.btUp);
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbBandType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btPrinterSettings);
            this.Controls.Add(this.cbPrintMode);
            this.Controls.Add(this.btVirtualKeyboard);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "fm_options_dospechat_DatecsEP1000";
            this.Text = "fm_options_dospechat_DatecsEP1000";
            this.ResumeLayout(false);
        }
    }
}
