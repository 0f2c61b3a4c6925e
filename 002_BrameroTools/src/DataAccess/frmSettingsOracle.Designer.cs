using System;
using System.Runtime.CompilerServices;
namespace Bramero.Tools.DataAccess
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmSettingsOracle : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal virtual System.Windows.Forms.Label dd {
            get { return _dd; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _dd = value; }
        }
        private System.Windows.Forms.Label _dd;

        internal virtual System.Windows.Forms.Label Label2 {
            get { return _Label2; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label2 = value; }
        }
        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.TextBox txtUsername {
            get { return _txtUsername; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler TextChangedEventHandler = new EventHandler(txtServer_TextChanged);
                if (_txtUsername != null)
                {
                    _txtUsername.TextChanged -= TextChangedEventHandler;
                }
                _txtUsername = value;
                if (_txtUsername != null)
                {
                    _txtUsername.TextChanged += TextChangedEventHandler;
                }
            }
        }
        private System.Windows.Forms.TextBox _txtUsername;

        internal virtual System.Windows.Forms.Label Label3 {
            get { return _Label3; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label3 = value; }
        }
        private System.Windows.Forms.Label _Label3;

        internal virtual System.Windows.Forms.TextBox txtPassword {
            get { return _txtPassword; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler TextChangedEventHandler = new EventHandler(txtServer_TextChanged);
                if (_txtPassword != null)
                {
                    _txtPassword.TextChanged -= TextChangedEventHandler;
                }
                _txtPassword = value;
                if (_txtPassword != null)
                {
                    _txtPassword.TextChanged += TextChangedEventHandler;
                }
            }
        }
        private System.Windows.Forms.TextBox _txtPassword;

        internal virtual System.Windows.Forms.Label Label4 {
            get { return _Label4; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label4 = value; }
        }
        private System.Windows.Forms.Label _Label4;

        internal virtual System.Windows.Forms.Button btnOK {
            get { return _btnOK; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ClickEventHandler = new EventHandler(btnOK_Click);
                if (_btnOK != null)
                {
                    _btnOK.Click -= ClickEventHandler;
                }
                _btnOK = value;
                if (_btnOK != null)
                {
                    _btnOK.Click += ClickEventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnOK;

        internal virtual System.Windows.Forms.Button btnTest {
            get { return _btnTest; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ClickEventHandler = new EventHandler(btnTest_Click);
                if (_btnTest != null)
                {
                    _btnTest.Click -= ClickEventHandler;
                }
                _btnTest = value;
                if (_btnTest != null)
                {
                    _btnTest.Click += ClickEventHandler;
                }
            }
        }
        private System.Windows.Forms.Button _btnTest;

        internal virtual System.Windows.Forms.TextBox txtServer {
            get { return _txtServer; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler TextChangedEventHandler = new EventHandler(txtServer_TextChanged);
                if (_txtServer != null)
                {
                    _txtServer.TextChanged -= TextChangedEventHandler;
                }
                _txtServer = value;
                if (_txtServer != null)
                {
                    _txtServer.TextChanged += TextChangedEventHandler;
                }
            }
        }
        private System.Windows.Forms.TextBox _txtServer;

        internal virtual System.Windows.Forms.Label Label1 {
            get { return _Label1; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }
        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.TextBox txtPort {
            get { return _txtPort; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _txtPort = value; }
        }
        private System.Windows.Forms.TextBox _txtPort;

        internal virtual System.Windows.Forms.TextBox txtSID {
            get { return _txtSID; }
            [System.Diagnostics.DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler TextChangedEventHandler = new EventHandler(txtServer_TextChanged);
                if (_txtSID != null)
                {
                    _txtSID.TextChanged -= TextChangedEventHandler;
                }
                _txtSID = value;
                if (_txtSID != null)
                {
                    _txtSID.TextChanged += TextChangedEventHandler;
                }
            }
        }
        private System.Windows.Forms.TextBox _txtSID;


        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettingsOracle));
            this.dd = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.txtSID = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            //dd
            //
            this.dd.AutoSize = true;
            this.dd.Location = new System.Drawing.Point(8, 10);
            this.dd.Name = "dd";
            this.dd.Size = new System.Drawing.Size(38, 13);
            this.dd.TabIndex = 0;
            this.dd.Text = "Server";
            //
            //txtServer
            //
            this.txtServer.Location = new System.Drawing.Point(88, 8);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(160, 20);
            this.txtServer.TabIndex = 1;
            //
            //txtSID
            //
            this.txtSID.Location = new System.Drawing.Point(88, 56);
            this.txtSID.Name = "txtSID";
            this.txtSID.Size = new System.Drawing.Size(160, 20);
            this.txtSID.TabIndex = 1;
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(8, 58);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(25, 13);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "SID";
            //
            //txtUsername
            //
            this.txtUsername.Location = new System.Drawing.Point(88, 80);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(160, 20);
            this.txtUsername.TabIndex = 1;
            //
            //Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(8, 82);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(45, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "DB user";
            //
            //txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point(88, 104);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(160, 20);
            this.txtPassword.TabIndex = 1;
            //
            //Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(8, 106);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(70, 13);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "DB password";
            //
            //btnOK
            //
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(136, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            //
            //btnTest
            //
            this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnTest.Location = new System.Drawing.Point(8, 136);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(112, 24);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(8, 34);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(26, 13);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Port";
            //
            //txtPort
            //
            this.txtPort.Location = new System.Drawing.Point(88, 32);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(160, 20);
            this.txtPort.TabIndex = 4;
            //
            //frmSettingsOracle
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(258, 168);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.txtSID);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.dd);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.btnTest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettingsOracle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection settings ORACLE";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
