namespace SelviRio.Plugins.Admin
{
    partial class UCDiagnostic
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.Pnl_Diag = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.RB_AllServers = new System.Windows.Forms.RadioButton();
            this.RB_CurrentServer = new System.Windows.Forms.RadioButton();
            this.Lbl_DescTitle = new System.Windows.Forms.Label();
            this.LW_TestEventsList = new System.Windows.Forms.ListView();
            this.clhdLocalTime = new System.Windows.Forms.ColumnHeader();
            this.clhdSource = new System.Windows.Forms.ColumnHeader();
            this.clhdEventName = new System.Windows.Forms.ColumnHeader();
            this.clhdEventType = new System.Windows.Forms.ColumnHeader();
            this.Btn_SendTestEvent = new System.Windows.Forms.Button();
            this.Btn_UploadFile = new System.Windows.Forms.Button();
            this.Btn_SelectEventType = new System.Windows.Forms.Button();
            this.TB_CopyPaste = new System.Windows.Forms.TextBox();
            this.TB_UploadedEvent = new System.Windows.Forms.TextBox();
            this.TB_SelviRioEventType = new System.Windows.Forms.TextBox();
            this.RB_CopyPaste = new System.Windows.Forms.RadioButton();
            this.RB_Upload = new System.Windows.Forms.RadioButton();
            this.RB_EventType = new System.Windows.Forms.RadioButton();
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.Lbl_Desc = new System.Windows.Forms.Label();
            this.Lbl_Show = new System.Windows.Forms.Label();
            this.Pnl_Diag.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pnl_Diag
            // 
            this.Pnl_Diag.Controls.Add(this.panel1);
            this.Pnl_Diag.Controls.Add(this.Lbl_DescTitle);
            this.Pnl_Diag.Controls.Add(this.LW_TestEventsList);
            this.Pnl_Diag.Controls.Add(this.Btn_SendTestEvent);
            this.Pnl_Diag.Controls.Add(this.Btn_UploadFile);
            this.Pnl_Diag.Controls.Add(this.Btn_SelectEventType);
            this.Pnl_Diag.Controls.Add(this.TB_CopyPaste);
            this.Pnl_Diag.Controls.Add(this.TB_UploadedEvent);
            this.Pnl_Diag.Controls.Add(this.TB_SelviRioEventType);
            this.Pnl_Diag.Controls.Add(this.RB_CopyPaste);
            this.Pnl_Diag.Controls.Add(this.RB_Upload);
            this.Pnl_Diag.Controls.Add(this.RB_EventType);
            this.Pnl_Diag.Controls.Add(this.Lbl_Title);
            this.Pnl_Diag.Controls.Add(this.Lbl_Desc);
            this.Pnl_Diag.Controls.Add(this.Lbl_Show);
            this.Pnl_Diag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_Diag.Location = new System.Drawing.Point(0, 0);
            this.Pnl_Diag.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_Diag.Name = "Pnl_Diag";
            this.Pnl_Diag.Padding = new System.Windows.Forms.Padding(48, 49, 48, 49);
            this.Pnl_Diag.Size = new System.Drawing.Size(1792, 1283);
            this.Pnl_Diag.TabIndex = 82;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.RB_AllServers);
            this.panel1.Controls.Add(this.RB_CurrentServer);
            this.panel1.Location = new System.Drawing.Point(1356, 648);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(388, 72);
            this.panel1.TabIndex = 132;
            // 
            // RB_AllServers
            // 
            this.RB_AllServers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RB_AllServers.AutoSize = true;
            this.RB_AllServers.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_AllServers.Location = new System.Drawing.Point(227, 18);
            this.RB_AllServers.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.RB_AllServers.Name = "RB_AllServers";
            this.RB_AllServers.Size = new System.Drawing.Size(148, 33);
            this.RB_AllServers.TabIndex = 128;
            this.RB_AllServers.Text = "All servers";
            this.RB_AllServers.UseVisualStyleBackColor = true;
            this.RB_AllServers.CheckedChanged += new System.EventHandler(this.RB_AllServers_CheckedChanged);
            // 
            // RB_CurrentServer
            // 
            this.RB_CurrentServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RB_CurrentServer.AutoSize = true;
            this.RB_CurrentServer.Checked = true;
            this.RB_CurrentServer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_CurrentServer.Location = new System.Drawing.Point(10, 18);
            this.RB_CurrentServer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.RB_CurrentServer.Name = "RB_CurrentServer";
            this.RB_CurrentServer.Size = new System.Drawing.Size(192, 33);
            this.RB_CurrentServer.TabIndex = 127;
            this.RB_CurrentServer.TabStop = true;
            this.RB_CurrentServer.Text = "Current server";
            this.RB_CurrentServer.UseVisualStyleBackColor = true;
            this.RB_CurrentServer.CheckedChanged += new System.EventHandler(this.RB_CurrentServer_CheckedChanged);
            // 
            // Lbl_DescTitle
            // 
            this.Lbl_DescTitle.AutoSize = true;
            this.Lbl_DescTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_DescTitle.Location = new System.Drawing.Point(56, 137);
            this.Lbl_DescTitle.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.Lbl_DescTitle.Name = "Lbl_DescTitle";
            this.Lbl_DescTitle.Size = new System.Drawing.Size(1008, 29);
            this.Lbl_DescTitle.TabIndex = 131;
            this.Lbl_DescTitle.Text = "To check if the XProtect VMS receives events from SelviRio successfully, send a test event.";
            // 
            // LW_TestEventsList
            // 
            this.LW_TestEventsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LW_TestEventsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhdLocalTime,
            this.clhdSource,
            this.clhdEventName,
            this.clhdEventType});
            this.LW_TestEventsList.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LW_TestEventsList.FullRowSelect = true;
            this.LW_TestEventsList.GridLines = true;
            this.LW_TestEventsList.HideSelection = false;
            this.LW_TestEventsList.Location = new System.Drawing.Point(48, 729);
            this.LW_TestEventsList.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.LW_TestEventsList.MultiSelect = false;
            this.LW_TestEventsList.Name = "LW_TestEventsList";
            this.LW_TestEventsList.Size = new System.Drawing.Size(1694, 501);
            this.LW_TestEventsList.TabIndex = 129;
            this.LW_TestEventsList.UseCompatibleStateImageBehavior = false;
            this.LW_TestEventsList.View = System.Windows.Forms.View.Details;
            this.LW_TestEventsList.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.LW_TestEventsList_DrawColumnHeader);
            this.LW_TestEventsList.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.LW_TestEventsList_DrawItem);
            this.LW_TestEventsList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.LW_TestEventsList_DrawSubItem);
            this.LW_TestEventsList.Resize += new System.EventHandler(this.LW_TestEventsList_Resize);
            // 
            // clhdLocalTime
            // 
            this.clhdLocalTime.Text = "LOCAL TIME";
            this.clhdLocalTime.Width = 250;
            // 
            // clhdSource
            // 
            this.clhdSource.Text = "SOURCE";
            this.clhdSource.Width = 400;
            // 
            // clhdEventName
            // 
            this.clhdEventName.Text = "SELVIRIO EVENT";
            this.clhdEventName.Width = 300;
            // 
            // clhdEventType
            // 
            this.clhdEventType.Text = "SELVIRIO EVENT TYPE";
            this.clhdEventType.Width = 300;
            // 
            // Btn_SendTestEvent
            // 
            this.Btn_SendTestEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_SendTestEvent.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SendTestEvent.FlatAppearance.BorderSize = 0;
            this.Btn_SendTestEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SendTestEvent.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SendTestEvent.ForeColor = System.Drawing.Color.White;
            this.Btn_SendTestEvent.Location = new System.Drawing.Point(1532, 560);
            this.Btn_SendTestEvent.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.Btn_SendTestEvent.Name = "Btn_SendTestEvent";
            this.Btn_SendTestEvent.Size = new System.Drawing.Size(213, 45);
            this.Btn_SendTestEvent.TabIndex = 124;
            this.Btn_SendTestEvent.Text = "Send test event";
            this.Btn_SendTestEvent.UseVisualStyleBackColor = false;
            this.Btn_SendTestEvent.EnabledChanged += new System.EventHandler(this.btnPrimary_EnabledChanged);
            this.Btn_SendTestEvent.Click += new System.EventHandler(this.Btn_SendTestEvent_Click);
            this.Btn_SendTestEvent.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSend_Paint);
            // 
            // Btn_UploadFile
            // 
            this.Btn_UploadFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_UploadFile.Enabled = false;
            this.Btn_UploadFile.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_UploadFile.FlatAppearance.BorderSize = 2;
            this.Btn_UploadFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_UploadFile.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_UploadFile.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_UploadFile.Location = new System.Drawing.Point(1632, 260);
            this.Btn_UploadFile.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.Btn_UploadFile.Name = "Btn_UploadFile";
            this.Btn_UploadFile.Size = new System.Drawing.Size(112, 45);
            this.Btn_UploadFile.TabIndex = 123;
            this.Btn_UploadFile.Text = "Browse";
            this.Btn_UploadFile.UseVisualStyleBackColor = true;
            this.Btn_UploadFile.EnabledChanged += new System.EventHandler(this.btnSecondary_EnabledChanged);
            this.Btn_UploadFile.Click += new System.EventHandler(this.Btn_UploadFile_Click);
            this.Btn_UploadFile.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSelectFile_Paint);
            // 
            // Btn_SelectEventType
            // 
            this.Btn_SelectEventType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_SelectEventType.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectEventType.FlatAppearance.BorderSize = 2;
            this.Btn_SelectEventType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectEventType.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectEventType.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectEventType.Location = new System.Drawing.Point(1632, 206);
            this.Btn_SelectEventType.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.Btn_SelectEventType.Name = "Btn_SelectEventType";
            this.Btn_SelectEventType.Size = new System.Drawing.Size(112, 45);
            this.Btn_SelectEventType.TabIndex = 122;
            this.Btn_SelectEventType.Text = "Select";
            this.Btn_SelectEventType.UseVisualStyleBackColor = true;
            this.Btn_SelectEventType.EnabledChanged += new System.EventHandler(this.btnSecondary_EnabledChanged);
            this.Btn_SelectEventType.Click += new System.EventHandler(this.Btn_SelectEventType_Click);
            this.Btn_SelectEventType.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSelectType_Paint);
            // 
            // TB_CopyPaste
            // 
            this.TB_CopyPaste.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_CopyPaste.BackColor = System.Drawing.Color.White;
            this.TB_CopyPaste.Enabled = false;
            this.TB_CopyPaste.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_CopyPaste.Location = new System.Drawing.Point(776, 314);
            this.TB_CopyPaste.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.TB_CopyPaste.Multiline = true;
            this.TB_CopyPaste.Name = "TB_CopyPaste";
            this.TB_CopyPaste.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB_CopyPaste.Size = new System.Drawing.Size(967, 235);
            this.TB_CopyPaste.TabIndex = 121;
            // 
            // TB_UploadedEvent
            // 
            this.TB_UploadedEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_UploadedEvent.BackColor = System.Drawing.Color.White;
            this.TB_UploadedEvent.Enabled = false;
            this.TB_UploadedEvent.Font = new System.Drawing.Font("Tahoma", 13.2F);
            this.TB_UploadedEvent.Location = new System.Drawing.Point(776, 260);
            this.TB_UploadedEvent.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TB_UploadedEvent.Name = "TB_UploadedEvent";
            this.TB_UploadedEvent.ReadOnly = true;
            this.TB_UploadedEvent.Size = new System.Drawing.Size(846, 39);
            this.TB_UploadedEvent.TabIndex = 120;
            // 
            // TB_SelviRioEventType
            // 
            this.TB_SelviRioEventType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_SelviRioEventType.BackColor = System.Drawing.Color.White;
            this.TB_SelviRioEventType.Font = new System.Drawing.Font("Tahoma", 13.2F);
            this.TB_SelviRioEventType.Location = new System.Drawing.Point(776, 206);
            this.TB_SelviRioEventType.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TB_SelviRioEventType.Name = "TB_SelviRioEventType";
            this.TB_SelviRioEventType.ReadOnly = true;
            this.TB_SelviRioEventType.Size = new System.Drawing.Size(846, 39);
            this.TB_SelviRioEventType.TabIndex = 119;
            // 
            // RB_CopyPaste
            // 
            this.RB_CopyPaste.AutoSize = true;
            this.RB_CopyPaste.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_CopyPaste.Location = new System.Drawing.Point(62, 315);
            this.RB_CopyPaste.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.RB_CopyPaste.Name = "RB_CopyPaste";
            this.RB_CopyPaste.Size = new System.Drawing.Size(301, 33);
            this.RB_CopyPaste.TabIndex = 118;
            this.RB_CopyPaste.Text = "Paste an event response";
            this.RB_CopyPaste.UseVisualStyleBackColor = true;
            this.RB_CopyPaste.CheckedChanged += new System.EventHandler(this.RB_CopyPaste_CheckedChanged);
            // 
            // RB_Upload
            // 
            this.RB_Upload.AutoSize = true;
            this.RB_Upload.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_Upload.Location = new System.Drawing.Point(62, 263);
            this.RB_Upload.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.RB_Upload.Name = "RB_Upload";
            this.RB_Upload.Size = new System.Drawing.Size(294, 33);
            this.RB_Upload.TabIndex = 117;
            this.RB_Upload.Text = "Browse for an event file\r\n";
            this.RB_Upload.UseVisualStyleBackColor = true;
            this.RB_Upload.CheckedChanged += new System.EventHandler(this.RB_Upload_CheckedChanged);
            // 
            // RB_EventType
            // 
            this.RB_EventType.AutoSize = true;
            this.RB_EventType.Checked = true;
            this.RB_EventType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_EventType.Location = new System.Drawing.Point(62, 209);
            this.RB_EventType.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.RB_EventType.Name = "RB_EventType";
            this.RB_EventType.Size = new System.Drawing.Size(436, 33);
            this.RB_EventType.TabIndex = 116;
            this.RB_EventType.TabStop = true;
            this.RB_EventType.Text = "Use an existing SelviRio event type";
            this.RB_EventType.UseVisualStyleBackColor = true;
            this.RB_EventType.CheckedChanged += new System.EventHandler(this.RB_EventType_CheckedChanged);
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.AutoSize = true;
            this.Lbl_Title.Font = new System.Drawing.Font("Tahoma", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Title.Location = new System.Drawing.Point(48, 49);
            this.Lbl_Title.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.Lbl_Title.Name = "Lbl_Title";
            this.Lbl_Title.Size = new System.Drawing.Size(358, 51);
            this.Lbl_Title.TabIndex = 112;
            this.Lbl_Title.Text = "Run diagnostics";
            // 
            // Lbl_Desc
            // 
            this.Lbl_Desc.AutoSize = true;
            this.Lbl_Desc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Desc.Location = new System.Drawing.Point(52, 675);
            this.Lbl_Desc.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.Lbl_Desc.Name = "Lbl_Desc";
            this.Lbl_Desc.Size = new System.Drawing.Size(230, 29);
            this.Lbl_Desc.TabIndex = 111;
            this.Lbl_Desc.Text = "Last 100 test events";
            // 
            // Lbl_Show
            // 
            this.Lbl_Show.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lbl_Show.AutoSize = true;
            this.Lbl_Show.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Show.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Show.Location = new System.Drawing.Point(1282, 669);
            this.Lbl_Show.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Lbl_Show.Name = "Lbl_Show";
            this.Lbl_Show.Size = new System.Drawing.Size(63, 29);
            this.Lbl_Show.TabIndex = 126;
            this.Lbl_Show.Text = "View";
            // 
            // UCDiagnostic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Pnl_Diag);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCDiagnostic";
            this.Size = new System.Drawing.Size(1792, 1283);
            this.Pnl_Diag.ResumeLayout(false);
            this.Pnl_Diag.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel Pnl_Diag;
        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.Label Lbl_Desc;
        private System.Windows.Forms.RadioButton RB_CopyPaste;
        private System.Windows.Forms.RadioButton RB_Upload;
        private System.Windows.Forms.RadioButton RB_EventType;
        private System.Windows.Forms.TextBox TB_CopyPaste;
        private System.Windows.Forms.TextBox TB_UploadedEvent;
        private System.Windows.Forms.TextBox TB_SelviRioEventType;
        private System.Windows.Forms.Button Btn_UploadFile;
        private System.Windows.Forms.Button Btn_SelectEventType;
        private System.Windows.Forms.Button Btn_SendTestEvent;
        private System.Windows.Forms.ListView LW_TestEventsList;
        private System.Windows.Forms.ColumnHeader clhdSource;
        private System.Windows.Forms.ColumnHeader clhdEventName;
        private System.Windows.Forms.ColumnHeader clhdEventType;
        private System.Windows.Forms.ColumnHeader clhdLocalTime;
        private System.Windows.Forms.Label Lbl_DescTitle;
        private System.Windows.Forms.Label Lbl_Show;
        private System.Windows.Forms.RadioButton RB_CurrentServer;
        private System.Windows.Forms.RadioButton RB_AllServers;
        private System.Windows.Forms.Panel panel1;
    }
}
