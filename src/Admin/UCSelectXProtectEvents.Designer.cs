namespace SelviRio.Plugins.Admin
{
    partial class UCSelectXProtectEvents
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

        private void InitializeComponent()
        {
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.TB_SearchBar = new System.Windows.Forms.TextBox();
            this.LB_AllXProtectEvents = new System.Windows.Forms.ListBox();
            this.LB_SelectedXProtectEvents = new System.Windows.Forms.ListBox();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.Btn_Confirm = new System.Windows.Forms.Button();
            this.lblOr = new System.Windows.Forms.Label();
            this.CB_NewAnalyticsEvent = new System.Windows.Forms.CheckBox();
            this.TB_NewAnalyticsEventName = new System.Windows.Forms.TextBox();
            this.Btn_Add = new System.Windows.Forms.Button();
            this.Btn_Remove = new System.Windows.Forms.Button();
            this.Pnl_RuleEdit = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxSelected = new System.Windows.Forms.GroupBox();
            this.groupBoxAvailable = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.TB_NewUserDefinedEventName = new System.Windows.Forms.TextBox();
            this.CB_CreateNewUserDefinedEvent = new System.Windows.Forms.CheckBox();
            this.Pnl_RuleEdit.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxSelected.SuspendLayout();
            this.groupBoxAvailable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.AutoSize = true;
            this.Lbl_Title.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Title.Location = new System.Drawing.Point(24, 24);
            this.Lbl_Title.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_Title.Name = "Lbl_Title";
            this.Lbl_Title.Size = new System.Drawing.Size(203, 29);
            this.Lbl_Title.TabIndex = 61;
            this.Lbl_Title.Text = "XProtect events";
            // 
            // TB_SearchBar
            // 
            this.TB_SearchBar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_SearchBar.Location = new System.Drawing.Point(62, 63);
            this.TB_SearchBar.Name = "TB_SearchBar";
            this.TB_SearchBar.Size = new System.Drawing.Size(316, 27);
            this.TB_SearchBar.TabIndex = 81;
            this.TB_SearchBar.Click += new System.EventHandler(this.TB_SearchBar_Click);
            this.TB_SearchBar.TextChanged += new System.EventHandler(this.TB_SearchBar_TextChanged);
            // 
            // LB_AllXProtectEvents
            // 
            this.LB_AllXProtectEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB_AllXProtectEvents.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_AllXProtectEvents.FormattingEnabled = true;
            this.LB_AllXProtectEvents.ItemHeight = 19;
            this.LB_AllXProtectEvents.Location = new System.Drawing.Point(3, 23);
            this.LB_AllXProtectEvents.Name = "LB_AllXProtectEvents";
            this.LB_AllXProtectEvents.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.LB_AllXProtectEvents.Size = new System.Drawing.Size(352, 392);
            this.LB_AllXProtectEvents.TabIndex = 109;
            this.LB_AllXProtectEvents.SelectedIndexChanged += new System.EventHandler(this.LB_AllXProtectEvents_SelectedIndexChanged);
            // 
            // LB_SelectedXProtectEvents
            // 
            this.LB_SelectedXProtectEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LB_SelectedXProtectEvents.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_SelectedXProtectEvents.FormattingEnabled = true;
            this.LB_SelectedXProtectEvents.ItemHeight = 19;
            this.LB_SelectedXProtectEvents.Location = new System.Drawing.Point(3, 23);
            this.LB_SelectedXProtectEvents.Margin = new System.Windows.Forms.Padding(0);
            this.LB_SelectedXProtectEvents.Name = "LB_SelectedXProtectEvents";
            this.LB_SelectedXProtectEvents.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.LB_SelectedXProtectEvents.Size = new System.Drawing.Size(352, 392);
            this.LB_SelectedXProtectEvents.TabIndex = 110;
            this.LB_SelectedXProtectEvents.SelectedIndexChanged += new System.EventHandler(this.LB_SelectedXProtectEvents_SelectedIndexChanged);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.BackColor = System.Drawing.Color.White;
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_Cancel.FlatAppearance.BorderSize = 2;
            this.Btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Cancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_Cancel.Location = new System.Drawing.Point(665, 684);
            this.Btn_Cancel.Margin = new System.Windows.Forms.Padding(3, 36, 3, 0);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 29);
            this.Btn_Cancel.TabIndex = 111;
            this.Btn_Cancel.Text = "&Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // Btn_Confirm
            // 
            this.Btn_Confirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_Confirm.FlatAppearance.BorderSize = 0;
            this.Btn_Confirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Confirm.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_Confirm.ForeColor = System.Drawing.Color.White;
            this.Btn_Confirm.Location = new System.Drawing.Point(746, 684);
            this.Btn_Confirm.Margin = new System.Windows.Forms.Padding(3, 36, 0, 0);
            this.Btn_Confirm.Name = "Btn_Confirm";
            this.Btn_Confirm.Size = new System.Drawing.Size(75, 29);
            this.Btn_Confirm.TabIndex = 112;
            this.Btn_Confirm.Text = "&Ok";
            this.Btn_Confirm.UseVisualStyleBackColor = false;
            this.Btn_Confirm.Click += new System.EventHandler(this.Btn_Confirm_Click);
            // 
            // lblOr
            // 
            this.lblOr.AutoSize = true;
            this.lblOr.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOr.Location = new System.Drawing.Point(393, 534);
            this.lblOr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOr.Name = "lblOr";
            this.lblOr.Size = new System.Drawing.Size(37, 25);
            this.lblOr.TabIndex = 113;
            this.lblOr.Text = "Or";
            // 
            // CB_NewAnalyticsEvent
            // 
            this.CB_NewAnalyticsEvent.AutoSize = true;
            this.CB_NewAnalyticsEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_NewAnalyticsEvent.Location = new System.Drawing.Point(24, 583);
            this.CB_NewAnalyticsEvent.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.CB_NewAnalyticsEvent.Name = "CB_NewAnalyticsEvent";
            this.CB_NewAnalyticsEvent.Size = new System.Drawing.Size(228, 23);
            this.CB_NewAnalyticsEvent.TabIndex = 114;
            this.CB_NewAnalyticsEvent.Text = "Create a new analytics event";
            this.CB_NewAnalyticsEvent.UseVisualStyleBackColor = true;
            this.CB_NewAnalyticsEvent.CheckedChanged += new System.EventHandler(this.CB_NewAnalyticsEvent_CheckedChanged);
            // 
            // TB_NewAnalyticsEventName
            // 
            this.TB_NewAnalyticsEventName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_NewAnalyticsEventName.Location = new System.Drawing.Point(289, 581);
            this.TB_NewAnalyticsEventName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.TB_NewAnalyticsEventName.Name = "TB_NewAnalyticsEventName";
            this.TB_NewAnalyticsEventName.Size = new System.Drawing.Size(532, 27);
            this.TB_NewAnalyticsEventName.TabIndex = 115;
            // 
            // Btn_Add
            // 
            this.Btn_Add.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Add.BackColor = System.Drawing.Color.White;
            this.Btn_Add.Enabled = false;
            this.Btn_Add.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_Add.FlatAppearance.BorderSize = 2;
            this.Btn_Add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Add.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Add.Image = global::SelviRio.Plugins.Properties.Resources.MoveRightIcon16x16;
            this.Btn_Add.Location = new System.Drawing.Point(361, 177);
            this.Btn_Add.Name = "Btn_Add";
            this.Btn_Add.Size = new System.Drawing.Size(75, 29);
            this.Btn_Add.TabIndex = 117;
            this.Btn_Add.UseVisualStyleBackColor = false;
            this.Btn_Add.Click += new System.EventHandler(this.Btn_Add_Click);
            // 
            // Btn_Remove
            // 
            this.Btn_Remove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Remove.BackColor = System.Drawing.Color.White;
            this.Btn_Remove.Enabled = false;
            this.Btn_Remove.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.Btn_Remove.FlatAppearance.BorderSize = 2;
            this.Btn_Remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Remove.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Remove.Image = global::SelviRio.Plugins.Properties.Resources.MoveLeftIcon16x16;
            this.Btn_Remove.Location = new System.Drawing.Point(361, 212);
            this.Btn_Remove.Name = "Btn_Remove";
            this.Btn_Remove.Size = new System.Drawing.Size(75, 29);
            this.Btn_Remove.TabIndex = 116;
            this.Btn_Remove.UseVisualStyleBackColor = false;
            this.Btn_Remove.Click += new System.EventHandler(this.Btn_Remove_Click);
            // 
            // Pnl_RuleEdit
            // 
            this.Pnl_RuleEdit.BackColor = System.Drawing.SystemColors.Control;
            this.Pnl_RuleEdit.Controls.Add(this.tableLayoutPanel1);
            this.Pnl_RuleEdit.Controls.Add(this.pictureBox1);
            this.Pnl_RuleEdit.Controls.Add(this.TB_NewUserDefinedEventName);
            this.Pnl_RuleEdit.Controls.Add(this.CB_CreateNewUserDefinedEvent);
            this.Pnl_RuleEdit.Controls.Add(this.TB_NewAnalyticsEventName);
            this.Pnl_RuleEdit.Controls.Add(this.CB_NewAnalyticsEvent);
            this.Pnl_RuleEdit.Controls.Add(this.lblOr);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_Confirm);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_Cancel);
            this.Pnl_RuleEdit.Controls.Add(this.TB_SearchBar);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Title);
            this.Pnl_RuleEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_RuleEdit.Location = new System.Drawing.Point(0, 0);
            this.Pnl_RuleEdit.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_RuleEdit.Name = "Pnl_RuleEdit";
            this.Pnl_RuleEdit.Padding = new System.Windows.Forms.Padding(24);
            this.Pnl_RuleEdit.Size = new System.Drawing.Size(845, 737);
            this.Pnl_RuleEdit.TabIndex = 84;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxSelected, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAvailable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Btn_Add, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Btn_Remove, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(24, 98);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(797, 418);
            this.tableLayoutPanel1.TabIndex = 121;
            // 
            // groupBoxSelected
            // 
            this.groupBoxSelected.Controls.Add(this.LB_SelectedXProtectEvents);
            this.groupBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelected.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSelected.Location = new System.Drawing.Point(439, 0);
            this.groupBoxSelected.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxSelected.Name = "groupBoxSelected";
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxSelected, 2);
            this.groupBoxSelected.Size = new System.Drawing.Size(358, 418);
            this.groupBoxSelected.TabIndex = 0;
            this.groupBoxSelected.TabStop = false;
            this.groupBoxSelected.Text = "Selected";
            // 
            // groupBoxAvailable
            // 
            this.groupBoxAvailable.Controls.Add(this.LB_AllXProtectEvents);
            this.groupBoxAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAvailable.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAvailable.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAvailable.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxAvailable.Name = "groupBoxAvailable";
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxAvailable, 2);
            this.groupBoxAvailable.Size = new System.Drawing.Size(358, 418);
            this.groupBoxAvailable.TabIndex = 1;
            this.groupBoxAvailable.TabStop = false;
            this.groupBoxAvailable.Text = "Available";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SelviRio.Plugins.Properties.Resources.Search;
            this.pictureBox1.Location = new System.Drawing.Point(27, 63);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 29);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 120;
            this.pictureBox1.TabStop = false;
            // 
            // TB_NewUserDefinedEventName
            // 
            this.TB_NewUserDefinedEventName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_NewUserDefinedEventName.Location = new System.Drawing.Point(289, 622);
            this.TB_NewUserDefinedEventName.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.TB_NewUserDefinedEventName.Name = "TB_NewUserDefinedEventName";
            this.TB_NewUserDefinedEventName.Size = new System.Drawing.Size(532, 27);
            this.TB_NewUserDefinedEventName.TabIndex = 119;
            // 
            // CB_CreateNewUserDefinedEvent
            // 
            this.CB_CreateNewUserDefinedEvent.AutoSize = true;
            this.CB_CreateNewUserDefinedEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_CreateNewUserDefinedEvent.Location = new System.Drawing.Point(24, 624);
            this.CB_CreateNewUserDefinedEvent.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.CB_CreateNewUserDefinedEvent.Name = "CB_CreateNewUserDefinedEvent";
            this.CB_CreateNewUserDefinedEvent.Size = new System.Drawing.Size(256, 23);
            this.CB_CreateNewUserDefinedEvent.TabIndex = 118;
            this.CB_CreateNewUserDefinedEvent.Text = "Create a new user-defined event";
            this.CB_CreateNewUserDefinedEvent.UseVisualStyleBackColor = true;
            this.CB_CreateNewUserDefinedEvent.CheckedChanged += new System.EventHandler(this.CB_CreateNewUserDefinedEvent_CheckedChanged);
            // 
            // UCSelectXProtectEvents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Pnl_RuleEdit);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCSelectXProtectEvents";
            this.Size = new System.Drawing.Size(845, 737);
            this.Pnl_RuleEdit.ResumeLayout(false);
            this.Pnl_RuleEdit.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxSelected.ResumeLayout(false);
            this.groupBoxAvailable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.TextBox TB_SearchBar;
        private System.Windows.Forms.ListBox LB_AllXProtectEvents;
        private System.Windows.Forms.ListBox LB_SelectedXProtectEvents;
        private System.Windows.Forms.Button Btn_Cancel;
        private System.Windows.Forms.Button Btn_Confirm;
        private System.Windows.Forms.Label lblOr;
        private System.Windows.Forms.CheckBox CB_NewAnalyticsEvent;
        private System.Windows.Forms.TextBox TB_NewAnalyticsEventName;
        private System.Windows.Forms.Button Btn_Add;
        private System.Windows.Forms.Button Btn_Remove;
        private System.Windows.Forms.Panel Pnl_RuleEdit;
        private System.Windows.Forms.TextBox TB_NewUserDefinedEventName;
        private System.Windows.Forms.CheckBox CB_CreateNewUserDefinedEvent;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxSelected;
        private System.Windows.Forms.GroupBox groupBoxAvailable;
    }
}
