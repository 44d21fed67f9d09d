/*
 * Lets the user pick a document type, number and date for a moreInfoWizard, on a full-screen form.
 * The constructor fills the combo box from miWizard.DocumentInformation, reselects the last-used
 * index from the XML options file, and pre-fills the number and date from the wizard. The keypad
 * buttons post WM_CHAR messages so that the text box receives input as if it were typed. OK parses
 * the number and writes it, the date and the chosen document id back to the wizard, and stores the
 * combo index. Cancel closes without changing the wizard.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ysutils;

namespace LanlaTra
{
	public class fmDocChoose : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label5;
		private Button.YsButton button14;
		private Button.YsButton button13;
		private Button.YsButton button12;
		private Button.YsButton button11;
		private Button.YsButton button10;
		private Button.YsButton button9;
		private Button.YsButton button8;
		private Button.YsButton button7;
		private Button.YsButton button6;
		private Button.YsButton button5;
		private Button.YsButton ysButton1;
		private Button.YsButton ysButton2;


		private Global dataModule;
		/// <summary>
		/// Imported from coredll.dll, the Windows CE core library; used to post character messages
		/// to textBox1.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		private System.ComponentModel.IContainer components = null;
		private string iniFilePath;
		private moreInfoWizard miWizard;
		/// <summary>
		/// Value 2 hides the number, date and keypad controls, leaving only the document type.
		/// </summary>
		private int module = 0;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button14 = new Button.YsButton();
            this.button13 = new Button.YsButton();
            this.button12 = new Button.YsButton();
            this.button11 = new Button.YsButton();
            this.button10 = new Button.YsButton();
            this.button9 = new Button.YsButton();
            this.button8 = new Button.YsButton();
            this.button7 = new Button.YsButton();
            this.button6 = new Button.YsButton();
            this.button5 = new Button.YsButton();
            this.ysButton1 = new Button.YsButton();
            this.ysButton2 = new Button.YsButton();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.comboBox1.Location = new System.Drawing.Point(4, 55);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(215, 32);
            this.comboBox1.TabIndex = 1;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button4.Location = new System.Drawing.Point(4, 253);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(107, 38);
            this.button4.TabIndex = 7;
            this.button4.Text = "OK";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.button3.Location = new System.Drawing.Point(112, 253);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(107, 38);
            this.button3.TabIndex = 8;
            this.button3.Text = "Cancel";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.Text = "Вид документ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, -2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(206, 15);
            this.label2.Text = "фирма:";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(4, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(205, 20);
            this.label3.Text = "lkjlkj";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(112, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 15);
            this.label4.Text = "дата на документ";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(115, 105);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(104, 24);
            this.dateTimePicker1.TabIndex = 10;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(4, 106);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(107, 23);
            this.textBox1.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 15);
            this.label5.Text = "N на документ";
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.Color.White;
            this.button14.ClickBackColor = System.Drawing.Color.White;
            this.button14.ClickForeColor = System.Drawing.Color.Black;
            this.button14.Location = new System.Drawing.Point(166, 131);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(53, 38);
            this.button14.StayBackColor = System.Drawing.Color.Black;
            this.button14.StayForeColor = System.Drawing.Color.White;
            this.button14.TabIndex = 48;
            this.button14.Text = "<--";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.Color.White;
            this.button13.ClickBackColor = System.Drawing.Color.White;
            this.button13.ClickForeColor = System.Drawing.Color.Black;
            this.button13.Location = new System.Drawing.Point(166, 170);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(53, 38);
            this.button13.StayBackColor = System.Drawing.Color.Black;
            this.button13.StayForeColor = System.Drawing.Color.White;
            this.button13.TabIndex = 47;
            this.button13.Text = ".";
            this.button13.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.Color.White;
            this.button12.ClickBackColor = System.Drawing.Color.White;
            this.button12.ClickForeColor = System.Drawing.Color.Black;
            this.button12.Location = new System.Drawing.Point(166, 209);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(53, 38);
            this.button12.StayBackColor = System.Drawing.Color.Black;
            this.button12.StayForeColor = System.Drawing.Color.White;
            this.button12.TabIndex = 46;
            this.button12.Text = "0";
            this.button12.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.Color.White;
            this.button11.ClickBackColor = System.Drawing.Color.White;
            this.button11.ClickForeColor = System.Drawing.Color.Black;
            this.button11.Location = new System.Drawing.Point(112, 131);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(53, 38);
            this.button11.StayBackColor = System.Drawing.Color.Black;
            this.button11.StayForeColor = System.Drawing.Color.White;
            this.button11.TabIndex = 45;
            this.button11.Text = "9";
            this.button11.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.White;
            this.button10.ClickBackColor = System.Drawing.Color.White;
            this.button10.ClickForeColor = System.Drawing.Color.Black;
            this.button10.Location = new System.Drawing.Point(58, 131);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(53, 38);
            this.button10.StayBackColor = System.Drawing.Color.Black;
            this.button10.StayForeColor = System.Drawing.Color.White;
            this.button10.TabIndex = 44;
            this.button10.Text = "8";
            this.button10.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.Color.White;
            this.button9.ClickBackColor = System.Drawing.Color.White;
            this.button9.ClickForeColor = System.Drawing.Color.Black;
            this.button9.Location = new System.Drawing.Point(4, 131);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(53, 38);
            this.button9.StayBackColor = System.Drawing.Color.Black;
            this.button9.StayForeColor = System.Drawing.Color.White;
            this.button9.TabIndex = 43;
            this.button9.Text = "7";
            this.button9.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.White;
            this.button8.ClickBackColor = System.Drawing.Color.White;
            this.button8.ClickForeColor = System.Drawing.Color.Black;
            this.button8.Location = new System.Drawing.Point(112, 170);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(53, 38);
            this.button8.StayBackColor = System.Drawing.Color.Black;
            this.button8.StayForeColor = System.Drawing.Color.White;
            this.button8.TabIndex = 42;
            this.button8.Text = "6";
            this.button8.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.White;
            this.button7.ClickBackColor = System.Drawing.Color.White;
            this.button7.ClickForeColor = System.Drawing.Color.Black;
            this.button7.Location = new System.Drawing.Point(4, 170);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(53, 38);
            this.button7.StayBackColor = System.Drawing.Color.Black;
            this.button7.StayForeColor = System.Drawing.Color.White;
            this.button7.TabIndex = 41;
            this.button7.Text = "4";
            this.button7.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.White;
            this.button6.ClickBackColor = System.Drawing.Color.White;
            this.button6.ClickForeColor = System.Drawing.Color.Black;
            this.button6.Location = new System.Drawing.Point(112, 209);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(53, 38);
            this.button6.StayBackColor = System.Drawing.Color.Black;
            this.button6.StayForeColor = System.Drawing.Color.White;
            this.button6.TabIndex = 40;
            this.button6.Text = "3";
            this.button6.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.White;
            this.button5.ClickBackColor = System.Drawing.Color.White;
            this.button5.ClickForeColor = System.Drawing.Color.Black;
            this.button5.Location = new System.Drawing.Point(58, 209);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(53, 38);
            this.button5.StayBackColor = System.Drawing.Color.Black;
            this.button5.StayForeColor = System.Drawing.Color.White;
            this.button5.TabIndex = 39;
            this.button5.Text = "2";
            this.button5.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // ysButton1
            // 
            this.ysButton1.BackColor = System.Drawing.Color.White;
            this.ysButton1.ClickBackColor = System.Drawing.Color.White;
            this.ysButton1.ClickForeColor = System.Drawing.Color.Black;
            this.ysButton1.Location = new System.Drawing.Point(4, 209);
            this.ysButton1.Name = "ysButton1";
            this.ysButton1.Size = new System.Drawing.Size(53, 38);
            this.ysButton1.StayBackColor = System.Drawing.Color.Black;
            this.ysButton1.StayForeColor = System.Drawing.Color.White;
            this.ysButton1.TabIndex = 38;
            this.ysButton1.Text = "1";
            this.ysButton1.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // ysButton2
            // 
            this.ysButton2.BackColor = System.Drawing.Color.White;
            this.ysButton2.ClickBackColor = System.Drawing.Color.White;
            this.ysButton2.ClickForeColor = System.Drawing.Color.Black;
            this.ysButton2.Location = new System.Drawing.Point(58, 170);
            this.ysButton2.Name = "ysButton2";
            this.ysButton2.Size = new System.Drawing.Size(53, 38);
            this.ysButton2.StayBackColor = System.Drawing.Color.Black;
            this.ysButton2.StayForeColor = System.Drawing.Color.White;
            this.ysButton2.TabIndex = 37;
            this.ysButton2.Text = "5";
            this.ysButton2.Click += new System.EventHandler(this.ysButton1_Click);
            // 
            // fmDocChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(225, 317);
            this.Controls.Add(this.button14);
            this.Controls.Add(this.button13);
            this.Controls.Add(this.button12);
            this.Controls.Add(this.button11);
            this.Controls.Add(this.button10);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.ysButton1);
            this.Controls.Add(this.ysButton2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.comboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmDocChoose";
            this.Text = "Избор на документ";
            this.ResumeLayout(false);
        }


		public fmDocChoose(Global dataMod, moreInfoWizard miWizard_, int module_in)
		{
			// The wait cursor covers the form build, and the finally block restores it even if
			// setup throws.
			System.Windows.Forms.Cursor.Current=Cursors.WaitCursor;
			try
			{
				
				WindowState=FormWindowState.Maximized;
				Application.DoEvents();
				InitializeComponent();
				module=module_in;
				dataModule = dataMod;
				// miWizard must be set before fillDocumentList, which reads its document list and
				// selectedDocument.
				miWizard=miWizard_;
				iniFilePath = dataModule.OptionsPath+"\\options.xml";	// Името на файла с опциите за програмата
				fillDocumentList();
				if (module == 2 )
				{
					textBox1.Visible=false;
					label4.Visible=false;
					label5.Visible=false;
					dateTimePicker1.Visible=false;
					ysButton1.Visible=false;
					ysButton2.Visible=false;
					button11.Visible=false;
					button14.Visible=false;
					button9.Visible=false;
					button10.Visible=false;
					button11.Visible=false;
					button14.Visible=false;
					button7.Visible=false;
					button8.Visible=false;
					button13.Visible=false;
					button5.Visible=false;
					button6.Visible=false;
					button12.Visible=false;
					
				}
				// An ExitNumber of 0 stands for a blank field, matching the OK handler, which
				// stores 0 for empty text.
				if (miWizard.ExitNumber!=0)
				{
					textBox1.Text=miWizard.ExitNumber.ToString();
				}
				dateTimePicker1.Value = miWizard.DocDate;
				XmlIniClass iniFile  = new XmlIniClass(iniFilePath); 
				try
				{
					// The saved index replaces the selection made by fillDocumentList. An
					// out-of-range index throws, the catch swallows it, and the earlier selection
					// stays.
					comboBox1.SelectedIndex=iniFile.ReadInt("DocChoose","document_index",0);
				}
				catch 
				{
				}
				label3.Text=miWizard.Selbuy.sb_name;
			}
			finally
			{
				Cursor.Current=Cursors.Default;
			}
		}


		private void fillDocumentList()
		{
			
			comboBox1.Items.Clear();
			for (int i=0; i<miWizard.DocumentInformation.Count; i++)
				comboBox1.Items.Add ( new listTwoItem(miWizard.DocumentInformation[i].Idnumb  , miWizard.DocumentInformation[i].Name) );
			// A negative selectedDocument means nothing was chosen yet, so the first item is
			// picked. Otherwise items are matched by Idnumb, not by position.
			if (miWizard.selectedDocument>=0)
			{	
				for (int i=0; i<comboBox1.Items.Count; i++)
				{	if (((listTwoItem)comboBox1.Items[i]).Idnumb==miWizard.selectedDocument)
				{
					try
					{
						comboBox1.SelectedIndex=i;
					}
					catch{}
				}
				}
			}
			else
			{
				if (comboBox1.Items.Count>0)
					comboBox1.SelectedIndex=0;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			
		}

		private void button4_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void button4_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void button4_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				// For example, "12.5" stores 12.5, while "abc" throws. The handler then shows a
				// message, selects the text and returns without saving the date or document or
				// closing the form.
				if (textBox1.Text == "") miWizard.ExitNumber=0;
				else miWizard.ExitNumber= double.Parse (textBox1.Text);
			}
			catch
			{
				MessageBox.Show("Неправилно въведена стойност за N на документ.");
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			miWizard.DocDate=dateTimePicker1.Value;
			// Only the index is written to the options file, so the constructor restores by
			// position in DocumentInformation.
			if (comboBox1.Items.Count>0)
				if ( comboBox1.SelectedIndex >= 0)
				{
					miWizard.selectedDocument =((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb;
					XmlIniClass iniFile  = new XmlIniClass(iniFilePath); 
					iniFile.WriteInt("DocChoose","document_index",comboBox1.SelectedIndex);
				}
			

			try
			{
	
			}
			catch 
			{
			}
			this.Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void button14_Click_1(object sender, EventArgs e)
		{

		
		}

		private void ysButton1_Click(object sender, EventArgs e)
		{
			// Each keypad button wired here carries one-character text, which Convert.ToChar
			// needs. For example, "7" becomes char code 55, sent as the WM_CHAR wParam.
			char key_code = System.Convert.ToChar(((Button.YsButton)sender).Text);
			int wParam;
			wParam=System.Convert.ToInt32(key_code);
			SendMessage(textBox1.Handle,(uint)Msg.WM_CHAR,wParam,1);
			textBox1.Focus();
		}

		private void button14_Click(object sender, EventArgs e)
		{

			int wParam;
			// 8 is the backspace character code, so the text box deletes the character before the
			// caret.
			wParam=8; 
			SendMessage(textBox1.Handle,(uint)Msg.WM_CHAR,wParam,1);
			textBox1.Focus();
		}

		private void ysButton7_Click(object sender, EventArgs e)
		{

		}
		}
	}
