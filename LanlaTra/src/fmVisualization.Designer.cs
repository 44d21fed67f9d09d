namespace LanlaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class fmVisualization : Form
    {
        private MainMenu mainMenu1;
        private Panel panel1;
        private Button button2;
        private Button button1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.panel1 = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 213);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(203, 26);
            // 
            // button2
            // 
            this.button2.Location = new Point(118, 4);
            this.button2.Name = "button2";
            this.button2.Size = new Size(72, 20);
            this.button2.TabIndex = 1;
            this.button2.Text = "Отказ";
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(6, 3);
            this.button1.Name = "button1";
            this.button1.Size = new Size(72, 20);
            this.button1.TabIndex = 0;
            this.button1.Text = "Запис";
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(203, 239);
            this.listView1.TabIndex = 3;
            this.listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ColumnHeader";
            this.columnHeader1.Width = 200;
            // 
            // fmVisualization
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(203, 239);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmVisualization";
            this.Text = "Визуализация на колоните";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
