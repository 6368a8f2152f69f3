namespace SelviRio.Plugins.Admin
{
    partial class UCSelviRioRootNode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Lbl_IntegrationService = new System.Windows.Forms.Label();
            this.Lbl_Port = new System.Windows.Forms.Label();
            this.Lbl_Certificate = new System.Windows.Forms.Label();
            this.Lbl_ServiceHealth = new System.Windows.Forms.Label();
            this.Lbl_PortValue = new System.Windows.Forms.Label();
            this.Lbl_CertificateState = new System.Windows.Forms.Label();
            this.Lbl_HealthState = new System.Windows.Forms.Label();
            this.Lbl_QueueSettings = new System.Windows.Forms.Label();
            this.Lbl_LoggerSettings = new System.Windows.Forms.Label();
            this.Lbl_QueueSize = new System.Windows.Forms.Label();
            this.Lbl_QueueRetention = new System.Windows.Forms.Label();
            this.Lbl_RetentionPeriod = new System.Windows.Forms.Label();
            this.NUD_QueueSize = new System.Windows.Forms.NumericUpDown();
            this.NUD_QueueRetention = new System.Windows.Forms.NumericUpDown();
            this.NUD_LogRetention = new System.Windows.Forms.NumericUpDown();
            this.Lbl_Servers = new System.Windows.Forms.Label();
            this.LW_ServerList = new System.Windows.Forms.ListView();
            this.Col_Server = new System.Windows.Forms.ColumnHeader();
            this.Col_Address = new System.Windows.Forms.ColumnHeader();
            this.Col_Status = new System.Windows.Forms.ColumnHeader();
            this.Col_LastUpdated = new System.Windows.Forms.ColumnHeader();
            this.Lbl_Hostname = new System.Windows.Forms.Label();
            this.Lbl_HostnameValue = new System.Windows.Forms.Label();
            this.btnUpdateMappings = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.NUD_QueueSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_QueueRetention)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LogRetention)).BeginInit();
            this.SuspendLayout();
            // 
            // Lbl_IntegrationService
            // 
            this.Lbl_IntegrationService.AutoSize = true;
            this.Lbl_IntegrationService.Font = new System.Drawing.Font("Tahoma", 32.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_IntegrationService.Location = new System.Drawing.Point(27, 32);
            this.Lbl_IntegrationService.Name = "Lbl_IntegrationService";
            this.Lbl_IntegrationService.Size = new System.Drawing.Size(378, 52);
            this.Lbl_IntegrationService.TabIndex = 0;
            this.Lbl_IntegrationService.Text = "Integration service";
            // 
            // Lbl_Port
            // 
            this.Lbl_Port.AutoSize = true;
            this.Lbl_Port.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_Port.Location = new System.Drawing.Point(34, 138);
            this.Lbl_Port.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_Port.Name = "Lbl_Port";
            this.Lbl_Port.Size = new System.Drawing.Size(38, 19);
            this.Lbl_Port.TabIndex = 1;
            this.Lbl_Port.Text = "Port";
            // 
            // Lbl_Certificate
            // 
            this.Lbl_Certificate.AutoSize = true;
            this.Lbl_Certificate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_Certificate.Location = new System.Drawing.Point(34, 173);
            this.Lbl_Certificate.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_Certificate.Name = "Lbl_Certificate";
            this.Lbl_Certificate.Size = new System.Drawing.Size(79, 19);
            this.Lbl_Certificate.TabIndex = 2;
            this.Lbl_Certificate.Text = "Certificate";
            // 
            // Lbl_ServiceHealth
            // 
            this.Lbl_ServiceHealth.AutoSize = true;
            this.Lbl_ServiceHealth.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_ServiceHealth.Location = new System.Drawing.Point(34, 208);
            this.Lbl_ServiceHealth.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_ServiceHealth.Name = "Lbl_ServiceHealth";
            this.Lbl_ServiceHealth.Size = new System.Drawing.Size(52, 19);
            this.Lbl_ServiceHealth.TabIndex = 3;
            this.Lbl_ServiceHealth.Text = "Status";
            // 
            // Lbl_PortValue
            // 
            this.Lbl_PortValue.AutoSize = true;
            this.Lbl_PortValue.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_PortValue.Location = new System.Drawing.Point(292, 138);
            this.Lbl_PortValue.Name = "Lbl_PortValue";
            this.Lbl_PortValue.Size = new System.Drawing.Size(45, 19);
            this.Lbl_PortValue.TabIndex = 4;
            this.Lbl_PortValue.Text = "8080";
            // 
            // Lbl_CertificateState
            // 
            this.Lbl_CertificateState.AutoSize = true;
            this.Lbl_CertificateState.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_CertificateState.ForeColor = System.Drawing.Color.Red;
            this.Lbl_CertificateState.Location = new System.Drawing.Point(292, 173);
            this.Lbl_CertificateState.Name = "Lbl_CertificateState";
            this.Lbl_CertificateState.Size = new System.Drawing.Size(90, 19);
            this.Lbl_CertificateState.TabIndex = 5;
            this.Lbl_CertificateState.Text = "Unavailable";
            // 
            // Lbl_HealthState
            // 
            this.Lbl_HealthState.AutoSize = true;
            this.Lbl_HealthState.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_HealthState.ForeColor = System.Drawing.Color.Red;
            this.Lbl_HealthState.Location = new System.Drawing.Point(292, 208);
            this.Lbl_HealthState.Name = "Lbl_HealthState";
            this.Lbl_HealthState.Size = new System.Drawing.Size(64, 19);
            this.Lbl_HealthState.TabIndex = 6;
            this.Lbl_HealthState.Text = "!!Offline";
            // 
            // Lbl_QueueSettings
            // 
            this.Lbl_QueueSettings.AutoSize = true;
            this.Lbl_QueueSettings.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold);
            this.Lbl_QueueSettings.Location = new System.Drawing.Point(28, 256);
            this.Lbl_QueueSettings.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_QueueSettings.Name = "Lbl_QueueSettings";
            this.Lbl_QueueSettings.Size = new System.Drawing.Size(102, 33);
            this.Lbl_QueueSettings.TabIndex = 7;
            this.Lbl_QueueSettings.Text = "Queue";
            // 
            // Lbl_LoggerSettings
            // 
            this.Lbl_LoggerSettings.AutoSize = true;
            this.Lbl_LoggerSettings.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold);
            this.Lbl_LoggerSettings.Location = new System.Drawing.Point(548, 256);
            this.Lbl_LoggerSettings.Name = "Lbl_LoggerSettings";
            this.Lbl_LoggerSettings.Size = new System.Drawing.Size(78, 33);
            this.Lbl_LoggerSettings.TabIndex = 8;
            this.Lbl_LoggerSettings.Text = "Logs";
            // 
            // Lbl_QueueSize
            // 
            this.Lbl_QueueSize.AutoSize = true;
            this.Lbl_QueueSize.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_QueueSize.Location = new System.Drawing.Point(34, 317);
            this.Lbl_QueueSize.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_QueueSize.Name = "Lbl_QueueSize";
            this.Lbl_QueueSize.Size = new System.Drawing.Size(132, 19);
            this.Lbl_QueueSize.TabIndex = 9;
            this.Lbl_QueueSize.Text = "SelviRio events";
            // 
            // Lbl_QueueRetention
            // 
            this.Lbl_QueueRetention.AutoSize = true;
            this.Lbl_QueueRetention.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_QueueRetention.Location = new System.Drawing.Point(34, 356);
            this.Lbl_QueueRetention.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_QueueRetention.Name = "Lbl_QueueRetention";
            this.Lbl_QueueRetention.Size = new System.Drawing.Size(185, 19);
            this.Lbl_QueueRetention.TabIndex = 10;
            this.Lbl_QueueRetention.Text = "Retention time (minutes)";
            // 
            // Lbl_RetentionPeriod
            // 
            this.Lbl_RetentionPeriod.AutoSize = true;
            this.Lbl_RetentionPeriod.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_RetentionPeriod.Location = new System.Drawing.Point(550, 317);
            this.Lbl_RetentionPeriod.Name = "Lbl_RetentionPeriod";
            this.Lbl_RetentionPeriod.Size = new System.Drawing.Size(175, 19);
            this.Lbl_RetentionPeriod.TabIndex = 11;
            this.Lbl_RetentionPeriod.Text = "Retention period (days)";
            // 
            // NUD_QueueSize
            // 
            this.NUD_QueueSize.Font = new System.Drawing.Font("Tahoma", 12F);
            this.NUD_QueueSize.Location = new System.Drawing.Point(255, 315);
            this.NUD_QueueSize.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.NUD_QueueSize.Name = "NUD_QueueSize";
            this.NUD_QueueSize.Size = new System.Drawing.Size(67, 27);
            this.NUD_QueueSize.TabIndex = 12;
            this.NUD_QueueSize.ValueChanged += new System.EventHandler(this.NUD_QueueSize_ValueChanged);
            // 
            // NUD_QueueRetention
            // 
            this.NUD_QueueRetention.Font = new System.Drawing.Font("Tahoma", 12F);
            this.NUD_QueueRetention.Location = new System.Drawing.Point(255, 354);
            this.NUD_QueueRetention.Name = "NUD_QueueRetention";
            this.NUD_QueueRetention.Size = new System.Drawing.Size(67, 27);
            this.NUD_QueueRetention.TabIndex = 13;
            this.NUD_QueueRetention.ValueChanged += new System.EventHandler(this.NUD_QueueRetention_ValueChanged);
            // 
            // NUD_LogRetention
            // 
            this.NUD_LogRetention.Font = new System.Drawing.Font("Tahoma", 12F);
            this.NUD_LogRetention.Location = new System.Drawing.Point(768, 313);
            this.NUD_LogRetention.Name = "NUD_LogRetention";
            this.NUD_LogRetention.Size = new System.Drawing.Size(67, 27);
            this.NUD_LogRetention.TabIndex = 14;
            this.NUD_LogRetention.ValueChanged += new System.EventHandler(this.NUD_LogRetention_ValueChanged);
            // 
            // Lbl_Servers
            // 
            this.Lbl_Servers.AutoSize = true;
            this.Lbl_Servers.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Bold);
            this.Lbl_Servers.Location = new System.Drawing.Point(28, 421);
            this.Lbl_Servers.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_Servers.Name = "Lbl_Servers";
            this.Lbl_Servers.Size = new System.Drawing.Size(118, 33);
            this.Lbl_Servers.TabIndex = 15;
            this.Lbl_Servers.Text = "Servers";
            // 
            // LW_ServerList
            // 
            this.LW_ServerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LW_ServerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Col_Server,
            this.Col_Address,
            this.Col_Status,
            this.Col_LastUpdated});
            this.LW_ServerList.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LW_ServerList.FullRowSelect = true;
            this.LW_ServerList.GridLines = true;
            this.LW_ServerList.HideSelection = false;
            this.LW_ServerList.Location = new System.Drawing.Point(32, 464);
            this.LW_ServerList.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.LW_ServerList.Name = "LW_ServerList";
            this.LW_ServerList.Size = new System.Drawing.Size(1039, 205);
            this.LW_ServerList.TabIndex = 16;
            this.LW_ServerList.UseCompatibleStateImageBehavior = false;
            this.LW_ServerList.View = System.Windows.Forms.View.Details;
            this.LW_ServerList.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.LW_ServerList_DrawColumnHeader);
            this.LW_ServerList.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.LW_ServerList_DrawItem);
            this.LW_ServerList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.LW_ServerList_DrawSubItem);
            this.LW_ServerList.SelectedIndexChanged += new System.EventHandler(this.LW_ServerList_SelectedIndexChanged);
            this.LW_ServerList.Resize += new System.EventHandler(this.AdjustLWLastColumn);
            // 
            // Col_Server
            // 
            this.Col_Server.Text = "NAME";
            this.Col_Server.Width = 350;
            // 
            // Col_Address
            // 
            this.Col_Address.Text = "ADDRESS";
            this.Col_Address.Width = 300;
            // 
            // Col_Status
            // 
            this.Col_Status.Text = "STATUS";
            this.Col_Status.Width = 180;
            // 
            // Col_LastUpdated
            // 
            this.Col_LastUpdated.Text = "LAST UPDATED";
            this.Col_LastUpdated.Width = 150;
            // 
            // Lbl_Hostname
            // 
            this.Lbl_Hostname.AutoSize = true;
            this.Lbl_Hostname.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_Hostname.Location = new System.Drawing.Point(34, 102);
            this.Lbl_Hostname.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Lbl_Hostname.Name = "Lbl_Hostname";
            this.Lbl_Hostname.Size = new System.Drawing.Size(66, 19);
            this.Lbl_Hostname.TabIndex = 17;
            this.Lbl_Hostname.Text = "Address";
            // 
            // Lbl_HostnameValue
            // 
            this.Lbl_HostnameValue.AutoSize = true;
            this.Lbl_HostnameValue.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Lbl_HostnameValue.Location = new System.Drawing.Point(292, 102);
            this.Lbl_HostnameValue.Name = "Lbl_HostnameValue";
            this.Lbl_HostnameValue.Size = new System.Drawing.Size(71, 19);
            this.Lbl_HostnameValue.TabIndex = 18;
            this.Lbl_HostnameValue.Text = "localhost";
            // 
            // btnUpdateMappings
            // 
            this.btnUpdateMappings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateMappings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnUpdateMappings.Enabled = false;
            this.btnUpdateMappings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnUpdateMappings.FlatAppearance.BorderSize = 0;
            this.btnUpdateMappings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateMappings.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnUpdateMappings.ForeColor = System.Drawing.Color.White;
            this.btnUpdateMappings.Location = new System.Drawing.Point(921, 425);
            this.btnUpdateMappings.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnUpdateMappings.Name = "btnUpdateMappings";
            this.btnUpdateMappings.Size = new System.Drawing.Size(150, 29);
            this.btnUpdateMappings.TabIndex = 19;
            this.btnUpdateMappings.Text = "Update mappings";
            this.toolTip.SetToolTip(this.btnUpdateMappings, "Update mappings");
            this.btnUpdateMappings.UseVisualStyleBackColor = false;
            this.btnUpdateMappings.EnabledChanged += new System.EventHandler(this.btnUpdate_EnabledChanged);
            this.btnUpdateMappings.Click += new System.EventHandler(this.btnUpdateMappings_Click);
            this.btnUpdateMappings.Paint += new System.Windows.Forms.PaintEventHandler(this.btnUpdate_Paint);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.White;
            // 
            // UCSelviRioRootNode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.btnUpdateMappings);
            this.Controls.Add(this.Lbl_HostnameValue);
            this.Controls.Add(this.Lbl_Hostname);
            this.Controls.Add(this.LW_ServerList);
            this.Controls.Add(this.Lbl_Servers);
            this.Controls.Add(this.NUD_LogRetention);
            this.Controls.Add(this.NUD_QueueRetention);
            this.Controls.Add(this.NUD_QueueSize);
            this.Controls.Add(this.Lbl_RetentionPeriod);
            this.Controls.Add(this.Lbl_QueueRetention);
            this.Controls.Add(this.Lbl_QueueSize);
            this.Controls.Add(this.Lbl_LoggerSettings);
            this.Controls.Add(this.Lbl_QueueSettings);
            this.Controls.Add(this.Lbl_HealthState);
            this.Controls.Add(this.Lbl_CertificateState);
            this.Controls.Add(this.Lbl_PortValue);
            this.Controls.Add(this.Lbl_ServiceHealth);
            this.Controls.Add(this.Lbl_Certificate);
            this.Controls.Add(this.Lbl_Port);
            this.Controls.Add(this.Lbl_IntegrationService);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCSelviRioRootNode";
            this.Padding = new System.Windows.Forms.Padding(32, 32, 32, 32);
            this.Size = new System.Drawing.Size(1103, 701);
            ((System.ComponentModel.ISupportInitialize)(this.NUD_QueueSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_QueueRetention)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NUD_LogRetention)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Lbl_IntegrationService;
        private System.Windows.Forms.Label Lbl_Port;
        private System.Windows.Forms.Label Lbl_Certificate;
        private System.Windows.Forms.Label Lbl_ServiceHealth;
        private System.Windows.Forms.Label Lbl_PortValue;
        private System.Windows.Forms.Label Lbl_CertificateState;
        private System.Windows.Forms.Label Lbl_HealthState;
        private System.Windows.Forms.Label Lbl_QueueSettings;
        private System.Windows.Forms.Label Lbl_LoggerSettings;
        private System.Windows.Forms.Label Lbl_QueueSize;
        private System.Windows.Forms.Label Lbl_QueueRetention;
        private System.Windows.Forms.Label Lbl_RetentionPeriod;
        private System.Windows.Forms.NumericUpDown NUD_QueueSize;
        private System.Windows.Forms.NumericUpDown NUD_QueueRetention;
        private System.Windows.Forms.NumericUpDown NUD_LogRetention;
        private System.Windows.Forms.Label Lbl_Servers;
        private System.Windows.Forms.ListView LW_ServerList;
        private System.Windows.Forms.ColumnHeader Col_Server;
        private System.Windows.Forms.ColumnHeader Col_Address;
        private System.Windows.Forms.ColumnHeader Col_Status;
        private System.Windows.Forms.Label Lbl_Hostname;
        private System.Windows.Forms.Label Lbl_HostnameValue;
        private System.Windows.Forms.Button btnUpdateMappings;
        private System.Windows.Forms.ColumnHeader Col_LastUpdated;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
