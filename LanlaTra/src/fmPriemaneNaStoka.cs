/*
 * Runs a goods-receiving screen. Barcodes arrive from the text box, the on-screen keypad or a
 * hardware scanner, and each entry is read as "quantity*barcode". The barcode is matched against
 * the current order's lines or looked up on the server, and a ZaqvkaReview step hands the chosen
 * line to PrepareDataFromOrder, which adds it to or merges it into a single DataTable. That table
 * is written to an XML buffer file after every change and reloaded at startup, and the selected
 * order is kept in a second XML file. Finishing sends all lines plus a header to the server, and
 * on success everything is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO;
using System.Reflection;
using LanlaTra.WebReference;

namespace LanlaTra
{
	/// <summary>
	/// Summary description for fmPriemaneNaStoka.
	/// </summary>
	public class fmPriemaneNaStoka : System.Windows.Forms.Form,IMessageCapture
	{
		/// <summary>
		/// Imported from the Windows CE core library. Used to push WM_CHAR messages into tbBarcode,
		/// so keypad buttons go through the same input path as typed keys.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);     

        /// <summary>
        /// Plays the confirmation beep when a line is merged, added or edited.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern int PlaySound(string szSound, IntPtr hModule, int flags);
        
        /// <summary>
        /// Supplies the options folder, the device serial number and the ids that are sent with
        /// each line. Set only in the constructor.
        /// </summary>
        private Global dataModule = null; 
		/// <summary>
		/// Holds exactly one table, built by FillColumns. Every Tables[0] reference in this class
		/// means that table.
		/// </summary>
		private DataSet dsAcceptStk = new DataSet();
        /// <summary>
        /// True only while vScrollBar1_ValueChanged_1 is moving the grid. TableChangeRow checks it
        /// so the two handlers do not feed each other.
        /// </summary>
        private bool ChangeScrollFlag = false;
        /// <summary>
        /// True while OnBarcodeScan is inserting a scanned code. KeyDown_Custom and OnBarcodeScan
        /// both return early while it is set.
        /// </summary>
        private bool ScanBarcodeInProgress = false;
        /// <summary>
        /// The current order, or null when none is chosen. It is restored from FileNameOrder at
        /// startup and cleared by CancelAll, and it decides both the lookup path in InsertStock and
        /// the ORDER_ID sent to the server.
        /// </summary>
        private WebReference.ZaqvkaInfo ZaqvkaData = null;
        /// <summary>
        /// Client picked from the menu. GetClientInfo uses it only when the order has no client of
        /// its own.
        /// </summary>
        private WebReference.ClientInfo ClientData = null;
        /// <summary>
        /// Full path of the saved order file. Readonly, so it can be assigned only in the
        /// constructor.
        /// </summary>
        private readonly string FileNameOrder;
        /// <summary>
        /// Created with this form as its IMessageCapture target and stopped in the Closing handler.
        /// </summary>
        private Monitor ClassMonitor;
        
        #region components
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox tbBarcode;
		private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label lbClientName;
		private System.Windows.Forms.ContextMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.ContextMenu gridMenu;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox signalImg;
        private System.Windows.Forms.Panel pConnectionLost;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Button.YsButton ysButton1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.DataGrid dgAcceptStk;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button btnNewOrder;
        private System.Windows.Forms.CheckBox cbStorno;
        private System.Windows.Forms.Label lbRowCount;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the table and binds it, applies the grid style and saved widths, restores the
        /// buffered lines, shows the client name, restores the saved order and finally starts the
        /// monitor.
        /// </summary>
        public fmPriemaneNaStoka(Global dataMod)
		{
            // Maximizing and pumping messages before the wait cursor lets the full-screen form
            // draw first.
            this.WindowState = FormWindowState.Maximized;
            Application.DoEvents();
            dataModule = dataMod;
            Cursor.Current = Cursors.WaitCursor;
            try {
                InitializeComponent();
                mobile_core.listSelbuys_clear();
                FillColumns();
                // Binding needs the table that FillColumns creates, so FillColumns must run first.
                dgAcceptStk.DataSource = dsAcceptStk.Tables[0];
                // The table style lists only StockName and StockQuantity, so the grid shows two
                // columns. The other four columns still live in the table and in the buffer file.
                FillDataGrid();
                // Restores the lines from AcceptStkBuff.xml, so an unfinished receipt reappears
                // after a restart.
                loadBuffer();
                calcSumSellBuffer();
                LoadSettings();
                // FileNameOrder must be set before FillInfoFromOrder, which reads the order file.
                FileNameOrder = dataModule.OptionsPath + @"\PriemaneNaStokaOrder.xml";
                FillInfoFromOrder();
                tbBarcode.Focus();
                // This form implements IMessageCapture through ReportSignalStrength and
                // ConnectionStatus further down.
                ClassMonitor = new Monitor(this);
                ClassMonitor.StartMonitor();
            } finally {
                // The finally block resets the cursor even if initialisation throws; the exception
                // still leaves the constructor.
                Cursor.Current = Cursors.Default;
            }
            
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmPriemaneNaStoka));
            this.gridMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbStorno = new System.Windows.Forms.CheckBox();
            this.btnNewOrder = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.button20 = new System.Windows.Forms.Button();
            this.mainMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.button19 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.lbClientName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbRowCount = new System.Windows.Forms.Label();
            this.signalImg = new System.Windows.Forms.PictureBox();
            this.pConnectionLost = new System.Windows.Forms.Panel();
            this.ysButton1 = new Button.YsButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.dgAcceptStk = new System.Windows.Forms.DataGrid();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pConnectionLost.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridMenu
            // 
            this.gridMenu.MenuItems.Add(this.menuItem9);
            this.gridMenu.MenuItems.Add(this.menuItem8);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "Редактиране на ред";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "Изтриване на ред";
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cbStorno);
            this.panel1.Controls.Add(this.btnNewOrder);
            this.panel1.Controls.Add(this.button17);
            this.panel1.Controls.Add(this.button10);
            this.panel1.Controls.Add(this.button22);
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.button8);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Controls.Add(this.button11);
            this.panel1.Controls.Add(this.button16);
            this.panel1.Controls.Add(this.button12);
            this.panel1.Controls.Add(this.tbBarcode);
            this.panel1.Controls.Add(this.button20);
            this.panel1.Controls.Add(this.button19);
            this.panel1.Controls.Add(this.button15);
            this.panel1.Controls.Add(this.button14);
            this.panel1.Controls.Add(this.button13);
            this.panel1.Controls.Add(this.button6);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.lbClientName);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pConnectionLost);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 172);
            // 
            // cbStorno
            // 
            this.cbStorno.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cbStorno.Location = new System.Drawing.Point(168, 27);
            this.cbStorno.Name = "cbStorno";
            this.cbStorno.Size = new System.Drawing.Size(70, 18);
            this.cbStorno.TabIndex = 79;
            this.cbStorno.Text = "Сторно";
            // 
            // btnNewOrder
            // 
            this.btnNewOrder.BackColor = System.Drawing.Color.White;
            this.btnNewOrder.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnNewOrder.Location = new System.Drawing.Point(139, 77);
            this.btnNewOrder.Name = "btnNewOrder";
            this.btnNewOrder.Size = new System.Drawing.Size(100, 45);
            this.btnNewOrder.TabIndex = 75;
            this.btnNewOrder.Text = "Избери заявка";
            this.btnNewOrder.Click += new System.EventHandler(this.btnNewOrder_Click);
            // 
            // button17
            // 
            this.button17.BackColor = System.Drawing.Color.White;
            this.button17.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.button17.ForeColor = System.Drawing.Color.Black;
            this.button17.Location = new System.Drawing.Point(189, 50);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(50, 23);
            this.button17.TabIndex = 74;
            this.button17.Text = "<--";
            this.button17.Click += new System.EventHandler(this.button17_Click_1);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.White;
            this.button10.ForeColor = System.Drawing.Color.Black;
            this.button10.Location = new System.Drawing.Point(2, 108);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(33, 30);
            this.button10.TabIndex = 69;
            this.button10.Text = "4";
            this.button10.Click += new System.EventHandler(this.button7_Click);
            // 
            // button22
            // 
            this.button22.BackColor = System.Drawing.Color.White;
            this.button22.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.button22.ForeColor = System.Drawing.Color.Black;
            this.button22.Location = new System.Drawing.Point(104, 108);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(33, 30);
            this.button22.TabIndex = 73;
            this.button22.Text = ".";
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.White;
            this.button7.ForeColor = System.Drawing.Color.Black;
            this.button7.Location = new System.Drawing.Point(2, 139);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(33, 30);
            this.button7.TabIndex = 66;
            this.button7.Text = "1";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.White;
            this.button8.ForeColor = System.Drawing.Color.Black;
            this.button8.Location = new System.Drawing.Point(36, 139);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(33, 30);
            this.button8.TabIndex = 67;
            this.button8.Text = "2";
            this.button8.Click += new System.EventHandler(this.button7_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.Color.White;
            this.button9.ForeColor = System.Drawing.Color.Black;
            this.button9.Location = new System.Drawing.Point(70, 139);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(33, 30);
            this.button9.TabIndex = 68;
            this.button9.Text = "3";
            this.button9.Click += new System.EventHandler(this.button7_Click);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.Color.White;
            this.button11.ForeColor = System.Drawing.Color.Black;
            this.button11.Location = new System.Drawing.Point(36, 108);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(33, 30);
            this.button11.TabIndex = 70;
            this.button11.Text = "5";
            this.button11.Click += new System.EventHandler(this.button7_Click);
            // 
            // button16
            // 
            this.button16.BackColor = System.Drawing.Color.White;
            this.button16.ForeColor = System.Drawing.Color.Black;
            this.button16.Location = new System.Drawing.Point(104, 139);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(33, 30);
            this.button16.TabIndex = 72;
            this.button16.Text = "0";
            this.button16.Click += new System.EventHandler(this.button7_Click);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.Color.White;
            this.button12.ForeColor = System.Drawing.Color.Black;
            this.button12.Location = new System.Drawing.Point(70, 108);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(33, 30);
            this.button12.TabIndex = 71;
            this.button12.Text = "6";
            this.button12.Click += new System.EventHandler(this.button7_Click);
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(2, 50);
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(135, 23);
            this.tbBarcode.TabIndex = 0;
            this.tbBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBarcode_KeyDown);
            this.tbBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbBarcode_KeyUp);
            this.tbBarcode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBarcode_KeyPress);
            // 
            // button20
            // 
            this.button20.BackColor = System.Drawing.Color.White;
            this.button20.ContextMenu = this.mainMenu;
            this.button20.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button20.Location = new System.Drawing.Point(2, 1);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(60, 22);
            this.button20.TabIndex = 40;
            this.button20.Text = "Меню 1";
            this.button20.Click += new System.EventHandler(this.button20_Click);
            this.button20.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button20_KeyDown);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItem1);
            this.mainMenu.MenuItems.Add(this.menuItem2);
            this.mainMenu.MenuItems.Add(this.menuItem3);
            this.mainMenu.MenuItems.Add(this.menuItem4);
            this.mainMenu.MenuItems.Add(this.menuItem5);
            this.mainMenu.MenuItems.Add(this.menuItem6);
            this.mainMenu.MenuItems.Add(this.menuItem7);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Изход";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Избор на контрагент";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Отказване от контрагента";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Изтриване на ред";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Отказване от сметката";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // button19
            // 
            this.button19.BackColor = System.Drawing.Color.White;
            this.button19.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.button19.ForeColor = System.Drawing.Color.Black;
            this.button19.Location = new System.Drawing.Point(104, 77);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(33, 30);
            this.button19.TabIndex = 32;
            this.button19.Text = "*";
            this.button19.Click += new System.EventHandler(this.button7_Click);
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.Color.White;
            this.button15.ForeColor = System.Drawing.Color.Black;
            this.button15.Location = new System.Drawing.Point(70, 77);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(33, 30);
            this.button15.TabIndex = 28;
            this.button15.Text = "9";
            this.button15.Click += new System.EventHandler(this.button7_Click);
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.Color.White;
            this.button14.ForeColor = System.Drawing.Color.Black;
            this.button14.Location = new System.Drawing.Point(36, 77);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(33, 30);
            this.button14.TabIndex = 27;
            this.button14.Text = "8";
            this.button14.Click += new System.EventHandler(this.button7_Click);
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.Color.White;
            this.button13.ForeColor = System.Drawing.Color.Black;
            this.button13.Location = new System.Drawing.Point(2, 77);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(33, 30);
            this.button13.TabIndex = 26;
            this.button13.Text = "7";
            this.button13.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.White;
            this.button6.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.button6.ForeColor = System.Drawing.Color.Black;
            this.button6.Location = new System.Drawing.Point(138, 50);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(50, 23);
            this.button6.TabIndex = 12;
            this.button6.Text = "Въведи";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button4.Location = new System.Drawing.Point(139, 125);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(100, 44);
            this.button4.TabIndex = 6;
            this.button4.Text = "Приключи";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lbClientName
            // 
            this.lbClientName.BackColor = System.Drawing.SystemColors.Info;
            this.lbClientName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbClientName.Location = new System.Drawing.Point(3, 26);
            this.lbClientName.Name = "lbClientName";
            this.lbClientName.Size = new System.Drawing.Size(169, 20);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.lbRowCount);
            this.panel2.Controls.Add(this.signalImg);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(242, 24);
            // 
            // lbRowCount
            // 
            this.lbRowCount.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbRowCount.Location = new System.Drawing.Point(66, 5);
            this.lbRowCount.Name = "lbRowCount";
            this.lbRowCount.Size = new System.Drawing.Size(84, 15);
            this.lbRowCount.Text = "Бр. стоки: 000";
            // 
            // signalImg
            // 
            this.signalImg.Image = ((System.Drawing.Image)(resources.GetObject("signalImg.Image")));
            this.signalImg.Location = new System.Drawing.Point(199, 6);
            this.signalImg.Name = "signalImg";
            this.signalImg.Size = new System.Drawing.Size(40, 13);
            this.signalImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.signalImg.Visible = false;
            // 
            // pConnectionLost
            // 
            this.pConnectionLost.BackColor = System.Drawing.Color.White;
            this.pConnectionLost.Controls.Add(this.ysButton1);
            this.pConnectionLost.Controls.Add(this.label4);
            this.pConnectionLost.Controls.Add(this.label3);
            this.pConnectionLost.Location = new System.Drawing.Point(6, 63);
            this.pConnectionLost.Name = "pConnectionLost";
            this.pConnectionLost.Size = new System.Drawing.Size(29, 25);
            this.pConnectionLost.Visible = false;
            // 
            // ysButton1
            // 
            this.ysButton1.BackColor = System.Drawing.SystemColors.Window;
            this.ysButton1.ClickBackColor = System.Drawing.Color.White;
            this.ysButton1.ClickForeColor = System.Drawing.Color.Black;
            this.ysButton1.Location = new System.Drawing.Point(206, 5);
            this.ysButton1.Name = "ysButton1";
            this.ysButton1.Size = new System.Drawing.Size(16, 15);
            this.ysButton1.StayBackColor = System.Drawing.Color.Black;
            this.ysButton1.StayForeColor = System.Drawing.Color.White;
            this.ysButton1.TabIndex = 2;
            this.ysButton1.Text = "x";
            this.ysButton1.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Maroon;
            this.label4.Location = new System.Drawing.Point(3, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 20);
            this.label4.Text = "Изчакване ...";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.DarkRed;
            this.label3.Location = new System.Drawing.Point(16, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 46);
            this.label3.Text = "Връзката към сървъра е изгубена";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.vScrollBar1);
            this.panel3.Controls.Add(this.dgAcceptStk);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 172);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(242, 171);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(227, 0);
            this.vScrollBar1.Maximum = 1;
            this.vScrollBar1.Minimum = 1;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(15, 171);
            this.vScrollBar1.TabIndex = 9;
            this.vScrollBar1.Value = 1;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged_1);
            // 
            // dgAcceptStk
            // 
            this.dgAcceptStk.BackgroundColor = System.Drawing.Color.White;
            this.dgAcceptStk.ContextMenu = this.gridMenu;
            this.dgAcceptStk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAcceptStk.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.dgAcceptStk.HeaderBackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.dgAcceptStk.Location = new System.Drawing.Point(0, 0);
            this.dgAcceptStk.Name = "dgAcceptStk";
            this.dgAcceptStk.RowHeadersVisible = false;
            this.dgAcceptStk.SelectionBackColor = System.Drawing.SystemColors.Desktop;
            this.dgAcceptStk.Size = new System.Drawing.Size(242, 171);
            this.dgAcceptStk.TabIndex = 8;
            this.dgAcceptStk.CurrentCellChanged += new System.EventHandler(this.dgAcceptStk_CurrentCellChanged_1);
            // 
            // fmPriemaneNaStoka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(242, 343);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmPriemaneNaStoka";
            this.Text = "Приемане на стока";
            this.Deactivate += new System.EventHandler(this.fmPriemaneNaStoka_Deactivate);
            this.Activated += new System.EventHandler(this.fmPriemaneNaStoka_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.fmPriemaneNaStoka_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pConnectionLost.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

		/// <summary>
		/// Builds the table's schema before any data is loaded. ReadXml in loadBuffer relies on
		/// this schema for column types.
		/// </summary>
		private void FillColumns()
		{
			DataTable sellbuff = new DataTable();
			DataColumn sb_column0 = new DataColumn();
			DataColumn sb_column1 = new DataColumn();
			DataColumn sb_column2 = new DataColumn();
			DataColumn sb_column3 = new DataColumn();
            DataColumn sb_column4 = new DataColumn();
            DataColumn sb_column5 = new DataColumn();

            dsAcceptStk.Tables.Add(sellbuff);
            // The AddRange order fixes the column indexes, so StockQuantity is index 2, which
            // AddRow uses through row[2].
            sellbuff.Columns.AddRange(new DataColumn[]{sb_column0,sb_column1,sb_column2,sb_column3,sb_column4,sb_column5});
            // Must match the MappingName of the table style in FillDataGrid, otherwise the style
            // is not applied. The buffer file also stores its rows under this name.
            sellbuff.TableName = "PriemaneStkBuff";

            sb_column0.ColumnName="StockID";
			sb_column0.DataType=typeof(System.Int32);
			sb_column0.Caption="1";

			sb_column1.ColumnName="StockName";
			sb_column1.DataType=typeof(System.String);
			sb_column1.Caption="Име на стока";
			
			sb_column2.ColumnName = "StockQuantity";
			sb_column2.DataType=typeof (System.Double);
			sb_column2.Caption="К-во";

			sb_column3.ColumnName="BarCode";
			sb_column3.DataType=typeof (System.String);
			sb_column3.Caption="Баркод";

            sb_column4.ColumnName = "QuantityInDB";
            sb_column4.DataType = typeof(System.Double);
            sb_column4.Caption = "Налично к-во";

            sb_column5.ColumnName = "OrderedQuantity";
            sb_column5.DataType = typeof(System.Double);
            sb_column5.Caption = "Заявено к-во";

            // RowChanged fires on added and edited rows, which keeps the scroll bar maximum equal
            // to the row count.
            dsAcceptStk.Tables[0].RowChanged += new DataRowChangeEventHandler(ChangeDataRowGrid);
            // A second CurrentCellChanged handler, alongside dgAcceptStk_CurrentCellChanged_1 from
            // the designer. Both run on each grid move.
            dgAcceptStk.CurrentCellChanged += new EventHandler(TableChangeRow);
             
        }

        private void ChangeDataRowGrid(Object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (dsAcceptStk.Tables[0] == null) return;
            // The scroll maximum follows the row count so that every row can be reached with the
            // side bar.
            vScrollBar1.Maximum = dsAcceptStk.Tables[0].Rows.Count;
        }

        /// <summary>
        /// Mirrors the grid's current row onto the scroll bar, which is offset by one: row 0 gives
        /// value 1, row 4 gives value 5.
        /// </summary>
        private void TableChangeRow(Object sender, EventArgs e)
        {
            if (ChangeScrollFlag) return;
            vScrollBar1.Value = dgAcceptStk.CurrentRowIndex + 1;
        }

		private void FillDataGrid()
		{
			try 
			{
				DataGridTableStyle TebleStyle = new DataGridTableStyle();
				// Ties this style to the table named in FillColumns.
				TebleStyle.MappingName = "PriemaneStkBuff";
				
                DataGridTextBoxColumn cells0 = new DataGridTextBoxColumn();
				cells0.MappingName = "StockName";
				cells0.HeaderText = "Име на стока";
				cells0.NullText = "";
				// The widths 320 and 80 are only starting values; LoadSettingsGrid then applies
				// the widths saved from the previous session.
				cells0.Width = 320;
				TebleStyle.GridColumnStyles.Add(cells0);
				
				DataGridTextBoxColumn cells1 = new DataGridTextBoxColumn();
				cells1.MappingName = "StockQuantity";
				cells1.HeaderText = "К-во";
				cells1.NullText = "0";
                cells1.Width = 80;
				TebleStyle.GridColumnStyles.Add(cells1);
				
				dgAcceptStk.TableStyles.Add(TebleStyle);
                // Must run after the style is added, because it reads TableStyles[0].
                LoadSettingsGrid();
            }
			catch (Exception e) 
			{
				// Any failure is shown and the form keeps working with whatever style it has.
				MessageBox.Show(e.Message);
			}
		}

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Closing runs fmPriemaneNaStoka_Closing, which stops the monitor and saves the column
            // widths. The buffered lines stay on disk.
            this.Close();
        }

		#region Functions

        /// <summary>
        /// Opens the client picker. A null result clears ClientData, and the label then falls back
        /// to the order's client, or to empty text when there is none.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            SelectClient client = new SelectClient(dataModule);
            try
            {
                ClientData = client.ShowModal();
                // A client picked while an order is open replaces the order's client, so the
                // header sends this client.
                if (ZaqvkaData != null && ClientData != null)
                    ZaqvkaData.clientInfo = ClientData;
                lbClientName.Text = GetClientName();
            }
            finally
            {
                client = null;
            }
        }

        /// <summary>
        /// Returns null when neither the order nor the menu supplied a client. GetClientID and
        /// GetClientName turn that null into 0 and "".
        /// </summary>
        public WebReference.ClientInfo GetClientInfo()
        {
            try
            {
                // The order's client takes precedence over one chosen separately.
                if (ZaqvkaData != null && ZaqvkaData.clientInfo != null)
                {
                    if (ZaqvkaData != null) return ZaqvkaData.clientInfo;
                }
                else if (ClientData != null)
                {
                    return ClientData;
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка при получаване на информацията за контрагента. " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A return of 0 means no client. AcceptStocks sends this value as KONTRAGENT_ID, and
        /// Cancelselbuy acts only when it is above 0.
        /// </summary>
        public int GetClientID()
        {
            WebReference.ClientInfo info = GetClientInfo();
            if (info == null) return 0;
            return info.clientID;
        }

        public string GetClientName()
        {
            WebReference.ClientInfo info = GetClientInfo();
            if (info == null) return "";
            return info.clientName;
        }

        private void ControlScreen(bool newStatus)
        {
            button20.Enabled = newStatus;
            button6.Enabled = newStatus;
            button4.Enabled = newStatus;
            button7.Enabled = newStatus;
            button8.Enabled = newStatus;
            button9.Enabled = newStatus;
            button10.Enabled = newStatus;
            button11.Enabled = newStatus;
            button12.Enabled = newStatus;
            button13.Enabled = newStatus;
            button14.Enabled = newStatus;
            button15.Enabled = newStatus;
            button16.Enabled = newStatus;
            button17.Enabled = newStatus;
            button19.Enabled = newStatus;
            button22.Enabled = newStatus;
            btnNewOrder.Enabled = newStatus;
            Application.DoEvents();
        }

        /// <summary>
        /// Passes the key on so the scanner's soft trigger also works while the menu button has
        /// focus.
        /// </summary>
        private void button20_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown_Custom(sender, e);
        }

		private void button20_Click(object sender, System.EventArgs e)
		{
			// Places the menu just under the button. For button20 at (2,1) with height 22, the
			// menu opens at (2,23); panel1 sits at the form's origin, so the panel and form
			// coordinates agree.
			System.Drawing.Point p = new System.Drawing.Point(((System.Windows.Forms.Button)sender).Left,((System.Windows.Forms.Button)sender).Top+((System.Windows.Forms.Button)sender).Height);
			((System.Windows.Forms.Button)sender).ContextMenu.Show(this,p);
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			// The digit and '*' keys send their caption as a typed character, so the text box
			// handles it exactly like keyboard input, including KeyPress filtering.
			char ch = Convert.ToChar(((System.Windows.Forms.Button)sender).Text);
			// The caption's first character becomes its character code, for example "7" gives 55
			// and "*" gives 42.
			int key = Convert.ToInt32(ch);
			SendMessage(tbBarcode.Handle, (uint) Msg.WM_CHAR, key, 1);
			tbBarcode.Focus();
		}

        private void button17_Click(object sender, EventArgs e)
        {
            int key = 8;
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, key, 1);
            tbBarcode.Focus();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            // The list is only sent after AcceptData confirms it is non-empty and the user agrees.
            AcceptStocks();
        }

        /// <summary>
        /// The row count is checked both before and after the confirmation; either empty check
        /// stops the send.
        /// </summary>
        private bool AcceptData()
        {
            // An empty list ends the finish step without any prompt or message.
            if (dsAcceptStk.Tables[0].Rows.Count == 0) return false;
            if (
                MessageBox.Show("Желаете ли да приключите текущия протокол ?",
                "Приключване на протокол", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes
              ) return false;
            if (dsAcceptStk.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Въведете стоки преди да приключите документа.");
                return false;
            }
            return true;
        }

		/// <summary>
		/// Builds one request line per table row in row order, adds a header carrying the client
		/// and order, and sends both in a single call. Only a clean answer clears the receipt;
		/// every failure shows a message and keeps the lines.
		/// </summary>
		private void AcceptStocks()
        {
            if (!AcceptData()) return;
            Application.DoEvents();
            dgAcceptStk.Focus();
            WebReference.TPriemaneNaStoka_Result result = null;
            Cursor.Current = Cursors.WaitCursor;
			try
			{
                #region Filling Buffer
                int I = -1;
				WebReference.Priemane_Stoka_Buff[] StkInfo = null;
                try
                {
                    // Any exception here is replaced with a fixed message, so the original message
                    // text is lost.
                    StkInfo = new WebReference.Priemane_Stoka_Buff[dsAcceptStk.Tables[0].Rows.Count];
                }
                catch
                {
                    throw new Exception("Не може да бъде осъществена връзка със сървъра.");
                }
                foreach (DataRow row in dsAcceptStk.Tables[0].Rows)
				{
                    ysDataRow ysrow = new ysDataRow(row);
                    I++;
					StkInfo[I] = new WebReference.Priemane_Stoka_Buff();
					// The same dataModule id is written on every line.
					StkInfo[I].ID = dataModule.prodajba_kas_idnnumb;					//ID
					StkInfo[I].STK_ID = ysrow["StockID"].AsInt();						//STK_ID
                    StkInfo[I].BARCODE = ysrow["BarCode"].AsString();					//BARCODE
					StkInfo[I].STK_NAME = ysrow["StockName"].AsString();				//STK_NAME
					StkInfo[I].QUANTITY = ysrow["StockQuantity"].AsDouble();            //QUANTITY
					StkInfo[I].PC_NAME= dataModule.PCserialNumber;						//PC_NAME
					StkInfo[I].USER_ID = Global.UserInfo.ActualUser.USER_IDNUMB;		//USER_ID
					// TERMINAL is -10 in both each line and the header; keep the two values the
					// same.
					StkInfo[I].TERMINAL = -10;											//TERMINAL
                    StkInfo[I].ORDERED_QUANTITY = ysrow["OrderedQuantity"].AsDouble();  //ORDERED_QUANTITY
				}
                #endregion
                WebReference.PriemaneNaStoka headerInfo = null;
                try
                {
                    headerInfo = new WebReference.PriemaneNaStoka();
                }
                catch
                {
                    throw new Exception("Не може да бъде осъществена връзка със сървъра.");
                }
                // With no client selected, the header carries 0.
                headerInfo.KONTRAGENT_ID = GetClientID();
                // OFFICE is always 1 here.
                headerInfo.OFFICE = 1;
                headerInfo.PC = dataModule.PCserialNumber;
                headerInfo.UID = Global.UserInfo.ActualUser.USER_IDNUMB;
                headerInfo.TERMINAL = -10;
                // Zero means the receipt is not tied to any order.
                headerInfo.ORDER_ID = ZaqvkaData == null ? 0 : ZaqvkaData.zaqvkaID;

                try
                {
                    try
                    {
                        // A failed call is reported with the same fixed message as the earlier
                        // steps.
                        result = Global.DataSource.PriemaneNaStoka(StkInfo, headerInfo);
                    }
                    catch
                    {
                        throw new Exception("Не може да бъде осъществена връзка със сървъра.");
                    }
                    
                    // Any non-empty error text from the server counts as a failure, and the list
                    // is kept for another try. Only an empty error clears the list.
                    if (result != null && result.error.Trim() != "") throw new Exception(result.error); 
			        // A null result skips the error check and is cleared like a successful answer.
			        CancelAll();
		        }
                catch (Exception ex)
                {
                    // Send and server errors are caught here and end the method. The outer catch
                    // covers errors while the lines and header are being built.
                    MessageBox.Show(ex.Message);
                    return;
                }
			}
			catch (Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
                // Resets the cursor on every path, including the early return from the inner
                // catch.
                Cursor.Current = Cursors.Default;
			}
		}

        private void button6_Click(object sender, EventArgs e)
        {
            // InsStocks wraps InsertStock for the on-screen Enter button.
            InsStocks();
        }

        private string GetClearBC(string bc)
        {
            return bc.Substring(bc.IndexOf('*') + 1, bc.Length - (bc.IndexOf('*') + 1));
        }

        /// <param name="Question">Метне да бъде показвано предупреждение преди анулирането</param>
        private void Cancelselbuy(bool Question)
        {
            // Nothing happens when no client is set, which includes a client ID of 0 or below.
            if (GetClientID() > 0)
            {
                if (Question)
                {
                    if (
                        MessageBox.Show("Желаете ли да се откажете от контрагента", "Отказване от контрагент",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes
                        ) return;
                }
                // The order's client is cleared too. GetClientInfo prefers the order's client, so
                // clearing only ClientData would leave it active.
                if (ZaqvkaData != null)
                {
                    ZaqvkaData.clientInfo = null;
                }
                if (ClientData != null) ClientData = null;
                
                // Refreshes the label, which now shows an empty name.
                SetClientName();
                tbBarcode.Focus();
                Application.DoEvents();
            }
        }
        
        /// <summary>
        /// Unlike the Enter-key and scanner paths, errors here are not shown. The text is only
        /// selected so it can be typed again.
        /// </summary>
        private void InsStocks()
        {
            // ReadOnly blocks typing during the lookup; the finally block turns it off again.
            tbBarcode.ReadOnly = true;
            try
            {
                InsertStock();
            }
            catch (Exception)
            {
                tbBarcode.Focus();
                tbBarcode.Select(0, tbBarcode.Text.Length);
            }
            finally
            {
                tbBarcode.ReadOnly = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Parses the box text into a barcode and a quantity, then sends them down the order path
        /// or the server path. Both paths end in ZaqvkaReview and PrepareDataFromOrder.
        /// </summary>
        private void InsertStock()
        {
            // Disabling the box is the re-entry guard: a scan or a second Enter that arrives while
            // a lookup runs returns here.
            if (!tbBarcode.Enabled) return;
            if (tbBarcode.Text.Trim() == "") return;
            // Re-enabled in the finally block whether the insert succeeds or throws.
            tbBarcode.Enabled = false;
            try
            {
                // A leading '-' with no '*' becomes the "-1*" prefix, so "-123" is read as
                // quantity -1 of barcode "123".
                if (tbBarcode.Text.Substring(0, 1) == "-" & tbBarcode.Text.IndexOf('*') == -1)
                    tbBarcode.Text = "-1*" + tbBarcode.Text.Substring(1, tbBarcode.Text.Length - 1);

                // Input has the form "quantity*barcode". For "2.5*380123" the barcode is "380123"
                // and the quantity 2.5; with no '*' the whole text is the barcode and the quantity
                // is 1.
                int zvezdichka = tbBarcode.Text.IndexOf("*");
                string barcode = tbBarcode.Text; double stkQuantity = 1;
                if (zvezdichka > -1)
                {
                    barcode = tbBarcode.Text.Substring(zvezdichka + 1);
                    try
                    {
                        // Parsing uses the current culture, so the decimal separator typed by
                        // button22 and tbBarcode_KeyPress is the one accepted here. A quantity
                        // that fails to parse silently falls back to 1.
                        stkQuantity = double.Parse(tbBarcode.Text.Substring(0, zvezdichka));
                    }
                    catch
                    {
                        stkQuantity = 1;
                    }
                }

                // Storno negates the quantity after parsing, so "-2*bc" with Storno checked ends
                // up as +2.
                if (cbStorno.Checked) stkQuantity = -1 * stkQuantity;

                // With an open order the barcode is looked up in the order's lines first, and the
                // server is asked only when no order line matches.
                if (ZaqvkaData == null)
                    GetBuffDataFromDB(barcode, stkQuantity);
                else
                {
                    // Returns false when the order has no lines or none of them match; the server
                    // is then asked instead.
                    if(!GetBuffDataFromZaqvka(barcode, stkQuantity))
                        GetBuffDataFromDB(barcode, stkQuantity);
                }
            }
            catch
            {
                // Rethrown so each caller can decide how to react: KeyUp and OnBarcodeScan show
                // the message, and InsStocks selects the text.
                throw;
            }
            finally
            {
                tbBarcode.Enabled = true;
            }
        }

        /// <summary>
        /// Receives the line that the review step produced. A null order only clears and focuses
        /// the barcode box.
        /// </summary>
        private void PrepareDataFromOrder(WebReference.TOrderInfo order)
        {
            if (order == null)
            {
                ClearBarcodeField();
            }
            else
            {
                WebReference.TinsStocksBuff infoBuff = new WebReference.TinsStocksBuff();
                infoBuff.Stock_id = order.stkID;
                infoBuff.Stock_Name = order.stkName;
                infoBuff.Stock_Quantity = order.quantity;
                infoBuff.BCQuantity = 1;
                // Only the order's first barcode is stored on the line, even when a different
                // barcode of the same stock was scanned.
                infoBuff.barcode = order.barcodes[0].barcode;
                infoBuff.OrderedQuantity = order.orderedQuantity;
                
                // InsertInBuff checks Stock_id and then merges or adds the row through AddRow.
                InsertInBuff(infoBuff);
                ClearBarcodeField();
            }
        }

        private void ClearBarcodeField()
        {
            tbBarcode.Focus();
            tbBarcode.Text = "";
        }

        private void InsertInBuff(WebReference.TinsStocksBuff infoBuff)
        {
            tbBarcode.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The return runs the finally block, so the box is re-enabled and the cursor
                // reset.
                if (infoBuff == null) return;
                // The Stock_id value selects the path: -1 or higher adds the line, -2 shows
                // Stock_Name as the error text, and any other negative value means the stock was
                // not found.
                if (infoBuff.Stock_id > -1)
                {
                    // The final line quantity is the order quantity times BCQuantity.
                    // PrepareDataFromOrder sets BCQuantity to 1, so for that caller the quantity
                    // is unchanged.
                    infoBuff.Stock_Quantity = infoBuff.Stock_Quantity * infoBuff.BCQuantity;
                    AddRow(infoBuff);
                    // The box is cleared only on success; on failure its text stays selected for
                    // correction.
                    tbBarcode.Text = "";
                }
                else
                {
                    if (infoBuff.Stock_id == -2)
                    {
                        MessageBox.Show(infoBuff.Stock_Name, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        tbBarcode.Focus();
                        tbBarcode.Select(0, tbBarcode.Text.Length);
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Няма намерена стока!", "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        tbBarcode.Focus();
                        tbBarcode.Select(0, tbBarcode.Text.Length);
                        return;
                    }
                }
                    
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                tbBarcode.Enabled = true;
            }
                            
        }

        /// <summary>
        /// Returns true as soon as a matching order line is found and handed to the review,
        /// regardless of what the review then does.
        /// </summary>
        private bool GetBuffDataFromZaqvka(string barcode, double bQuantity)
        {
            if (ZaqvkaData == null || ZaqvkaData.orderInfo == null) return false;
            BarcodeData barcodeData = null;
            WebReference.TOrderInfo stkInfo = GetStkInfo(barcode, bQuantity, out barcodeData);
            if (stkInfo == null) return false;
            ExecuteZaqvkaPreview(stkInfo, barcodeData);
            return true;
        }

        /// <summary>
        /// Only the ZaqvkaReview constructor is called and the instance is not kept. Lines reach
        /// the table only through the PrepareDataFromOrder handler passed to it.
        /// </summary>
        private void ExecuteZaqvkaPreview(WebReference.TOrderInfo stkInfo, BarcodeData barcodeData)
        {
            // If either value is null, nothing happens and no message is shown.
            if (stkInfo == null || barcodeData == null) return;
            ZaqvkaReview review = null;
            try
            {
                review = new ZaqvkaReview(stkInfo, barcodeData,
                    new ZaqvkaInfoHandler(PrepareDataFromOrder), dataModule.prodajba_sub_id);
            }
            catch (Exception ex)
            {
                // The error is shown here and not rethrown, so InsertStock treats the entry as
                // handled.
                MessageBox.Show("Грешка при обработка на заявката: " + ex.Message);
            }
        }

        private WebReference.TOrderInfo GetStkInfo(string barcode, double bQuantity, out BarcodeData barcodeData)
        {
            barcodeData = null;
            // An entry such as "3*" leaves an empty barcode. This returns null, and InsertStock
            // then falls back to the server lookup.
            if (barcode == "") return null;
            WebReference.TOrderInfo stk = null;
            // Within each order line an exact barcode match is tried before any masked match, and
            // the first line that matches wins, so earlier lines take priority over later ones.
            for (int i = 0; i < ZaqvkaData.orderInfo.Length; i++)
            {
                stk = ZaqvkaData.orderInfo[i];
                int j = 0;
                for (; j < stk.barcodes.Length; j++)
                {
                    if (stk.barcodes[j].barcode.CompareTo(barcode) == 0)
                    {
                        // An exact match keeps the scanned code, an empty mask and the typed
                        // quantity. For "3*4801", the quantity is 3.
                        barcodeData = new BarcodeData(barcode, "", 1 * bQuantity);
                        return stk;
                    }
                }
                j = 0;
                for (; j < stk.barcodes.Length; j++)
                {
                    // The masked pass pulls the barcode part out of a weighted or priced label
                    // using that line's mask and compares it to the stored barcode. The quantity
                    // encoded in the label is then multiplied by the typed quantity.
                    string bc = CommonOperations.GetBarcodePart(barcode, stk.barcodes[j].mask, 'B');
                    if (stk.barcodes[j].barcode.CompareTo(bc) == 0)
                    {
                        double stkQuantity = 1;
                        CommonOperations.GetBarcodeQuantity(barcode, stk.barcodes[j].mask, stk.stkIsMeasurable, ref stkQuantity);
                        // stkQuantity starts at 1 and is passed by ref to GetBarcodeQuantity. If
                        // the label yields 0.75 and 2 was typed, the line gets 1.5.
                        barcodeData = new BarcodeData(stk.barcodes[j].barcode, stk.barcodes[j].mask, stkQuantity * bQuantity);
                        return stk;
                    }
                }
            }
            return null;           
        }

        private void GetBuffDataFromDB(string barcode, double bQuantity)
        {
            WebReference.TOrderInfo[] orders = null;
            try
            {
                // Any failure of the call is replaced with a fixed message.
                orders = Global.DataSource.GetStkInfo(barcode);
            }
            catch
            {
                throw new Exception("Не може да бъде осъществена връзка със сървъра.");
            }
            // The server marks an error with a single entry whose stkID is -1; its stkName then
            // holds the message.
            if(orders != null && orders.Length == 1 && orders[0].stkID == -1)
            {
                throw new Exception(orders[0].stkName);
            }
            // A null or empty answer means the stock was not found and is raised as an error for
            // the caller to report.
            if (orders == null || orders.Length <= 0)
            {
                throw new Exception("Търсената стока не е намерена");
            }
            WebReference.TOrderInfo order = null;
            order = orders[0];

            double stkQuantity = 1;
            // Only the first returned item and its first barcode mask are used when several items
            // come back.
            CommonOperations.GetBarcodeQuantity(barcode, order.barcodes[0].mask, order.stkIsMeasurable, ref stkQuantity);

            stkQuantity = stkQuantity * bQuantity;
            // Unlike an order match, this path stores the item's first barcode with an empty mask
            // instead of the scanned code.
            BarcodeData barcodeData = new BarcodeData(order.barcodes[0].barcode, "", stkQuantity);

            // Server results go through the same review step as order lines.
            ExecuteZaqvkaPreview(order, barcodeData);
        }

        private void AddRow(int stockID, string stockName, double stockQuantity, string stockBarCode, double totalQuantity)
        {
            WebReference.TinsStocksBuff infoBuff = new WebReference.TinsStocksBuff();
            infoBuff.Stock_id = stockID;
            infoBuff.Stock_Name = stockName;
            infoBuff.Stock_Quantity = stockQuantity;
            infoBuff.barcode = stockBarCode;
            infoBuff.TotalQuantity = totalQuantity;
            AddRow(infoBuff);
        }

        /// <summary>
        /// Lines are merged by StockID. Scanning the same stock again adds to the existing quantity
        /// instead of adding a row, and a negative (storno) quantity subtracts from it.
        /// </summary>
        private void AddRow(WebReference.TinsStocksBuff infoBuff)
        {
            // j tracks the row's position so ShowStkQuantity receives the index of the merged row.
            int j = 0;
            foreach (DataRow row in dsAcceptStk.Tables[0].Rows)
            {
                ysDataRow ysrow = new ysDataRow(row);
                if (ysrow["StockID"].AsInt() == infoBuff.Stock_id)
                {
                    row.BeginEdit();
                    // row[2] is StockQuantity. For example, 3 on the line plus a storno of -1
                    // gives 2. A total of 0 or below keeps the row.
                    row[2] = ysrow["StockQuantity"].AsDouble() + infoBuff.Stock_Quantity;
                    row.EndEdit();
                    // AcceptChanges keeps the DataSet free of pending edits before it is written
                    // to the buffer file.
                    dsAcceptStk.Tables[0].AcceptChanges();
                    PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 0x00020000);
                    calcSumSellBuffer();
                    saveBuffer();
                    ShowStkQuantity(j);
                    return;
                }
                j++;
            }


            // A stock not yet listed gets a new row with the on-hand and ordered quantities copied
            // from the buffer.
            DataRow newrow = dsAcceptStk.Tables[0].NewRow();
            newrow["StockID"] = infoBuff.Stock_id;
            newrow["StockName"] = infoBuff.Stock_Name;
            newrow["BarCode"] = infoBuff.barcode;
            newrow["StockQuantity"] = infoBuff.Stock_Quantity;
            newrow["QuantityInDB"] = infoBuff.TotalQuantity;
            newrow["OrderedQuantity"] = infoBuff.OrderedQuantity;
            GetRowsByFilter(infoBuff.Stock_id.ToString());
            dsAcceptStk.Tables[0].Rows.Add(newrow);
            // The beep for a new row plays on its own thread so the UI is not blocked; a merged
            // row beeps synchronously.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(playSound_Foud));
            t.Start();

            calcSumSellBuffer();
            // The new row is selected so that the edit and delete commands act on the line that
            // was just added.
            dgAcceptStk.CurrentRowIndex = dsAcceptStk.Tables[0].Rows.Count - 1;
            saveBuffer();
        }

        private void GetTotalRows()
        {
            // saveBuffer and loadBuffer both call this, so the count shown follows every change.
            this.lbRowCount.Text = String.Format("Брой стоки: {0}", dsAcceptStk.Tables[0].Rows.Count);
        }


        /// <summary>
        /// The selected rows are not used, so this call does not change the table.
        /// </summary>
        private void GetRowsByFilter(string Value)
        {
			string expression = "StockID = '"+Value+"'";
			DataRow[] foundRows;
			foundRows = dsAcceptStk.Tables[0].Select(expression);
		}

		private void playSound_Foud()
		{
			// Runs on the thread started in AddRow for new rows.
			PlaySound ("\\Windows\\Voicbeep",System.IntPtr.Zero,0x00020000);
		}


		private void calcSumSellBuffer()
		{
			double Suma = 0;
			foreach(DataRow row in dsAcceptStk.Tables[0].Rows)
			{
                ysDataRow ysrow = new ysDataRow(row);
                Suma += Math.Round(ysrow["StockQuantity"].AsDouble(), 5);
            }
		}

        /// <summary>
        /// The buffer is written after every change to a file in the working directory, so the list
        /// survives a restart and loadBuffer picks it up in the constructor.
        /// </summary>
        private void saveBuffer()
		{
			string FileName = "AcceptStkBuff.xml";
            // WriteXml without a mode writes data only. loadBuffer therefore needs the schema
            // FillColumns already built to type the columns when reading back.
            dsAcceptStk.WriteXml(FileName);
            GetTotalRows();
            ShowStkQuantity(0);
		}

		private void loadBuffer()
		{
			string FileName = "AcceptStkBuff.xml";

            // A buffer file that cannot be read is deleted, and the list starts empty instead of
            // failing at startup.
            dsAcceptStk.Clear();
            if (File.Exists(FileName))
			{
				try
				{
                    dsAcceptStk.ReadXml(FileName);
					calcSumSellBuffer();
				}
				catch
				{
					File.Delete(FileName);
				}
			}
            GetTotalRows();
            ShowStkQuantity(0);
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
		}

        #endregion

        private void menuItem6_Click(object sender, EventArgs e)
        {
            // The main menu's delete command; the grid menu's menuItem8 calls the same DelRow.
            DelRow();
            tbBarcode.Focus();
        }

        /// <summary>
        /// Removes the grid's current row after a prompt. An empty list shows a message; an
        /// out-of-range current row returns silently.
        /// </summary>
        private void DelRow()
        {
            if (dsAcceptStk.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Няма въведени стоки!");
            }
            else if (dgAcceptStk.CurrentRowIndex < 0 || dgAcceptStk.CurrentRowIndex >= dsAcceptStk.Tables[0].Rows.Count)
            {
                return;
            }
            else if (
                MessageBox.Show("Желаете ли да изтриете реда?", "Изтриване на ред",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Removes the grid's current row by index; this relies on the grid order matching
                // the table's row order, which holds because no sort is applied.
                dsAcceptStk.Tables[0].Rows.Remove(dsAcceptStk.Tables[0].Rows[dgAcceptStk.CurrentRowIndex]);
                calcSumSellBuffer();
                // Rewrites the buffer file and updates the count label.
                saveBuffer();
            }
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            // Drops the whole receipt after confirmation, without sending anything.
            if (MessageBox.Show("Желаете ли да се откажете от цялата сметка?", "Отказване от сметка", MessageBoxButtons.YesNo,
              MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                CancelAll();
            }
        }

        private void CancelAll()
        {
            // Clearing the list, dropping the client and the order, and writing the empty order
            // file all happen together. A successful send calls this too, so nothing is left for
            // the next receipt.
            dsAcceptStk.Tables[0].Clear();
            calcSumSellBuffer();
            saveBuffer();
            // No prompt here. The client is cleared only when GetClientID is above 0, and this
            // must run before ZaqvkaData is set to null so the order's client is dropped too.
            Cancelselbuy(false);
            ZaqvkaData = null;
            // Storno is reset so the next receipt starts with positive quantities.
            cbStorno.Checked = false;
            // With ZaqvkaData null the serializer writes an empty order, and FillInfoFromOrder
            // then restores nothing.
            SerializeOrderInfo();
            btnNewOrder.Text = "Избери заявка";
            tbBarcode.Text = "";
            tbBarcode.Focus();
        }

        /// <summary>
        /// Saves each column's width under the "ColumnW" section, keyed by its MappingName. Called
        /// from the Closing handler.
        /// </summary>
        private void SaveSettings()
        {
            ysutils.XmlIniClass settingFile = new ysutils.XmlIniClass(dataModule.OptionsPath + @"\AcceptStk_Form.xml");
            for (int i = 0; i < dgAcceptStk.TableStyles[0].GridColumnStyles.Count; i++)
            {
                settingFile.WriteInt("ColumnW", dgAcceptStk.TableStyles[0].GridColumnStyles[i].MappingName, dgAcceptStk.TableStyles[0].GridColumnStyles[i].Width);
            }
        }

        private void LoadSettings()
        {
            ysutils.XmlIniClass settingFile = new ysutils.XmlIniClass(dataModule.OptionsPath + @"\AcceptStk_Form.xml");
            SetClientName();
        }

        /// <summary>
        /// Reads widths back with the same MappingName keys SaveSettings writes, so each width
        /// returns to the column it was saved from.
        /// </summary>
        private void LoadSettingsGrid()
        {
            ysutils.XmlIniClass settingFile = new ysutils.XmlIniClass(dataModule.OptionsPath + @"\AcceptStk_Form.xml");
            for (int i = 0; i < dgAcceptStk.TableStyles[0].GridColumnStyles.Count; i++)
            {
                int colWidth = settingFile.ReadInt("ColumnW", dgAcceptStk.TableStyles[0].GridColumnStyles[i].MappingName,
                    dgAcceptStk.TableStyles[0].GridColumnStyles[i].Width);
                dgAcceptStk.TableStyles[0].GridColumnStyles[i].Width = colWidth;
            }
        }

        private void SetClientName()
        {
            lbClientName.Text = GetClientName();
        }


        #region Menu Items
        private void dgAcceptStk_CurrentCellChanged(object sender, System.EventArgs e)
        {
           
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            // Asks for confirmation before dropping the client.
            Cancelselbuy(true);
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            DelRow();
        }

        /// <summary>
        /// Edits the current row's quantity in a touch dialog. The result replaces the quantity
        /// rather than adding to it, unlike a repeated scan.
        /// </summary>
        private void menuItem9_Click(object sender, EventArgs e)
        {
            fmTouch_stock_info touchStkInfo = null;
            if (dsAcceptStk.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Няма въведени стоки!");
                return;
            }
            if (dgAcceptStk.CurrentRowIndex < 0 || dgAcceptStk.CurrentRowIndex >= dsAcceptStk.Tables[0].Rows.Count)
                return;

            DataRow row = dsAcceptStk.Tables[0].Rows[dgAcceptStk.CurrentRowIndex];
            ysDataRow ysrow = new ysDataRow(row);

            if (touchStkInfo == null) touchStkInfo = new fmTouch_stock_info(null);

            double stkQuantity = ysrow["StockQuantity"].AsDouble();
            double value = stkQuantity;
            Cursor.Current = Cursors.Default;
            Application.DoEvents();
            try
            {
                Touch_Stock_choise result = new Touch_Stock_choise();
                Touch_item item = new Touch_item();
                item.quantity = ysrow["StockQuantity"].AsDouble();
                item.Name = ysrow["StockName"].AsString();
                // Any exception from the quantity dialog is treated as cancel, and the row is left
                // unchanged.
                result = touchStkInfo.Execute(item, -1, false);
                // The dialog's quantity is taken as the new line quantity, whatever sign or value
                // it has.
                value = result.quantity;
            }
            catch
            {
                tbBarcode.Focus();
                tbBarcode.Select(0, tbBarcode.Text.Length);
                return;
            }
            Application.DoEvents();
            
            row.BeginEdit();
            row["StockQuantity"] = value;
            row.EndEdit();
            // Keeps the DataSet free of pending edits before saveBuffer writes it.
            dsAcceptStk.Tables[0].AcceptChanges();
            PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 0x00020000);
            calcSumSellBuffer();
            saveBuffer();
        }

        #endregion

        /// <summary>
        /// Stops the monitor and disposes its window before saving column widths. The buffer and
        /// order files are left on disk, so the receipt resumes next time.
        /// </summary>
        private void fmPriemaneNaStoka_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClassMonitor.StopMonitor();
            ClassMonitor.MsgWin.Dispose();
            SaveSettings();
        }

        private void tbBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown_Custom(sender, e);
        }

        /// <summary>
        /// Starts a scan when the key pressed is the scanner's configured soft-trigger key.
        /// Keys.None turns this off.
        /// </summary>
        private void KeyDown_Custom(object sender, KeyEventArgs e)
        {
            // While a scan is being processed, the soft-trigger key is ignored so that a second
            // scan cannot start.
            if (ScanBarcodeInProgress) return;
            if (
                (GlobalData.Scanner != null) &&
                (GlobalData.Scanner.SoftTreggerKey != Keys.None) &&
                (GlobalData.Scanner.SoftTreggerKey == e.KeyCode)
               )
            {
                GlobalData.Scanner.SoftTrigger();
            }
        }

        #region IMessageCapture Members

        public void ReportSignalStrength(int strength)
        {
            // The icons are loaded from a signalImgs folder next to the executable.
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

            string fullPath;

            string file = "";
            // Maps the signal level to one of five icons. Below -81 no file name is set and the
            // image is left unchanged, unless the connection-lost panel is showing, in which case
            // the empty-signal icon is used.
            if (strength >= -40) file = "5-5.jpg";
            else if(strength < -40 & strength >= -55) file = "4-5.jpg";
            else if (strength < -55 & strength >= -65) file = "3-5.jpg";
            else if (strength < -65 & strength >= -75) file = "2-5.jpg";
            else if (strength < -75 & strength >= -81) file = "1-5.jpg";
            if (pConnectionLost.Visible)
                file = "0-5.jpg";

            fullPath = System.IO.Path.Combine(path, "signalImgs\\" + file);
            // With no file name the combined path names the folder itself, File.Exists is false
            // and the image stays as it was.
            if (File.Exists(fullPath))
                signalImg.Image = new Bitmap(fullPath);
        }

        public void ConnectionStatus(bool connectionLost)
        {
            pConnectionLost.Visible = connectionLost;
            // Brought to the front so the notice is not covered by the other controls in panel1.
            if (connectionLost) pConnectionLost.BringToFront();
        }

        #endregion

        /// <summary>
        /// The scan handler is attached only while the form is active, so scans go only to the form
        /// in front. Activate and Deactivate must stay paired, or OnBarcodeScan will run twice for
        /// each scan.
        /// </summary>
        private void fmPriemaneNaStoka_Deactivate(object sender, EventArgs e)
        {
            if (GlobalData.Scanner != null)
                GlobalData.Scanner.BarcodeScan -= new BarcodeScanner.BarcodeScanEventHandler(OnBarcodeScan);
        }

        private void fmPriemaneNaStoka_Activated(object sender, EventArgs e)
        {
            if (GlobalData.Scanner != null)
                GlobalData.Scanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(OnBarcodeScan);
        }

        /// <summary>
        /// Runs only while the form is active, as arranged by the Activated and Deactivate
        /// handlers.
        /// </summary>
        private void OnBarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            // Guards against a scan event arriving while the previous scan is still being
            // inserted.
            if (ScanBarcodeInProgress) return;
            try
            {
                ScanBarcodeInProgress = true;
                // A typed "quantity*" prefix is kept and the scanned data appended after it. When
                // there is no '*', the box is emptied first.
                int index = (this.tbBarcode.Text).LastIndexOf('*');
                if (index == -1) tbBarcode.Text = "";
                else tbBarcode.Text = tbBarcode.Text.Remove(index + 1, tbBarcode.Text.Length - index - 1);
                tbBarcode.Text += e.Data;
                // Errors from the insert are shown in the catch below, and the text is selected
                // for correction.
                if (tbBarcode.Text.Trim() != "") InsertStock();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                tbBarcode.Focus();
                tbBarcode.Select(0, tbBarcode.Text.Length);
            }
            finally
            {
                ScanBarcodeInProgress = false;
            }
        }

        private void vScrollBar1_ValueChanged_1(object sender, EventArgs e)
        {
            // The scroll bar runs from 1 to the row count, so grid row i matches value i+1.
            // ChangeScrollFlag stops TableChangeRow from writing back while the grid position is
            // being set from here.
            if (dsAcceptStk.Tables[0] == null) return;
            if (dsAcceptStk.Tables[0].Rows.Count == 0) return;
            if (vScrollBar1.Value < 1) return;
            ChangeScrollFlag = true;
            try
            {
                dgAcceptStk.CurrentRowIndex = vScrollBar1.Value - 1;
            }
            finally
            {
                ChangeScrollFlag = false;
            }
        }

        private void ysButton1_Click(object sender, EventArgs e)
        {
            // Hides the notice; ConnectionStatus shows it again on the next report of a lost
            // connection.
            signalImg.Visible = false;
            pConnectionLost.Visible = false;
        }

        private void dgAcceptStk_CurrentCellChanged_1(object sender, EventArgs e)
        {
            // Passing 0 makes ShowStkQuantity use the grid's current row.
            ShowStkQuantity(0);
        }

        private void ShowStkQuantity(int ind)
        {
            if (!(dsAcceptStk.Tables[0].Rows.Count > 0)) return;
            int rowIndex = 0;
            // An index of 0 means "use the current grid row", so row 0 cannot be asked for
            // directly.
            rowIndex = ind == 0 ? dgAcceptStk.CurrentRowIndex : ind;
            // After the bottom line is deleted the grid's current row can still point past the end.
            if (rowIndex < 0 || rowIndex >= dsAcceptStk.Tables[0].Rows.Count) return;
            
            ysDataRow row = new ysDataRow(dsAcceptStk.Tables[0].Rows[rowIndex]);
        }

        /// <summary>
        /// Choosing an order does not touch the lines already in the table. Only the order data,
        /// client label and button caption change.
        /// </summary>
        private void btnNewOrder_Click(object sender, EventArgs e)
        {
            ZaqvkaImport zaqvkaImport = null;
            try
            {
                zaqvkaImport = new ZaqvkaImport();
                zaqvkaImport.ShowDialog();
                ZaqvkaData = zaqvkaImport.GetZaqvka();
                // A non-empty errorMessage from the order import is shown. In that case the order
                // is not saved, but ZaqvkaData has already been assigned.
                if (ZaqvkaData != null && ZaqvkaData.errorMessage.Trim() != "") throw new Exception(ZaqvkaData.errorMessage); 
                // Saved first because FillInfoFromOrder reloads the order from this file. The
                // label and caption therefore come from the saved copy.
                SerializeOrderInfo();
                FillInfoFromOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                zaqvkaImport = null;
                tbBarcode.Focus();
            }
        }

        private void ShowStkInfo()
        {
            TOrderInfo lstOrdr;
            foreach (TOrderInfo ordInfo in ZaqvkaData.orderInfo)
            {
                lstOrdr = (TOrderInfo)ordInfo;
                MessageBox.Show(String.Format("Stk: {0}", lstOrdr.stkName));
                foreach (BasicBarcodeInfo bc in ordInfo.barcodes)
                {
                    BasicBarcodeInfo bcI = (BasicBarcodeInfo)bc;
                    MessageBox.Show(String.Format("Barcode: {0}", bcI.barcode));
                }
            }
        }

        /// <summary>
        /// XmlWriter.Create replaces any existing file. The finally block closes the writer even
        /// when serialization throws.
        /// </summary>
        private void SerializeOrderInfo()
        {
            XmlWriter writer = System.Xml.XmlWriter.Create(FileNameOrder);
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(WebReference.ZaqvkaInfo));
                ser.Serialize(writer, ZaqvkaData);
            }
            finally
            {
                writer.Close();
            }
        }

        private void DeserializeOrderInfo()
        {
            // With no file, ZaqvkaData keeps its current value.
            if (!File.Exists(FileNameOrder)) return;
            XmlReader reader = XmlReader.Create(FileNameOrder);
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(WebReference.ZaqvkaInfo));
                ZaqvkaData = (ZaqvkaInfo)ser.Deserialize(reader);
            }
            finally
            {
                reader.Close();
            }
        }

        private void FillInfoFromOrder()
        {
            try
            {
                // Replaces ZaqvkaData with the contents of the file.
                DeserializeOrderInfo();
                // Client name and order button are restored only for an order the server reported
                // as found; orderNumber 0 shows the default caption.
                if (ZaqvkaData == null || !(ZaqvkaData.recordFound)) return;
                if (ZaqvkaData.clientInfo != null)
                    lbClientName.Text = ZaqvkaData.clientInfo.clientName;

                if (ZaqvkaData.orderNumber == 0)
                    btnNewOrder.Text = "Избери заявка";
                else
                    btnNewOrder.Text = String.Format("{0}", ZaqvkaData.orderNumber);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка при зареждане на данните за заявката. Заредете протокола отново. " + ex.Message);
            }
        }

        private void tbBarcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter on key-up runs the insert and shows any error; key-down is used for the
            // scanner trigger.
            if (e.KeyCode == Keys.Enter)
            {
                try 
                {
                    InsertStock();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Escape empties the box without any prompt.
            if (e.KeyCode == Keys.Escape) tbBarcode.Text = "";
        }

        private void button17_Click_1(object sender, EventArgs e)
        {
            // Character 8 is backspace, which deletes the character before the caret.
            char bs = Convert.ToChar(8);
            int key = Convert.ToInt32(bs);
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, key, 1);
            tbBarcode.Focus();
        }

        private void button22_Click(object sender, EventArgs e)
        {
            // Sends the first character of the culture's decimal separator, for example ',' in a
            // culture that writes 2,5.
            char bs = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);
            int key = Convert.ToInt32(bs);
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, key, 1);
            tbBarcode.Focus();
        }

        private void tbBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any punctuation other than '*' or the culture's decimal separator is swallowed and
            // replaced by that separator, so both '.' and ',' work as a decimal point.
            if (Char.IsPunctuation(e.KeyChar))
            {
                if (e.KeyChar != '*')
                {
                    if (e.KeyChar != System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0])
                    {
                        // WM_CHAR, the same message the on-screen keypad sends.
                        SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, Convert.ToInt32(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]), 1);
                        // Handled drops the original key. The separator just sent arrives here as
                        // its own character, passes the separator test and is kept, so '.' typed
                        // in a comma culture becomes ','.
                        e.Handled = true;
                    }
                    else { }
                }
            }
        }
    }
}
