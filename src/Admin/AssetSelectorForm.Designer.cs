namespace SelviRio.Plugins.Admin
{
    partial class AssetSelectorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetSelectorForm));
            this.treeView_Disp = new System.Windows.Forms.TreeView();
            this.button_To = new System.Windows.Forms.Button();
            this.button_Back = new System.Windows.Forms.Button();
            this.treeView_Sel = new System.Windows.Forms.TreeView();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TB_SearchBar = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView_Disp
            // 
            this.treeView_Disp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Disp.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Disp.Location = new System.Drawing.Point(0, 0);
            this.treeView_Disp.Margin = new System.Windows.Forms.Padding(0);
            this.treeView_Disp.Name = "treeView_Disp";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Disp, 2);
            this.treeView_Disp.Size = new System.Drawing.Size(350, 418);
            this.treeView_Disp.TabIndex = 0;
            this.treeView_Disp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeView_Disp_MouseClick);
            this.treeView_Disp.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeView_Disp_MouseDoubleClick);
            // 
            // button_To
            // 
            this.button_To.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button_To.BackColor = System.Drawing.Color.White;
            this.button_To.Enabled = false;
            this.button_To.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.button_To.FlatAppearance.BorderSize = 2;
            this.button_To.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_To.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_To.Image = global::SelviRio.Plugins.Properties.Resources.MoveRightIcon16x16;
            this.button_To.Location = new System.Drawing.Point(353, 177);
            this.button_To.Name = "button_To";
            this.button_To.Size = new System.Drawing.Size(75, 29);
            this.button_To.TabIndex = 5;
            this.button_To.UseVisualStyleBackColor = false;
            this.button_To.Click += new System.EventHandler(this.Button_To_Click);
            // 
            // button_Back
            // 
            this.button_Back.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Back.BackColor = System.Drawing.Color.White;
            this.button_Back.Enabled = false;
            this.button_Back.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.button_Back.FlatAppearance.BorderSize = 2;
            this.button_Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Back.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Back.Image = global::SelviRio.Plugins.Properties.Resources.MoveLeftIcon16x16;
            this.button_Back.Location = new System.Drawing.Point(353, 212);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new System.Drawing.Size(75, 29);
            this.button_Back.TabIndex = 5;
            this.button_Back.UseVisualStyleBackColor = false;
            this.button_Back.Click += new System.EventHandler(this.Button_Back_Click);
            // 
            // treeView_Sel
            // 
            this.treeView_Sel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Sel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView_Sel.Location = new System.Drawing.Point(431, 0);
            this.treeView_Sel.Margin = new System.Windows.Forms.Padding(0);
            this.treeView_Sel.Name = "treeView_Sel";
            this.tableLayoutPanel1.SetRowSpan(this.treeView_Sel, 2);
            this.treeView_Sel.ShowPlusMinus = false;
            this.treeView_Sel.Size = new System.Drawing.Size(350, 418);
            this.treeView_Sel.TabIndex = 4;
            this.treeView_Sel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeView_Sel_MouseClick);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.White;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.FlatAppearance.BorderSize = 2;
            this.button_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Cancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.button_Cancel.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.button_Cancel.Location = new System.Drawing.Point(649, 552);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(3, 36, 3, 0);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 29);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_Ok
            // 
            this.button_Ok.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.button_Ok.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.button_Ok.FlatAppearance.BorderSize = 0;
            this.button_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Ok.Font = new System.Drawing.Font("Tahoma", 12F);
            this.button_Ok.ForeColor = System.Drawing.Color.White;
            this.button_Ok.Location = new System.Drawing.Point(730, 552);
            this.button_Ok.Margin = new System.Windows.Forms.Padding(3, 36, 0, 0);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 29);
            this.button_Ok.TabIndex = 16;
            this.button_Ok.Text = "&Ok";
            this.button_Ok.UseVisualStyleBackColor = false;
            this.button_Ok.Click += new System.EventHandler(this.Button_Ok_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.treeView_Sel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_Back, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.button_To, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeView_Disp, 0, 0);
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(24, 98);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(781, 418);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // TB_SearchBar
            // 
            this.TB_SearchBar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_SearchBar.Location = new System.Drawing.Point(59, 63);
            this.TB_SearchBar.Name = "TB_SearchBar";
            this.TB_SearchBar.Size = new System.Drawing.Size(315, 27);
            this.TB_SearchBar.TabIndex = 22;
            this.TB_SearchBar.Click += new System.EventHandler(this.TB_SearchBar_Click);
            this.TB_SearchBar.TextChanged += new System.EventHandler(this.TB_SearchBar_TextChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.Location = new System.Drawing.Point(24, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(217, 29);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.Text = "SelviRio assets";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SelviRio.Plugins.Properties.Resources.Search;
            this.pictureBox1.Location = new System.Drawing.Point(24, 63);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 29);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // AssetSelectorForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(829, 605);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.TB_SearchBar);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(845, 644);
            this.Name = "AssetSelectorForm";
            this.Padding = new System.Windows.Forms.Padding(24);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select one or more assets";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeView_Disp;
        private System.Windows.Forms.Button button_To;
        private System.Windows.Forms.Button button_Back;
        private System.Windows.Forms.TreeView treeView_Sel;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox TB_SearchBar;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
