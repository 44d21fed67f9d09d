/*
 * Shows an error in a modal window, with a read-only title line above a scrollable read-only
 * message. The exception overload also appends a log entry to ErrorLog.txt before opening the
 * window. The designer code stacks the controls as the title at the top, then a one-pixel red
 * panel as a divider, then the message filling the rest.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace server_opt
{
	/// <summary>
	/// Summary description for ErrorForm.
	/// </summary>
	public class ErrorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtMessage;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ErrorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTitle.Location = new System.Drawing.Point(0, 0);
            this.txtTitle.Multiline = true;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(638, 23);
            this.txtTitle.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 1);
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(0, 24);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMessage.Size = new System.Drawing.Size(638, 431);
            this.txtMessage.TabIndex = 2;
            // 
            // ErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtTitle);
            this.Menu = this.mainMenu1;
            this.Name = "ErrorForm";
            this.Text = "ErrorForm";
            this.ResumeLayout(false);
        }
		#endregion
		/// <summary>
		/// Built once when the class is first used, from the folder that holds the executing
		/// assembly.
		/// </summary>
		private static string ErrorListFileName = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\ErrorLog.txt";
		public static void ShowError(string message, string title)
		{
			ErrorForm frm = new ErrorForm();
			try
			{
				frm.txtTitle.Text = title; 
				frm.txtMessage.Text = message;
				// ShowDialog blocks the caller until the user closes the window.
				frm.ShowDialog();
			}
			finally
			{
				frm = null;
			}
		}
		public static void ShowError(Exception ex, string info)
		{
			ErrorForm frm = new ErrorForm();
			try
			{
				frm.txtTitle.Text = "Грешка";
				// An empty info shows only the exception message; otherwise info and message go on
				// separate lines.
				if(info!=String.Empty)
					frm.txtMessage.Text = String.Format("{0}\n{1}",info, ex.Message);
				else
					frm.txtMessage.Text = String.Format("{0}", ex.Message);

				// The true argument opens the file in append mode, so each call adds an entry that
				// starts with a dashed line and ends with a blank one.
				StreamWriter sw = new StreamWriter(ErrorListFileName,true,System.Text.Encoding.UTF8);
				try
				{
					sw.WriteLine("-------------------------------------------------");
					if(info!=String.Empty)
						sw.WriteLine(info);
				
					sw.WriteLine(ex.Message);
					sw.WriteLine(String.Format("DateTime: {0}",DateTime.Now.ToString("dd.MM.yyyy HH:mm")));
					sw.WriteLine(ex.StackTrace.ToString());
					sw.WriteLine("");
					sw.Flush();
				}
				finally
				{
					sw.Dispose();
				}
				// The window opens only after the log entry is written; if writing throws, the
				// exception leaves the method and no window appears.
				frm.ShowDialog();
			}
			finally
			{
				frm = null;
			}
		}
	}
}
