using System.Windows.Controls;

namespace SelviRio.Plugins.Admin
{
    partial class UCSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Pnl_Settings = new System.Windows.Forms.Panel();
            Lbl_ShowPass = new System.Windows.Forms.Label();
            Lbl_DisableCertificate = new System.Windows.Forms.Label();
            TB_CertificateValue = new System.Windows.Forms.TextBox();
            Lbl_Certificate = new System.Windows.Forms.Label();
            Lbl_HeaderLogin = new System.Windows.Forms.Label();
            Lbl_HeaderEncryption = new System.Windows.Forms.Label();
            Lbl_HeaderServerDetails = new System.Windows.Forms.Label();
            PB_ExclamationMark = new System.Windows.Forms.PictureBox();
            Lbl_IPFormatWarning = new System.Windows.Forms.Label();
            Lbl_DisableCertificateWarning = new System.Windows.Forms.Label();
            Lbl_IPFormatExample = new System.Windows.Forms.Label();
            chkIgnoreCertificateValidation = new System.Windows.Forms.CheckBox();
            tableLayoutServerName = new System.Windows.Forms.TableLayoutPanel();
            lblServerName = new System.Windows.Forms.Label();
            Btn_Save = new System.Windows.Forms.Button();
            Btn_Edit = new System.Windows.Forms.Button();
            TB_ServerPass = new System.Windows.Forms.TextBox();
            TB_ServerUser = new System.Windows.Forms.TextBox();
            TB_ServerHealth = new System.Windows.Forms.TextBox();
            Tb_ServerAddress = new System.Windows.Forms.TextBox();
            LBL_Password = new System.Windows.Forms.Label();
            LBL_User = new System.Windows.Forms.Label();
            LBL_HealthStatus = new System.Windows.Forms.Label();
            LBL_Address = new System.Windows.Forms.Label();
            Pnl_Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PB_ExclamationMark).BeginInit();
            tableLayoutServerName.SuspendLayout();
            SuspendLayout();
            // 
            // Pnl_Settings
            // 
            Pnl_Settings.Controls.Add(Lbl_ShowPass);
            Pnl_Settings.Controls.Add(Lbl_DisableCertificate);
            Pnl_Settings.Controls.Add(TB_CertificateValue);
            Pnl_Settings.Controls.Add(Lbl_Certificate);
            Pnl_Settings.Controls.Add(Lbl_HeaderLogin);
            Pnl_Settings.Controls.Add(Lbl_HeaderEncryption);
            Pnl_Settings.Controls.Add(Lbl_HeaderServerDetails);
            Pnl_Settings.Controls.Add(PB_ExclamationMark);
            Pnl_Settings.Controls.Add(Lbl_IPFormatWarning);
            Pnl_Settings.Controls.Add(Lbl_DisableCertificateWarning);
            Pnl_Settings.Controls.Add(Lbl_IPFormatExample);
            Pnl_Settings.Controls.Add(chkIgnoreCertificateValidation);
            Pnl_Settings.Controls.Add(tableLayoutServerName);
            Pnl_Settings.Controls.Add(Btn_Save);
            Pnl_Settings.Controls.Add(Btn_Edit);
            Pnl_Settings.Controls.Add(TB_ServerPass);
            Pnl_Settings.Controls.Add(TB_ServerUser);
            Pnl_Settings.Controls.Add(TB_ServerHealth);
            Pnl_Settings.Controls.Add(Tb_ServerAddress);
            Pnl_Settings.Controls.Add(LBL_Password);
            Pnl_Settings.Controls.Add(LBL_User);
            Pnl_Settings.Controls.Add(LBL_HealthStatus);
            Pnl_Settings.Controls.Add(LBL_Address);
            Pnl_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            Pnl_Settings.Font = new System.Drawing.Font("Tahoma", 12F);
            Pnl_Settings.Location = new System.Drawing.Point(0, 0);
            Pnl_Settings.Margin = new System.Windows.Forms.Padding(0);
            Pnl_Settings.Name = "Pnl_Settings";
            Pnl_Settings.Padding = new System.Windows.Forms.Padding(32);
            Pnl_Settings.Size = new System.Drawing.Size(1100, 663);
            Pnl_Settings.TabIndex = 62;
            // 
            // Lbl_ShowPass
            // 
            Lbl_ShowPass.AutoSize = true;
            Lbl_ShowPass.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_ShowPass.ForeColor = System.Drawing.SystemColors.HotTrack;
            Lbl_ShowPass.Location = new System.Drawing.Point(262, 466);
            Lbl_ShowPass.Margin = new System.Windows.Forms.Padding(0);
            Lbl_ShowPass.Name = "Lbl_ShowPass";
            Lbl_ShowPass.Size = new System.Drawing.Size(93, 14);
            Lbl_ShowPass.TabIndex = 129;
            Lbl_ShowPass.Text = "Show password";
            Lbl_ShowPass.Click += Lbl_ShowPass_Click;
            // 
            // Lbl_DisableCertificate
            // 
            Lbl_DisableCertificate.AutoSize = true;
            Lbl_DisableCertificate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_DisableCertificate.Location = new System.Drawing.Point(32, 329);
            Lbl_DisableCertificate.Margin = new System.Windows.Forms.Padding(0);
            Lbl_DisableCertificate.Name = "Lbl_DisableCertificate";
            Lbl_DisableCertificate.Size = new System.Drawing.Size(205, 19);
            Lbl_DisableCertificate.TabIndex = 125;
            Lbl_DisableCertificate.Text = "Disable certificate validation";
            // 
            // TB_CertificateValue
            // 
            TB_CertificateValue.BackColor = System.Drawing.Color.White;
            TB_CertificateValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TB_CertificateValue.Location = new System.Drawing.Point(263, 297);
            TB_CertificateValue.Name = "TB_CertificateValue";
            TB_CertificateValue.Size = new System.Drawing.Size(344, 27);
            TB_CertificateValue.TabIndex = 124;
            // 
            // Lbl_Certificate
            // 
            Lbl_Certificate.AutoSize = true;
            Lbl_Certificate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_Certificate.Location = new System.Drawing.Point(33, 297);
            Lbl_Certificate.Margin = new System.Windows.Forms.Padding(0);
            Lbl_Certificate.Name = "Lbl_Certificate";
            Lbl_Certificate.Size = new System.Drawing.Size(79, 19);
            Lbl_Certificate.TabIndex = 122;
            Lbl_Certificate.Text = "Certificate";
            // 
            // Lbl_HeaderLogin
            // 
            Lbl_HeaderLogin.AutoSize = true;
            Lbl_HeaderLogin.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_HeaderLogin.Location = new System.Drawing.Point(32, 375);
            Lbl_HeaderLogin.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            Lbl_HeaderLogin.Name = "Lbl_HeaderLogin";
            Lbl_HeaderLogin.Size = new System.Drawing.Size(168, 19);
            Lbl_HeaderLogin.TabIndex = 121;
            Lbl_HeaderLogin.Text = "SELVIRIO LOGIN";
            // 
            // Lbl_HeaderEncryption
            // 
            Lbl_HeaderEncryption.AutoSize = true;
            Lbl_HeaderEncryption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_HeaderEncryption.Location = new System.Drawing.Point(32, 268);
            Lbl_HeaderEncryption.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            Lbl_HeaderEncryption.Name = "Lbl_HeaderEncryption";
            Lbl_HeaderEncryption.Size = new System.Drawing.Size(118, 19);
            Lbl_HeaderEncryption.TabIndex = 120;
            Lbl_HeaderEncryption.Text = "ENCRYPTION";
            // 
            // Lbl_HeaderServerDetails
            // 
            Lbl_HeaderServerDetails.AutoSize = true;
            Lbl_HeaderServerDetails.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_HeaderServerDetails.Location = new System.Drawing.Point(32, 114);
            Lbl_HeaderServerDetails.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            Lbl_HeaderServerDetails.Name = "Lbl_HeaderServerDetails";
            Lbl_HeaderServerDetails.Size = new System.Drawing.Size(150, 19);
            Lbl_HeaderServerDetails.TabIndex = 119;
            Lbl_HeaderServerDetails.Text = "SERVER DETAILS";
            // 
            // PB_ExclamationMark
            // 
            PB_ExclamationMark.Image = Properties.Resources.Status_Error_Exclamation_Mark_Color_3x;
            PB_ExclamationMark.Location = new System.Drawing.Point(262, 175);
            PB_ExclamationMark.Margin = new System.Windows.Forms.Padding(2);
            PB_ExclamationMark.Name = "PB_ExclamationMark";
            PB_ExclamationMark.Size = new System.Drawing.Size(11, 10);
            PB_ExclamationMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PB_ExclamationMark.TabIndex = 118;
            PB_ExclamationMark.TabStop = false;
            // 
            // Lbl_IPFormatWarning
            // 
            Lbl_IPFormatWarning.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_IPFormatWarning.ForeColor = System.Drawing.Color.Red;
            Lbl_IPFormatWarning.Location = new System.Drawing.Point(277, 172);
            Lbl_IPFormatWarning.Name = "Lbl_IPFormatWarning";
            Lbl_IPFormatWarning.Size = new System.Drawing.Size(352, 31);
            Lbl_IPFormatWarning.TabIndex = 117;
            Lbl_IPFormatWarning.Text = "Invalid address. Make sure the address is in the format http://host or https://host";
            Lbl_IPFormatWarning.Visible = false;
            // 
            // Lbl_DisableCertificateWarning
            // 
            Lbl_DisableCertificateWarning.AutoSize = true;
            Lbl_DisableCertificateWarning.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_DisableCertificateWarning.ForeColor = System.Drawing.Color.Red;
            Lbl_DisableCertificateWarning.Location = new System.Drawing.Point(259, 349);
            Lbl_DisableCertificateWarning.Name = "Lbl_DisableCertificateWarning";
            Lbl_DisableCertificateWarning.Size = new System.Drawing.Size(361, 14);
            Lbl_DisableCertificateWarning.TabIndex = 116;
            Lbl_DisableCertificateWarning.Text = "If you enable this setting, your connection might not be secure.";
            Lbl_DisableCertificateWarning.Visible = false;
            // 
            // Lbl_IPFormatExample
            // 
            Lbl_IPFormatExample.AutoSize = true;
            Lbl_IPFormatExample.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Lbl_IPFormatExample.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            Lbl_IPFormatExample.Location = new System.Drawing.Point(259, 172);
            Lbl_IPFormatExample.Margin = new System.Windows.Forms.Padding(0);
            Lbl_IPFormatExample.Name = "Lbl_IPFormatExample";
            Lbl_IPFormatExample.Size = new System.Drawing.Size(212, 14);
            Lbl_IPFormatExample.TabIndex = 113;
            Lbl_IPFormatExample.Text = "Example: http://host or https://host \r\n";
            // 
            // chkIgnoreCertificateValidation
            // 
            chkIgnoreCertificateValidation.AutoSize = true;
            chkIgnoreCertificateValidation.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            chkIgnoreCertificateValidation.Location = new System.Drawing.Point(262, 332);
            chkIgnoreCertificateValidation.Name = "chkIgnoreCertificateValidation";
            chkIgnoreCertificateValidation.Size = new System.Drawing.Size(15, 14);
            chkIgnoreCertificateValidation.TabIndex = 112;
            chkIgnoreCertificateValidation.UseVisualStyleBackColor = true;
            chkIgnoreCertificateValidation.CheckedChanged += chkIgnoreCertificateValidation_CheckedChanged;
            // 
            // tableLayoutServerName
            // 
            tableLayoutServerName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutServerName.ColumnCount = 2;
            tableLayoutServerName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutServerName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutServerName.Controls.Add(lblServerName, 0, 0);
            tableLayoutServerName.Location = new System.Drawing.Point(32, 32);
            tableLayoutServerName.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutServerName.Name = "tableLayoutServerName";
            tableLayoutServerName.RowCount = 1;
            tableLayoutServerName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutServerName.Size = new System.Drawing.Size(996, 65);
            tableLayoutServerName.TabIndex = 111;
            // 
            // lblServerName
            // 
            lblServerName.AutoSize = true;
            lblServerName.Font = new System.Drawing.Font("Tahoma", 42.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            lblServerName.Location = new System.Drawing.Point(0, 0);
            lblServerName.Margin = new System.Windows.Forms.Padding(0);
            lblServerName.Name = "lblServerName";
            lblServerName.Size = new System.Drawing.Size(388, 51);
            lblServerName.TabIndex = 63;
            lblServerName.Text = "SelviRio Server";
            lblServerName.TextChanged += lblServerName_TextChanged;
            // 
            // Btn_Save
            // 
            Btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            Btn_Save.FlatAppearance.BorderSize = 0;
            Btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Btn_Save.Font = new System.Drawing.Font("Tahoma", 12F);
            Btn_Save.ForeColor = System.Drawing.Color.White;
            Btn_Save.Location = new System.Drawing.Point(532, 501);
            Btn_Save.Name = "Btn_Save";
            Btn_Save.Size = new System.Drawing.Size(75, 29);
            Btn_Save.TabIndex = 109;
            Btn_Save.Text = "Save";
            Btn_Save.UseVisualStyleBackColor = false;
            Btn_Save.Click += Btn_Save_Click;
            // 
            // Btn_Edit
            // 
            Btn_Edit.BackColor = System.Drawing.Color.White;
            Btn_Edit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            Btn_Edit.FlatAppearance.BorderSize = 2;
            Btn_Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            Btn_Edit.Font = new System.Drawing.Font("Tahoma", 12F);
            Btn_Edit.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            Btn_Edit.Location = new System.Drawing.Point(451, 501);
            Btn_Edit.Name = "Btn_Edit";
            Btn_Edit.Size = new System.Drawing.Size(75, 29);
            Btn_Edit.TabIndex = 108;
            Btn_Edit.Text = "Edit";
            Btn_Edit.UseVisualStyleBackColor = false;
            Btn_Edit.Click += Btn_Edit_Click;
            // 
            // TB_ServerPass
            // 
            TB_ServerPass.BackColor = System.Drawing.Color.White;
            TB_ServerPass.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TB_ServerPass.Location = new System.Drawing.Point(262, 436);
            TB_ServerPass.Name = "TB_ServerPass";
            TB_ServerPass.PasswordChar = '*';
            TB_ServerPass.Size = new System.Drawing.Size(344, 27);
            TB_ServerPass.TabIndex = 106;
            // 
            // TB_ServerUser
            // 
            TB_ServerUser.BackColor = System.Drawing.Color.White;
            TB_ServerUser.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TB_ServerUser.Location = new System.Drawing.Point(262, 403);
            TB_ServerUser.Name = "TB_ServerUser";
            TB_ServerUser.Size = new System.Drawing.Size(344, 27);
            TB_ServerUser.TabIndex = 105;
            // 
            // TB_ServerHealth
            // 
            TB_ServerHealth.BackColor = System.Drawing.Color.White;
            TB_ServerHealth.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            TB_ServerHealth.ForeColor = System.Drawing.Color.Red;
            TB_ServerHealth.Location = new System.Drawing.Point(262, 206);
            TB_ServerHealth.Name = "TB_ServerHealth";
            TB_ServerHealth.Size = new System.Drawing.Size(344, 27);
            TB_ServerHealth.TabIndex = 104;
            TB_ServerHealth.Text = "!!Offline";
            // 
            // Tb_ServerAddress
            // 
            Tb_ServerAddress.BackColor = System.Drawing.Color.White;
            Tb_ServerAddress.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Tb_ServerAddress.Location = new System.Drawing.Point(263, 142);
            Tb_ServerAddress.Name = "Tb_ServerAddress";
            Tb_ServerAddress.Size = new System.Drawing.Size(344, 27);
            Tb_ServerAddress.TabIndex = 102;
            // 
            // LBL_Password
            // 
            LBL_Password.AutoSize = true;
            LBL_Password.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LBL_Password.Location = new System.Drawing.Point(31, 436);
            LBL_Password.Margin = new System.Windows.Forms.Padding(0);
            LBL_Password.Name = "LBL_Password";
            LBL_Password.Size = new System.Drawing.Size(76, 19);
            LBL_Password.TabIndex = 101;
            LBL_Password.Text = "Password";
            // 
            // LBL_User
            // 
            LBL_User.AutoSize = true;
            LBL_User.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LBL_User.Location = new System.Drawing.Point(31, 403);
            LBL_User.Margin = new System.Windows.Forms.Padding(0);
            LBL_User.Name = "LBL_User";
            LBL_User.Size = new System.Drawing.Size(161, 19);
            LBL_User.TabIndex = 100;
            LBL_User.Text = "SelviRio user name";
            // 
            // LBL_HealthStatus
            // 
            LBL_HealthStatus.AutoSize = true;
            LBL_HealthStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LBL_HealthStatus.Location = new System.Drawing.Point(33, 206);
            LBL_HealthStatus.Margin = new System.Windows.Forms.Padding(0);
            LBL_HealthStatus.Name = "LBL_HealthStatus";
            LBL_HealthStatus.Size = new System.Drawing.Size(52, 19);
            LBL_HealthStatus.TabIndex = 99;
            LBL_HealthStatus.Text = "Status";
            // 
            // LBL_Address
            // 
            LBL_Address.AutoSize = true;
            LBL_Address.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            LBL_Address.Location = new System.Drawing.Point(33, 142);
            LBL_Address.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            LBL_Address.Name = "LBL_Address";
            LBL_Address.Size = new System.Drawing.Size(66, 19);
            LBL_Address.TabIndex = 97;
            LBL_Address.Text = "Address";
            // 
            // UCSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(Pnl_Settings);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "UCSettings";
            Size = new System.Drawing.Size(1100, 663);
            Pnl_Settings.ResumeLayout(false);
            Pnl_Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)PB_ExclamationMark).EndInit();
            tableLayoutServerName.ResumeLayout(false);
            tableLayoutServerName.PerformLayout();
            ResumeLayout(false);
        }

        public string ServerName
        {
            get { return lblServerName.Text; }
            set { lblServerName.Text = value; }
        }

        #endregion Component Designer generated code

        private System.Windows.Forms.Panel Pnl_Settings;
        private System.Windows.Forms.Label LBL_Password;
        private System.Windows.Forms.Label LBL_User;
        private System.Windows.Forms.Label LBL_HealthStatus;
        private System.Windows.Forms.Label LBL_Address;
        private System.Windows.Forms.TextBox TB_ServerPass;
        private System.Windows.Forms.TextBox TB_ServerUser;
        private System.Windows.Forms.TextBox TB_ServerHealth;
        private System.Windows.Forms.TextBox Tb_ServerAddress;
        private System.Windows.Forms.Button Btn_Edit;
        private System.Windows.Forms.Button Btn_Save;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutServerName;
        private System.Windows.Forms.CheckBox chkIgnoreCertificateValidation;
        private System.Windows.Forms.Label Lbl_IPFormatExample;
        private System.Windows.Forms.Label Lbl_DisableCertificateWarning;
        private System.Windows.Forms.Label Lbl_IPFormatWarning;
        private System.Windows.Forms.PictureBox PB_ExclamationMark;
        private System.Windows.Forms.Label Lbl_HeaderServerDetails;
        private System.Windows.Forms.Label Lbl_HeaderEncryption;
        private System.Windows.Forms.Label Lbl_DisableCertificate;
        private System.Windows.Forms.TextBox TB_CertificateValue;
        private System.Windows.Forms.Label Lbl_Certificate;
        private System.Windows.Forms.Label Lbl_HeaderLogin;
        private System.Windows.Forms.Label Lbl_ShowPass;
    }
}
