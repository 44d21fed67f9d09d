/*
 * Two full-screen, borderless forms live here. fmPrinterSettings edits the serial port name and
 * baud rate of one printer entry in the shared Global object, chosen by the Caller code. It loads
 * the values into two text boxes when constructed and writes them back on Save. fmChoicesmetka
 * shows one square button per numbered account. Refresh must create the buttons first. showChoice
 * then colours red every account whose saved XML buffer holds rows, waits modally and returns the
 * number of the button pressed.
 */
namespace LanlaTra
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using System.IO;
    using System.Xml.Serialization;

    using LanlaTra;


	/// <summary>
	/// Summary description for fmPrinterSettings.
	/// </summary>
    public class fmPrinterSettings : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btVirtualKeyboard;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbBaudrate;
        private System.Windows.Forms.TextBox tbCOMPort;
       

        /// <summary>
        /// Shared data object that both LoadSettings and SaveSettings read and write; the form
        /// keeps no copy of the values it edits.
        /// </summary>
        private LanlaTra.Global DataModule = null;
        /// <summary>
        /// Chooses the entry being edited: 0 is NotFiskalPrinter, a positive n is
        /// NotFiskalPrinters[n-1], and -1 or -2 pick one of the two fiskalOptions port/baud pairs.
        /// </summary>
        private int Caller = -1;


        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// LoadSettings runs inside the constructor, so dModule must already hold the entry that
        /// iCaller selects before the form is created.
        /// </summary>
        public fmPrinterSettings(LanlaTra.Global dModule, int iCaller)
		{
			
			InitializeComponent();
            DataModule = dModule;
            Caller = iCaller;
            LoadSettings();
        }

        private void LoadSettings()
        {
            if (Caller == 0)
            {
                tbCOMPort.Text = DataModule.NotFiskalPrinter.COMPort;
                tbBaudrate.Text = DataModule.NotFiskalPrinter.Baudrate.ToString();
            }
            else
            {
                if (Caller > 0)
                {
                    // Caller is one-based here, so Caller 3 reads NotFiskalPrinters[2].
                    tbCOMPort.Text = DataModule.NotFiskalPrinters[Caller-1].COMPort;
                    tbBaudrate.Text = DataModule.NotFiskalPrinters[Caller-1].Baudrate.ToString();
                }
                else
                {
                    // A Caller below -2 matches no case, so the boxes keep the designer defaults
                    // COM4 and 9600.
                    switch (Caller)
                    {
                        case -1:
                            tbCOMPort.Text = DataModule.fiskalOptions.ZekaCOMPort;
                            tbBaudrate.Text = DataModule.fiskalOptions.ZekaBaudrate.ToString();
                            break;
                        case -2:
                            tbCOMPort.Text = DataModule.fiskalOptions.DatecsFP1000COMPort;
                            tbBaudrate.Text = DataModule.fiskalOptions.DatecsFP1000Baudrate.ToString();
                            break;
                    }
                }
            }
            // Tag starts at 1 (the port box) because the keyboard handler unboxes Tag with an
            // (int) cast, which would fail on a null Tag before either box fired GotFocus.
            btVirtualKeyboard.Tag = 1;
            tbCOMPort.Focus();
        }
        private void SaveSettings()
        {
            try
            {
                // The baud rate is converted before any field is assigned, so a bad value changes nothing.
                int baudrate = Convert.ToInt32(tbBaudrate.Text);

                if (Caller == 0)
                {
                    // Only a missing "COM" gets a prefix: "4" is stored as "COM4", while "com4"
                    // matches after ToUpper and is stored exactly as typed.
                    if (tbCOMPort.Text.ToUpper().IndexOf("COM") == -1)
                        DataModule.NotFiskalPrinter.COMPort = "COM" + tbCOMPort.Text;
                    else
                        DataModule.NotFiskalPrinter.COMPort = tbCOMPort.Text;

                    DataModule.NotFiskalPrinter.Baudrate = baudrate;

                    // Save is called only after both the port and the baud rate are assigned, so
                    // the stored entry gets both new values together.
                    DataModule.NotFiskalPrinter.Save();
                }
                else
                {
                    if (Caller > 0)
                    {
                        if (tbCOMPort.Text.ToUpper().IndexOf("COM") == -1)
                            DataModule.NotFiskalPrinters[Caller - 1].COMPort = "COM" + tbCOMPort.Text;
                        else
                            DataModule.NotFiskalPrinters[Caller - 1].COMPort = tbCOMPort.Text;

                        DataModule.NotFiskalPrinters[Caller - 1].Baudrate = baudrate;

                        DataModule.NotFiskalPrinters[Caller - 1].Save();
                    }
                    else
                    {
                        switch (Caller)
                        {
                            case -1:

                                if (tbCOMPort.Text.ToUpper().IndexOf("COM") == -1)
                                    DataModule.fiskalOptions.ZekaCOMPort = "COM" + tbCOMPort.Text;
                                else
                                    DataModule.fiskalOptions.ZekaCOMPort = tbCOMPort.Text;

                                DataModule.fiskalOptions.ZekaBaudrate = baudrate;

                                break;

                            case -2:

                                if (tbCOMPort.Text.ToUpper().IndexOf("COM") == -1)
                                    DataModule.fiskalOptions.DatecsFP1000COMPort = "COM" + tbCOMPort.Text;
                                else
                                    DataModule.fiskalOptions.DatecsFP1000COMPort = tbCOMPort.Text;

                                DataModule.fiskalOptions.DatecsFP1000Baudrate = baudrate;

                                break;
                          }

                     }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The dialog closes only when saving succeeded; otherwise the error is shown and the
        /// dialog stays open.
        /// </summary>
        private void btSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveSettings();
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
     
        }

        private void btCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tag records which box last had focus (1 port, 2 baud rate), and the virtual keyboard is
        /// opened on that box.
        /// </summary>
        private void btVirtualKeyboard_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (fmkeyboard keyb = new fmkeyboard())
                {
                    if ((int)btVirtualKeyboard.Tag == 1)
                        keyb.ShowKeyboard(tbCOMPort); 

                    else if ((int)btVirtualKeyboard.Tag == 2)
                           keyb.ShowKeyboard(tbBaudrate);
                    
                }
            }
            finally
            {
                // Sits in finally, so focus goes back to the edited box even if the keyboard
                // throws.
                if ((int)btVirtualKeyboard.Tag == 1)
                    tbCOMPort.Focus();
                else if ((int)btVirtualKeyboard.Tag == 2)
                    tbBaudrate.Focus();
                    

            }
        }

        /// <summary>
        /// Records the port box for the virtual keyboard button, whose own click would otherwise
        /// leave no trace of the target.
        /// </summary>
        private void tbCOMPort_GotFocus(object sender, System.EventArgs e)
        {
            btVirtualKeyboard.Tag = 1;
        }

        private void tbBaudrate_GotFocus(object sender, System.EventArgs e)
        {
            btVirtualKeyboard.Tag = 2;
        }
                
	#region Windows Form Designer generated code
        
        /// <summary>
        /// Sets up the layout and wires the three buttons and both GotFocus handlers. The text
        /// boxes start as COM4 and 9600.
        /// </summary>
        private void InitializeComponent()
        {
            this.btVirtualKeyboard = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btSave = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbBaudrate = new System.Windows.Forms.TextBox();
            this.tbCOMPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btVirtualKeyboard
            // 
            this.btVirtualKeyboard.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.btVirtualKeyboard.Location = new System.Drawing.Point(174, 3);
            this.btVirtualKeyboard.Name = "btVirtualKeyboard";
            this.btVirtualKeyboard.Size = new System.Drawing.Size(59, 42);
            this.btVirtualKeyboard.TabIndex = 55;
            this.btVirtualKeyboard.Text = "ВК";
            this.btVirtualKeyboard.Click += new System.EventHandler(this.btVirtualKeyboard_Click);
            // 
            // btCancel
            // 
            this.btCancel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btCancel.Location = new System.Drawing.Point(81, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(70, 42);
            this.btCancel.TabIndex = 54;
            this.btCancel.Text = "Откажи";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btSave
            // 
            this.btSave.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btSave.Location = new System.Drawing.Point(5, 3);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(70, 42);
            this.btSave.TabIndex = 53;
            this.btSave.Text = "Запис";
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(125, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 16);
            this.label14.Text = "Скорост:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(5, 60);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 16);
            this.label13.Text = "COM порт:";
            // 
            // tbBaudrate
            // 
            this.tbBaudrate.Location = new System.Drawing.Point(125, 78);
            this.tbBaudrate.Name = "tbBaudrate";
            this.tbBaudrate.Size = new System.Drawing.Size(93, 23);
            this.tbBaudrate.TabIndex = 59;
            this.tbBaudrate.Text = "9600";
            this.tbBaudrate.GotFocus += new System.EventHandler(this.tbBaudrate_GotFocus);
            // 
            // tbCOMPort
            // 
            this.tbCOMPort.Location = new System.Drawing.Point(5, 78);
            this.tbCOMPort.Name = "tbCOMPort";
            this.tbCOMPort.Size = new System.Drawing.Size(100, 23);
            this.tbCOMPort.TabIndex = 58;
            this.tbCOMPort.Text = "COM4";
            this.tbCOMPort.GotFocus += new System.EventHandler(this.tbCOMPort_GotFocus);
            // 
            // fmPrinterSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(238, 315);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbBaudrate);
            this.Controls.Add(this.tbCOMPort);
            this.Controls.Add(this.btVirtualKeyboard);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmPrinterSettings";
            this.Text = "fmPrinterSettings";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Releases the designer container when it exists, then lets the base Form dispose its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        
    }
}


namespace LanlaTra {
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing;


using Button;

	/// <summary>
	/// Summary description for fmChoicesmetka.
	/// </summary>
	public class fmChoicesmetka : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds the account count from the most recent Refresh call.
		/// </summary>
		int maxSmetka_ = 1;
		/// <summary>
		/// Number of the account picked; -1 until a button is clicked.
		/// </summary>
		int Selectedsmetka;

		public fmChoicesmetka() {
			//
			// Required for Windows Form Designer support
			//
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

			// Processes pending window messages before the wait cursor is shown while the form is
			// being built.
			Application.DoEvents();

			Cursor.Current = Cursors.WaitCursor;

			try {
				InitializeComponent();

				Selectedsmetka = -1;

			} finally {
				Cursor.Current = Cursors.Default;

			}

		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			//
			// fmChoicesmetka
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(238, 285);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimizeBox = false;
			this.Name = "fmChoicesmetka";
			this.Text = "Избор на терминал";
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Each button carries its account number in ysObj. Clicking stores that number and closes
		/// the form, which ends the ShowDialog in showChoice.
		/// </summary>
		private void button_Click(object sender, EventArgs e) {
			YsButton Btn = (YsButton)sender;
			this.Selectedsmetka = Convert.ToInt32(Btn.ysObj);
			
			this.Close();
		}

		public void Refresh(int maxSmetka, int ButtonCountRow) {
			int H = this.Height;
			int W = this.Width;
			int k_top = 3;
			int k_left = 3;
			// Buttons are square and sized from the form width. With Width 238 and 3 per row, (238
			// - 9) / 3 = 76 pixels.
			int H_Btn = (W-k_left*ButtonCountRow)/ButtonCountRow;
			int W_Btn = H_Btn;
			int top_ = 0;
			int left_ = 0;
			int kn=0;
			maxSmetka_ = maxSmetka;

			// Creates accounts 1 to maxSmetka inclusive; zero or a negative count creates no
			// buttons.
			for (int j = 1; j < (maxSmetka+1); j++) {
				YsButton Btn = new YsButton();
				Btn.Parent = this;
				Btn.Name = "ysButton" + kn.ToString();

				Btn.Size = new System.Drawing.Size(W_Btn, H_Btn);
				Btn.TabIndex = 0;
				Btn.Location = new System.Drawing.Point(top_, left_);
				Btn.Top = top_;
				Btn.Left = left_;
				Btn.Click += new EventHandler(button_Click);
				Btn.ysObj = j;
				Btn.Text = "Сметка " + j.ToString();




				kn++;

				// After every ButtonCountRow buttons the next row starts 76 + 3 = 79 pixels lower
				// at the left edge; otherwise the next button moves right by a button width plus
				// the gap.
				if ((kn % ButtonCountRow)==0) {
					top_ = top_ + H_Btn + k_top;
					left_ = 0;
				} else {
					left_ = left_ + W_Btn + k_left;
				}
			}
		}

		public int showChoice(int kasa_id) {
			for (int i = 0; i < this.Controls.Count; i++) {
				// Matching the full type name skips every control that is not one of the account
				// buttons.
				if (this.Controls[i].GetType().FullName == "Button.YsButton") {
					YsButton Btn = (YsButton)this.Controls[i];
					int btn_id = (int)Btn.ysObj;

					int exits_smetka = 0;
					if (btn_id > 0) {
						// Path is relative to the current directory: kasa 2, button 3 reads
						// SellPriceBuff_2_smetka_3.xml. A missing file or an empty first table
						// leaves the button white.
						string filename = "SellPriceBuff_" + kasa_id.ToString() + "_smetka_" + btn_id.ToString() + ".xml";
						if (File.Exists(filename)) {
							DataSet ds = new DataSet();
							ds.ReadXml(filename);
							if (ds.Tables.Count > 0) {
								if (ds.Tables[0].Rows.Count > 0)
									exits_smetka = 1;
							}
						}
                        // Colours are reset on each call, so an account emptied since the last
                        // call no longer stays red.
                        Btn.ClickBackColor = Color.White;
                        Btn.StayBackColor = Color.Black;
                        Btn.BackColor = Color.White;
						if (exits_smetka > 0) {
							Btn.ClickBackColor = Color.Red;
							Btn.StayBackColor = Color.Red;
                            Btn.BackColor = Color.Red;
						} 

					}

				}
			}
			// Blocks until a button closes the form. The result stays -1 if the form is closed
			// without a button click.
			this.ShowDialog();
			return this.Selectedsmetka;
		}

	}
}
