/*
 * Shows a borderless, maximized numeric keypad so that another operator who holds a right can
 * approve an action for the current user who lacks it. HasAccess and CheckAccessOnly both store
 * the right name and first ask Global.DataSource whether the current user holds it, but only
 * HasAccess falls back to the modal keypad. Digit buttons type into the masked box, and the
 * confirm button runs CheckRealAccess, which logs in the typed operator and checks the same right
 * for that operator. On success the dialog closes with OK, and OperationExecutedBy holds that
 * operator's id.
 */
namespace LanlaTra
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanlaTra.WebReference;

/// <summary>
/// Keypad dialog that lets another operator authorise a right the current user lacks.
/// GlobalInfoClass holds one instance that is reused, so each entry point clears the password box
/// first.
/// </summary>
public class AccessCheck : Form
{
    private IContainer components;
    private Button btnBackSpace;
    private Button btnCancelAll;
    private Button btnN0;
    private Button btnN1;
    private Button btnN2;
    private Button btnN3;
    private Button btnN4;
    private Button btnN5;
    private Button btnN6;
    private Button btnN7;
    private Button btnN8;
    private Button btnN9;
    private Button btnPay;
    private Global dataModule = null;
    private Label label1;
    private Label label2;
    /// <summary>
    /// Set by HasAccess, CheckAccessOnly or the AccessName setter, and read by CheckThisAccess for
    /// both the current user and the keypad operator.
    /// </summary>
    private string accessName = "";
    /// <summary>
    /// Starts at 0 and changes only after a successful keypad login. Showing the dialog again does
    /// not reset it.
    /// </summary>
    private int operationExecutedBy = 0;
    private TextBox txtPass;

    public AccessCheck(Global dataMod)
    {
        base.WindowState = FormWindowState.Maximized;
        Application.DoEvents();
        this.dataModule = dataMod;
        this.InitializeComponent();
        // InitializeComponent fills the box with designer text, so it is cleared here.
        this.txtPass.Text = "";
    }

    /// <summary>
    /// Returns true only when btnPay closes the form with OK. Cancel closes it with No.
    /// </summary>
    private bool CheckAccess()
    {
        this.txtPass.Text = "";
        this.setFocus();
        return (base.ShowDialog() == DialogResult.OK);
    }

    private bool CheckRealAccess()
    {
        try
        {
            this.txtPass.Text.Trim();
            if (this.txtPass.Text.Equals(""))
            {
                throw new Exception("Не е въведена парола.");
            }
            // Code and password are typed together. The first three characters are the operator
            // code and the rest is the password, so "1234567" logs in code "123" with password
            // "4567". Three characters or fewer never reach the service.
            if (this.txtPass.Text.Length > 3)
            {
                string tmpUser = this.txtPass.Text.Substring(0, 3);
                string password = this.txtPass.Text.Substring(3);
                TUserInfoUse info = Global.DataSource.login_User(tmpUser, password);
                if (info.Access)
                {
                    if (this.CheckThisAccess(info.User_Idnumb))
                    {
                        // Stores the operator who typed the code, not the logged-in user, for
                        // callers to read through OperationExecutedBy.
                        this.operationExecutedBy = info.User_Idnumb;
                        return true;
                    }
                    throw new Exception("Избраният оператор няма достъп.");
                }
            }
            // Also reached when the service answers but info.Access is false.
            throw new Exception("Въведената информация за потребител или парола е невалидна.");
        }
        catch (Exception ex)
        {
            // Every failure, including a service exception, ends here. Focus goes back to the box
            // with its text selected, so the next key press replaces the whole entry.
            MessageBox.Show(ex.Message);
            this.setFocus();
            return false;
        }
    }

    private bool CheckThisAccess(int userID)
    {
        return Global.DataSource.CheckAccess(this.accessName, userID);
    }

    private void InitializeComponent()
    {
        this.label1 = new Label();
        this.txtPass = new TextBox();
        this.label2 = new Label();
        this.btnN7 = new Button();
        this.btnN8 = new Button();
        this.btnN9 = new Button();
        this.btnN4 = new Button();
        this.btnN5 = new Button();
        this.btnN6 = new Button();
        this.btnN1 = new Button();
        this.btnN2 = new Button();
        this.btnN3 = new Button();
        this.btnBackSpace = new Button();
        this.btnN0 = new Button();
        this.btnCancelAll = new Button();
        this.btnPay = new Button();
        base.SuspendLayout();
        this.label1.Font = new Font("Tahoma", 16f, FontStyle.Bold);
        this.label1.ForeColor = Color.Red;
        this.label1.Location = new Point(1, 0x12);
        this.label1.Name = "label1";
        this.label1.Size = new Size(240, 0x20);
        this.label1.Text = "Нямате достъп";
        this.label1.TextAlign = ContentAlignment.TopCenter;
        this.txtPass.Location = new Point(6, 0x60);
        this.txtPass.Name = "txtPass";
        this.txtPass.PasswordChar = '*';
        this.txtPass.Size = new Size(230, 0x17);
        this.txtPass.TabIndex = 1;
        this.txtPass.Text = "textBox1";
        this.label2.Location = new Point(5, 80);
        this.label2.Name = "label2";
        this.label2.Size = new Size(0xbf, 0x15);
        this.label2.Text = "Код на оператор + Парола:";
        this.btnN7.BackColor = Color.White;
        this.btnN7.Location = new Point(6, 0x83);
        this.btnN7.Name = "btnN7";
        this.btnN7.Size = new Size(0x2d, 0x2d);
        this.btnN7.TabIndex = 0x4b;
        this.btnN7.Text = "7";
        this.btnN7.Click += new EventHandler(this.btnN1_Click);
        this.btnN8.BackColor = Color.White;
        this.btnN8.Location = new Point(0x34, 0x83);
        this.btnN8.Name = "btnN8";
        this.btnN8.Size = new Size(0x2d, 0x2d);
        this.btnN8.TabIndex = 0x4c;
        this.btnN8.Text = "8";
        this.btnN8.Click += new EventHandler(this.btnN1_Click);
        this.btnN9.BackColor = Color.White;
        this.btnN9.Location = new Point(0x62, 0x83);
        this.btnN9.Name = "btnN9";
        this.btnN9.Size = new Size(0x2d, 0x2d);
        this.btnN9.TabIndex = 0x4d;
        this.btnN9.Text = "9";
        this.btnN9.Click += new EventHandler(this.btnN1_Click);
        this.btnN4.BackColor = Color.White;
        this.btnN4.Location = new Point(6, 0xb1);
        this.btnN4.Name = "btnN4";
        this.btnN4.Size = new Size(0x2d, 0x2d);
        this.btnN4.TabIndex = 0x4e;
        this.btnN4.Text = "4";
        this.btnN4.Click += new EventHandler(this.btnN1_Click);
        this.btnN5.BackColor = Color.White;
        this.btnN5.Location = new Point(0x34, 0xb1);
        this.btnN5.Name = "btnN5";
        this.btnN5.Size = new Size(0x2d, 0x2d);
        this.btnN5.TabIndex = 0x4f;
        this.btnN5.Text = "5";
        this.btnN5.Click += new EventHandler(this.btnN1_Click);
        this.btnN6.BackColor = Color.White;
        this.btnN6.Location = new Point(0x62, 0xb1);
        this.btnN6.Name = "btnN6";
        this.btnN6.Size = new Size(0x2d, 0x2d);
        this.btnN6.TabIndex = 80;
        this.btnN6.Text = "6";
        this.btnN6.Click += new EventHandler(this.btnN1_Click);
        this.btnN1.BackColor = Color.White;
        this.btnN1.Location = new Point(6, 0xdf);
        this.btnN1.Name = "btnN1";
        this.btnN1.Size = new Size(0x2d, 0x2d);
        this.btnN1.TabIndex = 0x51;
        this.btnN1.Text = "1";
        this.btnN1.Click += new EventHandler(this.btnN1_Click);
        this.btnN2.BackColor = Color.White;
        this.btnN2.Location = new Point(0x34, 0xdf);
        this.btnN2.Name = "btnN2";
        this.btnN2.Size = new Size(0x2d, 0x2d);
        this.btnN2.TabIndex = 0x52;
        this.btnN2.Text = "2";
        this.btnN2.Click += new EventHandler(this.btnN1_Click);
        this.btnN3.BackColor = Color.White;
        this.btnN3.Location = new Point(0x62, 0xdf);
        this.btnN3.Name = "btnN3";
        this.btnN3.Size = new Size(0x2d, 0x2d);
        this.btnN3.TabIndex = 0x53;
        this.btnN3.Text = "3";
        this.btnN3.Click += new EventHandler(this.btnN1_Click);
        this.btnBackSpace.BackColor = Color.White;
        this.btnBackSpace.Location = new Point(0x62, 0x10d);
        this.btnBackSpace.Name = "btnBackSpace";
        this.btnBackSpace.Size = new Size(0x2d, 0x2d);
        this.btnBackSpace.TabIndex = 0x56;
        this.btnBackSpace.Tag = "";
        this.btnBackSpace.Text = "<--";
        this.btnBackSpace.Click += new EventHandler(this.btnBackSpace_Click);
        this.btnN0.BackColor = Color.White;
        this.btnN0.Location = new Point(6, 0x10d);
        this.btnN0.Name = "btnN0";
        this.btnN0.Size = new Size(0x5b, 0x2d);
        this.btnN0.TabIndex = 0x54;
        this.btnN0.Text = "0";
        this.btnN0.Click += new EventHandler(this.btnN1_Click);
        this.btnCancelAll.BackColor = Color.White;
        this.btnCancelAll.Font = new Font("Tahoma", 10f, FontStyle.Bold);
        this.btnCancelAll.ForeColor = Color.Maroon;
        this.btnCancelAll.Location = new Point(0x90, 0x83);
        this.btnCancelAll.Name = "btnCancelAll";
        this.btnCancelAll.Size = new Size(0x5b, 0x5b);
        this.btnCancelAll.TabIndex = 0x4a;
        this.btnCancelAll.Text = "Откажи";
        this.btnCancelAll.Click += new EventHandler(this.btnCancelAll_Click);
        this.btnPay.BackColor = Color.White;
        this.btnPay.Font = new Font("Tahoma", 10f, FontStyle.Bold);
        this.btnPay.ForeColor = Color.Green;
        this.btnPay.Location = new Point(0x90, 0xdf);
        this.btnPay.Name = "btnPay";
        this.btnPay.Size = new Size(0x5b, 0x5b);
        this.btnPay.TabIndex = 0x49;
        this.btnPay.Text = "Потвърди";
        this.btnPay.Click += new EventHandler(this.btnPay_Click);
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        base.ClientSize = new Size(0xf2, 320);
        base.Controls.Add(this.btnBackSpace);
        base.Controls.Add(this.btnN0);
        base.Controls.Add(this.btnN3);
        base.Controls.Add(this.btnN2);
        base.Controls.Add(this.btnN1);
        base.Controls.Add(this.btnN6);
        base.Controls.Add(this.btnN5);
        base.Controls.Add(this.btnN4);
        base.Controls.Add(this.btnN9);
        base.Controls.Add(this.btnN8);
        base.Controls.Add(this.btnN7);
        base.Controls.Add(this.btnCancelAll);
        base.Controls.Add(this.btnPay);
        base.Controls.Add(this.txtPass);
        base.Controls.Add(this.label2);
        base.Controls.Add(this.label1);
        base.FormBorderStyle = FormBorderStyle.None;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "AccessCheck";
        this.Text = "Достъп";
        base.ResumeLayout(false);
    }

    public bool CheckAccessOnly(string access)
    {
        // Forces the default cursor while message boxes may show. The finally block restores the
        // caller's cursor.
        Cursor current = Cursor.Current;
        Cursor.Current = Cursors.Default;
        try
        {
            this.accessName = access;
            try
            {
                // Checks the current user only and never shows the keypad. Returns false when the
                // right is missing, and also after showing a service error.
                bool flag = this.CheckThisAccess(Global.UserInfo.ActualUser.USER_IDNUMB);
                if (flag)
                {
                    return flag;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return false;
            }
        }
        finally
        {
            Cursor.Current = current;
        }
        // Reached only when the current user lacks the right and no exception was thrown.
        return false;
    }

    public bool HasAccess(string access)
    {
        Cursor current = Cursor.Current;
        Cursor.Current = Cursors.Default;
        try
        {
            this.accessName = access;
            try
            {
                // The keypad appears only when the current user lacks the right.
                bool flag = this.CheckThisAccess(Global.UserInfo.ActualUser.USER_IDNUMB);
                // Returns whatever the keypad dialog returns, true only after an OK close.
                if (!flag)
                    return this.CheckAccess();
                else
                    return true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                // Runs when the service check throws, before any keypad is shown.
                base.Close();
                return false;
            }
        }
        finally
        {
            Cursor.Current = current;
        }
    }

    private void setFocus()
    {
        this.txtPass.Focus();
        this.txtPass.SelectAll();
    }

    [DllImport("coredll.dll")]
    public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

    /// <summary>
    /// All ten digit buttons share this handler, and each one sends its own text.
    /// </summary>
    private void btnN1_Click(object sender, EventArgs e)
    {
        // Button text "7" becomes char '7', code 55. WM_CHAR with repeat count 1 makes the
        // text box treat it as typed: it goes in at the caret and is masked by PasswordChar.
        SendMessage(this.txtPass.Handle, (uint)Msg.WM_CHAR, Convert.ToInt32(Convert.ToChar(((Button) sender).Text)), 1);
        // Clicking a button takes focus from the box, so it is handed back for the next key.
        this.txtPass.Focus();
    }

    private void btnBackSpace_Click(object sender, EventArgs e)
    {
        // Character code 8, which the text box handles as Backspace.
        SendMessage(this.txtPass.Handle, (uint)Msg.WM_CHAR, '\b', 1);
        this.txtPass.Focus();
    }

    private void btnCancelAll_Click(object sender, EventArgs e)
    {
        base.DialogResult = DialogResult.No;
        base.Close();
    }

    private void btnPay_Click(object sender, EventArgs e)
    {
        // A failed check leaves the dialog open, so the user can try again or cancel.
        if (this.CheckRealAccess())
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    public string AccessName
    {
        set
        {
            this.accessName = value;
        }
    }

    /// <summary>
    /// When HasAccess returns true without showing the keypad, this keeps its earlier value, which
    /// is 0 if no keypad login has succeeded.
    /// </summary>
    public int OperationExecutedBy
    {
        get
        {
            return this.operationExecutedBy;
        }
    }
}
}
