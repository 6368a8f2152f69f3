namespace SelviRio.Plugins.Admin
{
    public partial class UCRules : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Panel Pnl_Events;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.PictureBox searchIcon;
        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.TextBox TB_SearchRule;
        private RJToggleButton Btn_Toggle;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Pnl_Events = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.LBL_Toggle = new System.Windows.Forms.Label();
            this.LW_RuleList = new System.Windows.Forms.ListView();
            this.colName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colSelviRioEvents = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colModifiedOn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colStatus = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.searchIcon = new System.Windows.Forms.PictureBox();
            this.Btn_Toggle = new RJToggleButton();
            this.TB_SearchRule = new System.Windows.Forms.TextBox();
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Pnl_Events.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.searchIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // Pnl_Events
            // 
            this.Pnl_Events.Controls.Add(this.btnDelete);
            this.Pnl_Events.Controls.Add(this.btnEdit);
            this.Pnl_Events.Controls.Add(this.btnAdd);
            this.Pnl_Events.Controls.Add(this.LBL_Toggle);
            this.Pnl_Events.Controls.Add(this.LW_RuleList);
            this.Pnl_Events.Controls.Add(this.searchIcon);
            this.Pnl_Events.Controls.Add(this.Btn_Toggle);
            this.Pnl_Events.Controls.Add(this.TB_SearchRule);
            this.Pnl_Events.Controls.Add(this.Lbl_Title);
            this.Pnl_Events.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_Events.Location = new System.Drawing.Point(0, 0);
            this.Pnl_Events.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_Events.Name = "Pnl_Events";
            this.Pnl_Events.Padding = new System.Windows.Forms.Padding(48, 49, 48, 49);
            this.Pnl_Events.Size = new System.Drawing.Size(1680, 731);
            this.Pnl_Events.TabIndex = 82;

            // 
            // btnDelete
            //
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.btnDelete.FlatAppearance.BorderSize = 2;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Red;
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDelete.Location = new System.Drawing.Point(1497, 185);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(135, 45);
            this.btnDelete.TabIndex = 80;
            this.btnDelete.Text = "Remove";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.EnabledChanged += btnSecondaryRed_EnabledChanged;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Paint += btnRemove_Paint;
            // 
            // btnEdit
            //
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Enabled = false;
            this.btnEdit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (118)))), ((int) (((byte) (168)))));
            this.btnEdit.FlatAppearance.BorderSize = 2;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnEdit.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (118)))), ((int) (((byte) (168)))));
            this.btnEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnEdit.Location = new System.Drawing.Point(1376, 185);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(112, 45);
            this.btnEdit.TabIndex = 79;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.EnabledChanged += btnSecondary_EnabledChanged;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.Paint += btnEdit_Paint;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (118)))), ((int) (((byte) (168)))));
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAdd.Location = new System.Drawing.Point(1254, 185);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(112, 45);
            this.btnAdd.TabIndex = 74;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // LBL_Toggle
            //
            this.LBL_Toggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LBL_Toggle.AutoSize = true;
            this.LBL_Toggle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.LBL_Toggle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LBL_Toggle.Location = new System.Drawing.Point(1150, 195);
            this.LBL_Toggle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LBL_Toggle.Name = "LBL_Toggle";
            this.LBL_Toggle.Size = new System.Drawing.Size(50, 14);
            this.LBL_Toggle.TabIndex = 78;
            this.LBL_Toggle.Text = "Enabled";
            this.LBL_Toggle.Visible = false;
            // 
            // LW_RuleList
            //
            this.LW_RuleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LW_RuleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colSelviRioEvents,
            this.colModifiedOn,
            this.colStatus});
            this.LW_RuleList.Font = new System.Drawing.Font("Tahoma", 12F);
            this.LW_RuleList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.LW_RuleList.FullRowSelect = true;
            this.LW_RuleList.GridLines = true;
            this.LW_RuleList.HideSelection = false;
            this.LW_RuleList.Location = new System.Drawing.Point(48, 238);
            this.LW_RuleList.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.LW_RuleList.MultiSelect = false;
            this.LW_RuleList.Name = "LW_RuleList";
            this.LW_RuleList.Size = new System.Drawing.Size(1582, 441);
            this.LW_RuleList.TabIndex = 77;
            this.LW_RuleList.UseCompatibleStateImageBehavior = false;
            this.LW_RuleList.View = System.Windows.Forms.View.Details;
            this.LW_RuleList.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(LW_RuleList_DrawColumnHeader);
            this.LW_RuleList.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(LW_RuleList_DrawItem);
            this.LW_RuleList.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(LW_RuleList_DrawSubItem);
            this.LW_RuleList.SelectedIndexChanged += new System.EventHandler(this.LW_RuleList_SelectedIndexChanged);
            // 
            // colName
            // 
            this.colName.Text = "NAME";
            this.colName.Width = 400;
            // 
            // colSelviRioEvents
            // 
            this.colSelviRioEvents.Text = "SELVIRIO EVENTS";
            this.colSelviRioEvents.Width = 350;
            // 
            // colModifiedOn
            // 
            this.colModifiedOn.Text = "MODIFIED ON";
            this.colModifiedOn.Width = 100;
            // 
            // colStatus
            // 
            this.colStatus.Text = "STATUS";
            this.colStatus.Width = 100;
            // 
            // searchIcon
            // 
            this.searchIcon.Image = global::SelviRio.Plugins.Properties.Resources.Search;
            this.searchIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.searchIcon.Location = new System.Drawing.Point(48, 185);
            this.searchIcon.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
            this.searchIcon.Name = "searchIcon";
            this.searchIcon.Size = new System.Drawing.Size(44, 45);
            this.searchIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.searchIcon.TabIndex = 73;
            this.searchIcon.TabStop = false;
            // 
            // Btn_Toggle
            //
            this.Btn_Toggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Toggle.Location = new System.Drawing.Point(1070, 189);
            this.Btn_Toggle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Btn_Toggle.MinimumSize = new System.Drawing.Size(68, 34);
            this.Btn_Toggle.Name = "Btn_Toggle";
            this.Btn_Toggle.OffBackColor = System.Drawing.Color.Gray;
            this.Btn_Toggle.OffToggleColor = System.Drawing.Color.Gainsboro;
            this.Btn_Toggle.OnBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (118)))), ((int) (((byte) (168)))));
            this.Btn_Toggle.OnToggleColor = System.Drawing.Color.WhiteSmoke;
            this.Btn_Toggle.Size = new System.Drawing.Size(72, 37);
            this.Btn_Toggle.TabIndex = 81;
            this.Btn_Toggle.CheckedChanged += new System.EventHandler(this.Btn_Toggle_CheckedChanged);
            // 
            // TB_SearchRule
            //
            this.TB_SearchRule.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.TB_SearchRule.Location = new System.Drawing.Point(100, 185);
            this.TB_SearchRule.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.TB_SearchRule.Name = "TB_SearchRule";
            this.TB_SearchRule.Size = new System.Drawing.Size(748, 36);
            this.TB_SearchRule.TabIndex = 64;
            this.TB_SearchRule.TextChanged += new System.EventHandler(this.TB_SearchRule_TextChanged);
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.AutoSize = true;
            this.Lbl_Title.Font = new System.Drawing.Font("Tahoma", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Title.ForeColor = System.Drawing.Color.Black;
            this.Lbl_Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Lbl_Title.Location = new System.Drawing.Point(48, 49);
            this.Lbl_Title.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_Title.Name = "Lbl_Title";
            this.Lbl_Title.Size = new System.Drawing.Size(358, 51);
            this.Lbl_Title.TabIndex = 62;
            this.Lbl_Title.Text = "Event mappings";
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.MinimumWidth = 8;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 65;
            // 
            // UCRules
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Pnl_Events);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCRules";
            this.Size = new System.Drawing.Size(1680, 731);
            this.Pnl_Events.ResumeLayout(false);
            this.Pnl_Events.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.searchIcon)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LBL_Toggle;
        private System.Windows.Forms.ListView LW_RuleList;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colSelviRioEvents;
        private System.Windows.Forms.ColumnHeader colModifiedOn;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
    }
}
