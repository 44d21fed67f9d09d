/*
 * Asks the user for one short text value in a small modal dialog centred on the primary screen and
 * paints the dialog background as a colour gradient. Show fills the text box and selects its text,
 * runs ShowDialog, and writes the edited text back through its ref parameter only on OK. Painting
 * draws into a cached off-screen bitmap and copies it to the screen in one step; changing a colour
 * or offset property triggers a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;




using FirebirdSql.Data.FirebirdClient;
using LanlaTra;
using LanlaTra.WebReference;
using Gradient;

namespace LanlaTra
{
	public class TDialogPartida : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Off-screen buffer reached through DoubleBufferImage; it is created on first use at the
        /// client size of that moment.
        /// </summary>
        private Bitmap bmDoubleBuffer = null;
        private Point lastCursorCoordinates = new Point( 0, 0);

        private int startOffsetValue;
        private GradientFill.FillDirection fillDirectionValue;
        private Color startColorValue = Color.White;
        private Color endColorValue = Color.RoyalBlue;
        private int endOffsetValue;
        private TextBox textBox1;
        private Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

      
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(4, 20);
            this.textBox1.MaxLength = 20;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(185, 23);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "textBox1";
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Info;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 15);
            this.label3.Text = "label3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(4, 56);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(73, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Потвърди";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(116, 56);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(73, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Отказ";
            // 
            // TDialogPartida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(193, 91);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TDialogPartida";
            this.Text = "Партида";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TDialogPartida_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TDialogPartida_MouseMove);
            this.ResumeLayout(false);

        }
        #endregion

		public TDialogPartida(String captionDialog, String Question  )
		{
			//
			// Required for Windows Form Designer support
			//
            components = null;
			InitializeComponent();

            // Centres the form with integer division. For example, a 240-pixel-wide screen and a
            // 193-pixel-wide form give Left = 120 − 96 = 24.
            this.Left = (Screen.PrimaryScreen.Bounds.Width  / 2) - (this.Width / 2);
            this.Top = (Screen.PrimaryScreen.Bounds.Height / 2) - (this.Height / 2); 

            label3.Text = Question;
            this.Text = captionDialog;
		}

        /// <summary>
        /// Returns true and replaces partida with the box text only on OK, from button1 or the
        /// Return key. Cancel, button2 or Escape return false and leave partida unchanged. The box
        /// accepts at most 20 characters.
        /// </summary>
        public bool Show(String defaultPatrida, ref String partida, int stocks_idnumb, Boolean changeInDatabase )
        {
            textBox1.Text = partida;
            textBox1.Focus();
            // Selecting all the prefilled text lets the first keystroke replace it.
            textBox1.Select(0, textBox1.Text.Length);

            // POKAZVANE DIALOG
            if( this.ShowDialog() == DialogResult.OK)
            {
                partida = textBox1.Text;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Setting a new bitmap disposes the old one first. The getter only creates the bitmap when
        /// none exists, so the buffer keeps the size it was created with.
        /// </summary>
        private System.Drawing.Bitmap DoubleBufferImage
        {
            get
            {
                if (bmDoubleBuffer == null)
                    bmDoubleBuffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);

                return bmDoubleBuffer;
            }

            set
            {

                if (bmDoubleBuffer != null)
                    bmDoubleBuffer.Dispose();

                bmDoubleBuffer = value;
            }
        }

        public Color StartColor
        {
            get
            {
                return startColorValue;
            }
            set
            {
                startColorValue = value;
                // Each colour and offset setter invalidates the form, so the next Paint uses the
                // new value.
                this.Invalidate();
            }
        }

        public Color EndColor
        {
            get
            {
                return endColorValue;
            }
            set
            {
                endColorValue = value;
                this.Invalidate();
            }

        }

        public int StartOffset
        {
            get
            {
                return startOffsetValue;
            }
            set
            {
                startOffsetValue = value;
                this.Invalidate();
            }
        }

        public int EndOffset
        {
            get
            {
                return endOffsetValue;
            }
            set
            {
                endOffsetValue = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Paints three bands along fillDirectionValue: a solid start band startOffsetValue wide, a
        /// gradient over the remaining space minus endOffsetValue, and a solid end band. It then
        /// draws a 1-pixel outline; pressed swaps the start and end colours.
        /// </summary>
        void DrawForm(Graphics gr, Boolean pressed)
        {
            Graphics localGr = Graphics.FromImage(DoubleBufferImage);
            if (startOffsetValue > 0)
            {
                if (fillDirectionValue == GradientFill.FillDirection.Horizontal)
                    localGr.FillRectangle(new SolidBrush((pressed ? EndColor : StartColor)), 0, 0,
                       startOffsetValue, this.Height);
                else
                    localGr.FillRectangle(new SolidBrush((pressed ? EndColor : StartColor)), 0, 0,
                       this.Width, startOffsetValue);
            }

            Rectangle fillRectangle = this.ClientRectangle;
            if (fillDirectionValue == GradientFill.FillDirection.Horizontal)
            {
                fillRectangle.X = startOffsetValue;
                // For example, horizontal with client width 193, start offset 10 and end offset 5:
                // the gradient starts at X 10 with width 178, and the end band starts at 188.
                fillRectangle.Width = fillRectangle.Width - startOffsetValue - endOffsetValue;
            }
            else
            {
                fillRectangle.Y = startOffsetValue;
                fillRectangle.Height = fillRectangle.Height - startOffsetValue - endOffsetValue;
            }
            GradientFill.Fill(localGr, fillRectangle, (pressed ? endColorValue : startColorValue),
                 (pressed ? startColorValue : endColorValue), fillDirectionValue);

            if (endOffsetValue > 0)
                if (fillDirectionValue == GradientFill.FillDirection.Horizontal)
                    localGr.FillRectangle(new SolidBrush((pressed ? StartColor : EndColor)),
                        fillRectangle.X + fillRectangle.Width, 0, endOffsetValue, this.Height);
                else
                    localGr.FillRectangle(new SolidBrush((pressed ? StartColor : EndColor)),
                        0, fillRectangle.Y + fillRectangle.Height, this.Width, endOffsetValue);

            // rectangle
            fillRectangle = this.ClientRectangle;
            // DrawRectangle covers width + 1 pixels, so shrinking by one keeps the outline's right
            // and bottom edges inside the client area.
            fillRectangle.Width -= 1;
            fillRectangle.Height -= 1;

            Pen outlinePen = new Pen(SystemColors.WindowFrame);
            localGr.DrawRectangle(outlinePen, fillRectangle);

            // The finished buffer reaches the screen in a single DrawImage call.
            gr.DrawImage(DoubleBufferImage, 0, 0);
            localGr.Dispose();
        }


        private void TDialogPartida_Paint(object sender, PaintEventArgs e)
        {
            // pressed is true only while the form has mouse capture and lastCursorCoordinates lies
            // inside the client rectangle.
            DrawForm(e.Graphics, ((Capture) && (ClientRectangle.Contains(lastCursorCoordinates))));
        }

        private void TDialogPartida_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Return accepts and Escape cancels, like button1 and button2, so the dialog can be closed
        /// from the keyboard alone.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                if (e.KeyCode == Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();

                }

        }
     

    }
}
