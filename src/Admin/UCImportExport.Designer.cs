namespace SelviRio.Plugins.Admin
{
    partial class UCImportExport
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCImportExport));
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Pnl_Info = new System.Windows.Forms.Panel();
            this.Pnl_Import = new System.Windows.Forms.Panel();
            this.RB_UpdateSettings = new System.Windows.Forms.RadioButton();
            this.RB_ReplaceSettings = new System.Windows.Forms.RadioButton();
            this.RB_RuleExport = new System.Windows.Forms.RadioButton();
            this.RB_ZoneExport = new System.Windows.Forms.RadioButton();
            this.Lbl_Desc2 = new System.Windows.Forms.Label();
            this.Btn_ExportSettings = new System.Windows.Forms.Button();
            this.Lbl_ImportSettings = new System.Windows.Forms.Label();
            this.Lbl_ExportSettings = new System.Windows.Forms.Label();
            this.LBL_Desc1 = new System.Windows.Forms.Label();
            this.Btn_ImportSettings = new System.Windows.Forms.Button();
            this.Pnl_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.MinimumWidth = 8;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 65;
            // 
            // Pnl_Info
            // 
            this.Pnl_Info.Controls.Add(this.Pnl_Import);
            this.Pnl_Info.Controls.Add(this.RB_RuleExport);
            this.Pnl_Info.Controls.Add(this.RB_ZoneExport);
            this.Pnl_Info.Controls.Add(this.Lbl_Desc2);
            this.Pnl_Info.Controls.Add(this.Btn_ExportSettings);
            this.Pnl_Info.Controls.Add(this.Lbl_ImportSettings);
            this.Pnl_Info.Controls.Add(this.Lbl_ExportSettings);
            this.Pnl_Info.Controls.Add(this.LBL_Desc1);
            this.Pnl_Info.Controls.Add(this.Btn_ImportSettings);
            this.Pnl_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_Info.Location = new System.Drawing.Point(0, 0);
            this.Pnl_Info.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_Info.Name = "Pnl_Info";
            this.Pnl_Info.Padding = new System.Windows.Forms.Padding(32);
            this.Pnl_Info.Size = new System.Drawing.Size(892, 608);
            this.Pnl_Info.TabIndex = 61;
            // 
            // Pnl_Import
            // 
            this.Pnl_Import.Controls.Add(this.RB_UpdateSettings);
            this.Pnl_Import.Controls.Add(this.RB_ReplaceSettings);
            this.Pnl_Import.Location = new System.Drawing.Point(449, 226);
            this.Pnl_Import.Name = "Pnl_Import";
            this.Pnl_Import.Size = new System.Drawing.Size(300, 63);
            // 
            // RB_UpdateSettings
            // 
            this.RB_UpdateSettings.AutoSize = true;
            this.RB_UpdateSettings.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_UpdateSettings.Location = new System.Drawing.Point(0, 40);
            this.RB_UpdateSettings.Name = "RB_UpdateSettings";
            this.RB_UpdateSettings.Size = new System.Drawing.Size(190, 23);
            this.RB_UpdateSettings.TabIndex = 118;
            this.RB_UpdateSettings.Text = "Merge current and new";
            this.RB_UpdateSettings.UseVisualStyleBackColor = true;
            this.RB_UpdateSettings.CheckedChanged += new System.EventHandler(this.RB_UpdateSettings_CheckedChanged);
            // 
            // RB_ReplaceSettings
            // 
            this.RB_ReplaceSettings.AutoSize = true;
            this.RB_ReplaceSettings.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_ReplaceSettings.Location = new System.Drawing.Point(0, 0);
            this.RB_ReplaceSettings.Name = "RB_ReplaceSettings";
            this.RB_ReplaceSettings.Size = new System.Drawing.Size(136, 23);
            this.RB_ReplaceSettings.TabIndex = 117;
            this.RB_ReplaceSettings.Text = "Replace current";
            this.RB_ReplaceSettings.UseVisualStyleBackColor = true;
            this.RB_ReplaceSettings.CheckedChanged += new System.EventHandler(this.RB_ReplaceSettings_CheckedChanged);
            // 
            // RB_RuleExport
            // 
            this.RB_RuleExport.AutoSize = true;
            this.RB_RuleExport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_RuleExport.Location = new System.Drawing.Point(41, 266);
            this.RB_RuleExport.Name = "RB_RuleExport";
            this.RB_RuleExport.Size = new System.Drawing.Size(248, 23);
            this.RB_RuleExport.TabIndex = 116;
            this.RB_RuleExport.Text = "Event mappings (.json or .xml)";
            this.RB_RuleExport.UseVisualStyleBackColor = true;
            this.RB_RuleExport.CheckedChanged += new System.EventHandler(this.RB_RuleExport_CheckedChanged);
            // 
            // RB_ZoneExport
            // 
            this.RB_ZoneExport.AutoSize = true;
            this.RB_ZoneExport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RB_ZoneExport.Location = new System.Drawing.Point(41, 226);
            this.RB_ZoneExport.Name = "RB_ZoneExport";
            this.RB_ZoneExport.Size = new System.Drawing.Size(180, 23);
            this.RB_ZoneExport.TabIndex = 115;
            this.RB_ZoneExport.Text = "Zone mappings (.csv)";
            this.RB_ZoneExport.UseVisualStyleBackColor = true;
            this.RB_ZoneExport.CheckedChanged += new System.EventHandler(this.RB_ZoneExport_CheckedChanged);
            // 
            // Lbl_Desc2
            // 
            this.Lbl_Desc2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Desc2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Lbl_Desc2.Location = new System.Drawing.Point(449, 95);
            this.Lbl_Desc2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Lbl_Desc2.Name = "Lbl_Desc2";
            this.Lbl_Desc2.Size = new System.Drawing.Size(351, 105);
            this.Lbl_Desc2.TabIndex = 114;
            this.Lbl_Desc2.Text = "Upload your zone or event mappings to XProtect. If you select to replace the mappings, your data will be overwritten.\r\n";
            // 
            // Btn_ExportSettings
            // 
            this.Btn_ExportSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_ExportSettings.FlatAppearance.BorderSize = 0;
            this.Btn_ExportSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_ExportSettings.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_ExportSettings.ForeColor = System.Drawing.Color.White;
            this.Btn_ExportSettings.Location = new System.Drawing.Point(41, 338);
            this.Btn_ExportSettings.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Btn_ExportSettings.Name = "Btn_ExportSettings";
            this.Btn_ExportSettings.Size = new System.Drawing.Size(75, 29);
            this.Btn_ExportSettings.TabIndex = 79;
            this.Btn_ExportSettings.Text = "Export";
            this.Btn_ExportSettings.UseVisualStyleBackColor = false;
            this.Btn_ExportSettings.Click += new System.EventHandler(this.Btn_ExportSettings_Click);
            // 
            // Lbl_ImportSettings
            // 
            this.Lbl_ImportSettings.AutoSize = true;
            this.Lbl_ImportSettings.Font = new System.Drawing.Font("Tahoma", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_ImportSettings.Location = new System.Drawing.Point(440, 32);
            this.Lbl_ImportSettings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.Lbl_ImportSettings.Name = "Lbl_ImportSettings";
            this.Lbl_ImportSettings.Size = new System.Drawing.Size(386, 51);
            this.Lbl_ImportSettings.TabIndex = 113;
            this.Lbl_ImportSettings.Text = "Import mappings";
            // 
            // Lbl_ExportSettings
            // 
            this.Lbl_ExportSettings.AutoSize = true;
            this.Lbl_ExportSettings.Font = new System.Drawing.Font("Tahoma", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_ExportSettings.Location = new System.Drawing.Point(32, 32);
            this.Lbl_ExportSettings.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.Lbl_ExportSettings.Name = "Lbl_ExportSettings";
            this.Lbl_ExportSettings.Size = new System.Drawing.Size(377, 51);
            this.Lbl_ExportSettings.TabIndex = 112;
            this.Lbl_ExportSettings.Text = "Export mappings";
            // 
            // LBL_Desc1
            // 
            this.LBL_Desc1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBL_Desc1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LBL_Desc1.Location = new System.Drawing.Point(41, 95);
            this.LBL_Desc1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.LBL_Desc1.Name = "LBL_Desc1";
            this.LBL_Desc1.Size = new System.Drawing.Size(335, 108);
            this.LBL_Desc1.TabIndex = 111;
            this.LBL_Desc1.Text = "Export the existing zone or event mappings as a file on your computer.\r\n";
            // 
            // Btn_ImportSettings
            // 
            this.Btn_ImportSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_ImportSettings.FlatAppearance.BorderSize = 0;
            this.Btn_ImportSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_ImportSettings.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_ImportSettings.ForeColor = System.Drawing.Color.White;
            this.Btn_ImportSettings.Location = new System.Drawing.Point(449, 338);
            this.Btn_ImportSettings.Name = "Btn_ImportSettings";
            this.Btn_ImportSettings.Size = new System.Drawing.Size(75, 29);
            this.Btn_ImportSettings.TabIndex = 85;
            this.Btn_ImportSettings.Text = "Import";
            this.Btn_ImportSettings.UseVisualStyleBackColor = false;
            this.Btn_ImportSettings.Click += new System.EventHandler(this.Btn_ImportSettings_Click);
            // 
            // UCImportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Pnl_Info);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCImportExport";
            this.Size = new System.Drawing.Size(892, 608);
            this.Pnl_Info.ResumeLayout(false);
            this.Pnl_Info.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Panel Pnl_Info;
        private System.Windows.Forms.Panel Pnl_Import;
        private System.Windows.Forms.Button Btn_ExportSettings;
        private System.Windows.Forms.Button Btn_ImportSettings;
        private System.Windows.Forms.Label Lbl_ExportSettings;
        private System.Windows.Forms.Label LBL_Desc1;
        private System.Windows.Forms.Label Lbl_Desc2;
        private System.Windows.Forms.Label Lbl_ImportSettings;
        private System.Windows.Forms.RadioButton RB_UpdateSettings;
        private System.Windows.Forms.RadioButton RB_ReplaceSettings;
        private System.Windows.Forms.RadioButton RB_RuleExport;
        private System.Windows.Forms.RadioButton RB_ZoneExport;
    }
}
