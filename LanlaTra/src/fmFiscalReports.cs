/*
 * Shows a full-screen menu of fiscal printer reports and, on a button press, runs the chosen
 * report on the printer model passed in at construction. For the Zeka model, the Z, X and
 * electronic journal buttons each ask ZekaCreateFile to build a temporary file from the options
 * XML, hand that file to a Zeka instance in fiscal mode to process, then delete it. The other two
 * named models only get a message that they are not supported. Any other model value, such as the
 * default pmNA, matches no case, so the click does nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace LanlaTra
{
public class fmFiscalReports : System.Windows.Forms.Form
	{

	/// <summary>
	/// Supplies OptionsPath, the folder whose options.xml drives report generation; set once in the
	/// constructor and used by every Zeka report handler.
	/// </summary>
	private Global dataModule = null;
    /// <summary>
    /// Chosen by the caller; each report handler switches on it, so it decides which printer, if
    /// any, a click reaches.
    /// </summary>
    private TPrinterModel PrinterModel=TPrinterModel.pmNA;

		private System.Windows.Forms.Button btExit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btZReport;
		private System.Windows.Forms.Button btDateReport;
		private System.Windows.Forms.Button btXReport;
		private System.Windows.Forms.Button btECLReport;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public fmFiscalReports(Global dModule,TPrinterModel PModel)
		{            
			// Set before InitializeComponent, which does not touch WindowState, so the borderless
			// form opens filling the screen.
			this.WindowState = FormWindowState.Maximized;
			dataModule = dModule;
			PrinterModel =PModel;
            InitializeComponent();
        }
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.btExit = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btZReport = new System.Windows.Forms.Button();
			this.btDateReport = new System.Windows.Forms.Button();
			this.btXReport = new System.Windows.Forms.Button();
			this.btECLReport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btExit
			// 
			this.btExit.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btExit.Location = new System.Drawing.Point(5, 4);
			this.btExit.Name = "btExit";
			this.btExit.Size = new System.Drawing.Size(65, 42);
			this.btExit.TabIndex = 27;
			this.btExit.Text = "Изход";
			this.btExit.Click += new System.EventHandler(this.btExit_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(4, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(219, 6);
			// 
			// btZReport
			// 
			this.btZReport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btZReport.Location = new System.Drawing.Point(5, 61);
			this.btZReport.Name = "btZReport";
			this.btZReport.Size = new System.Drawing.Size(228, 42);
			this.btZReport.TabIndex = 32;
			this.btZReport.Text = "Z отчет - с нулиране";
			this.btZReport.Click += new System.EventHandler(this.btZReport_Click);
			// 
			// btDateReport
			// 
			this.btDateReport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btDateReport.Location = new System.Drawing.Point(5, 157);
			this.btDateReport.Name = "btDateReport";
			this.btDateReport.Size = new System.Drawing.Size(228, 42);
			this.btDateReport.TabIndex = 33;
			this.btDateReport.Text = "Месечен отчет";
			this.btDateReport.Click += new System.EventHandler(this.btDateReport_Click);
			// 
			// btXReport
			// 
			this.btXReport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btXReport.Location = new System.Drawing.Point(5, 109);
			this.btXReport.Name = "btXReport";
			this.btXReport.Size = new System.Drawing.Size(228, 42);
			this.btXReport.TabIndex = 34;
			this.btXReport.Text = "X отчет - без нулиране";
			this.btXReport.Click += new System.EventHandler(this.btXReport_Click);
			// 
			// btECLReport
			// 
			this.btECLReport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btECLReport.Location = new System.Drawing.Point(5, 205);
			this.btECLReport.Name = "btECLReport";
			this.btECLReport.Size = new System.Drawing.Size(228, 42);
			this.btECLReport.TabIndex = 35;
			this.btECLReport.Text = "Електронна контролна лента";
			this.btECLReport.Click += new System.EventHandler(this.btECLReport_Click);
			// 
			// fmFiscalReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(238, 315);
			this.Controls.Add(this.btECLReport);
			this.Controls.Add(this.btXReport);
			this.Controls.Add(this.btDateReport);
			this.Controls.Add(this.btZReport);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "fmFiscalReports";
			this.Text = "Фискални отчети";
			this.ResumeLayout(false);

		}
		#endregion

		private void btExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btZReport_Click(object sender, System.EventArgs e)
		{
			switch (PrinterModel)
			{
				case TPrinterModel.pmZekaFP:
					// Report kind 2 is the Z report; 1 is the X report and 3 the electronic journal.
					string TempFile = ZekaCreateFile.ExecuteZekaFPZXEKLReport(dataModule.OptionsPath + "\\options.xml", 2, dataModule);
					// Zeka reads the file generated just above; the file is deleted only after
					// ProcessItems returns, so it must stay in place for the whole of processing.
					Zeka _ZekaFP = new Zeka(TempFile, 4, "", dataModule.OptionsPath,TPrintMode.pmFiscal);
					_ZekaFP.ProcessItems();
					File.Delete(TempFile);
					break;
				case TPrinterModel.pmDatecsFP1000:
					MessageBox.Show("Не се поддържа избраният принтер - DatecsFP1000");
					break;
				case TPrinterModel.pmISL3811:
					MessageBox.Show("Не се поддържа избраният принтер - ISL3811");
					break;
			}

		}

		private void btXReport_Click(object sender, System.EventArgs e)
		{
			switch (PrinterModel)
			{
				case TPrinterModel.pmZekaFP:
					// Same generate, process, delete sequence as the Z report handler, differing
					// only in the report kind passed.
					string TempFile = ZekaCreateFile.ExecuteZekaFPZXEKLReport(dataModule.OptionsPath + "\\options.xml", 1, dataModule);
					Zeka _ZekaFP = new Zeka(TempFile, 4, "", dataModule.OptionsPath,TPrintMode.pmFiscal);
					_ZekaFP.ProcessItems();
					File.Delete(TempFile);
					break;
				case TPrinterModel.pmDatecsFP1000:
					MessageBox.Show("Не се поддържа избраният принтер - DatecsFP1000");
					break;
				case TPrinterModel.pmISL3811:
					MessageBox.Show("Не се поддържа избраният принтер - ISL3811");
					break;
			}
		}

		private void btDateReport_Click(object sender, System.EventArgs e)
		{
			switch (PrinterModel)
			{
				// For Zeka this handler only shows a message; no file is generated and nothing is
				// sent to the printer.
				case TPrinterModel.pmZekaFP:
					MessageBox.Show("Start Date report Zeka FP");
					break;
				
				case TPrinterModel.pmDatecsFP1000:
					MessageBox.Show("Не се поддържа избраният принтер - DatecsFP1000");
					break;

				case TPrinterModel.pmISL3811:
					MessageBox.Show("Не се поддържа избраният принтер - ISL3811");
					break;
			}
		}

		private void btECLReport_Click(object sender, System.EventArgs e)
		{
			switch (PrinterModel)
			{
				case TPrinterModel.pmZekaFP:
					// Mirrors the Z and X handlers; each click generates, processes and deletes
					// its file before the handler returns.
					string  TempFile = ZekaCreateFile.ExecuteZekaFPZXEKLReport(dataModule.OptionsPath + "\\options.xml", 3, dataModule);
					Zeka _ZekaFP = new Zeka(TempFile, 4, "", dataModule.OptionsPath,TPrintMode.pmFiscal);
					_ZekaFP.ProcessItems();
					File.Delete(TempFile);
					break;
				
				case TPrinterModel.pmDatecsFP1000:
					MessageBox.Show("Не се поддържа избраният принтер - DatecsFP1000");
					break;

				case TPrinterModel.pmISL3811:
					MessageBox.Show("Не се поддържа избраният принтер - ISL3811");
					break;
			}
		}
	}
}
