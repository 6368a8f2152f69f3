namespace SelviRio.Plugins.Admin
{
    partial class ZoneMappingForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoneMappingForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtSelvirioZone = new System.Windows.Forms.TextBox();
            this.txtMilestoneCameraSearch = new System.Windows.Forms.TextBox();
            this.btnSelectSelvirioZone = new System.Windows.Forms.Button();
            this.lblSelviRioZone = new System.Windows.Forms.Label();
            this.lblMilestoneMap = new System.Windows.Forms.Label();
            this.lblMilestoneCameras = new System.Windows.Forms.Label();
            this.groupBoxCameraPreview = new System.Windows.Forms.GroupBox();
            this.pictureBoxCameraPreview = new System.Windows.Forms.PictureBox();
            this.lblZoneMappingTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMoveRight = new System.Windows.Forms.Button();
            this.btnMoveLeft = new System.Windows.Forms.Button();
            this.groupBoxSelected = new System.Windows.Forms.GroupBox();
            this.listViewCameras = new System.Windows.Forms.ListView();
            this.columnHeaderCameraName = new System.Windows.Forms.ColumnHeader();
            this.groupBoxAvailable = new System.Windows.Forms.GroupBox();
            this.treeViewCameras = new System.Windows.Forms.TreeView();
            this.cmbMilestoneMaps = new System.Windows.Forms.ComboBox();
            this.toolTipZoneMapping = new System.Windows.Forms.ToolTip(this.components);
            this.lblAddZoneMappingDescription = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.zoneMappingFormBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBoxCameraPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCameraPreview)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxSelected.SuspendLayout();
            this.groupBoxAvailable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneMappingFormBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnCancel.Location = new System.Drawing.Point(1235, 539);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 36, 3, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(1316, 539);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 36, 0, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 29);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.EnabledChanged += new System.EventHandler(this.btnSave_EnabledChanged);
            this.btnSave.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSave_Paint);
            // 
            // txtSelvirioZone
            // 
            this.txtSelvirioZone.BackColor = System.Drawing.Color.White;
            this.txtSelvirioZone.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelvirioZone.Location = new System.Drawing.Point(24, 120);
            this.txtSelvirioZone.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtSelvirioZone.Name = "txtSelvirioZone";
            this.txtSelvirioZone.ReadOnly = true;
            this.txtSelvirioZone.Size = new System.Drawing.Size(214, 27);
            this.txtSelvirioZone.TabIndex = 0;
            this.txtSelvirioZone.Click += new System.EventHandler(this.txtSelvirioZone_Click);
            // 
            // txtMilestoneCameraSearch
            // 
            this.txtMilestoneCameraSearch.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMilestoneCameraSearch.Location = new System.Drawing.Point(376, 120);
            this.txtMilestoneCameraSearch.Name = "txtMilestoneCameraSearch";
            this.txtMilestoneCameraSearch.Size = new System.Drawing.Size(449, 27);
            this.txtMilestoneCameraSearch.TabIndex = 3;
            this.txtMilestoneCameraSearch.Click += new System.EventHandler(this.txtMilestoneCameraSearch_Click);
            this.txtMilestoneCameraSearch.TextChanged += new System.EventHandler(this.txtMilestoneCameraSearch_TextChanged);
            // 
            // btnSelectSelvirioZone
            // 
            this.btnSelectSelvirioZone.BackColor = System.Drawing.Color.White;
            this.btnSelectSelvirioZone.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnSelectSelvirioZone.FlatAppearance.BorderSize = 2;
            this.btnSelectSelvirioZone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectSelvirioZone.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSelectSelvirioZone.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnSelectSelvirioZone.Location = new System.Drawing.Point(244, 120);
            this.btnSelectSelvirioZone.Name = "btnSelectSelvirioZone";
            this.btnSelectSelvirioZone.Size = new System.Drawing.Size(75, 29);
            this.btnSelectSelvirioZone.TabIndex = 1;
            this.btnSelectSelvirioZone.Text = "&Select";
            this.btnSelectSelvirioZone.UseVisualStyleBackColor = false;
            this.btnSelectSelvirioZone.Click += new System.EventHandler(this.btnSelectSelvirioZone_Click);
            // 
            // lblSelviRioZone
            // 
            this.lblSelviRioZone.AutoSize = true;
            this.lblSelviRioZone.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelviRioZone.Location = new System.Drawing.Point(24, 100);
            this.lblSelviRioZone.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lblSelviRioZone.Name = "lblSelviRioZone";
            this.lblSelviRioZone.Size = new System.Drawing.Size(120, 19);
            this.lblSelviRioZone.TabIndex = 7;
            this.lblSelviRioZone.Text = "SelviRio zone";
            // 
            // lblMilestoneMap
            // 
            this.lblMilestoneMap.AutoSize = true;
            this.lblMilestoneMap.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMilestoneMap.Location = new System.Drawing.Point(24, 155);
            this.lblMilestoneMap.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lblMilestoneMap.Name = "lblMilestoneMap";
            this.lblMilestoneMap.Size = new System.Drawing.Size(232, 19);
            this.lblMilestoneMap.TabIndex = 8;
            this.lblMilestoneMap.Text = "Map from XProtect Smart Client";
            // 
            // lblMilestoneCameras
            // 
            this.lblMilestoneCameras.AutoSize = true;
            this.lblMilestoneCameras.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMilestoneCameras.Location = new System.Drawing.Point(373, 100);
            this.lblMilestoneCameras.Name = "lblMilestoneCameras";
            this.lblMilestoneCameras.Size = new System.Drawing.Size(144, 19);
            this.lblMilestoneCameras.TabIndex = 9;
            this.lblMilestoneCameras.Text = "Search for cameras";
            // 
            // groupBoxCameraPreview
            // 
            this.groupBoxCameraPreview.Controls.Add(this.pictureBoxCameraPreview);
            this.groupBoxCameraPreview.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxCameraPreview.Location = new System.Drawing.Point(24, 211);
            this.groupBoxCameraPreview.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.groupBoxCameraPreview.Name = "groupBoxCameraPreview";
            this.groupBoxCameraPreview.Size = new System.Drawing.Size(295, 295);
            this.groupBoxCameraPreview.TabIndex = 11;
            this.groupBoxCameraPreview.TabStop = false;
            this.groupBoxCameraPreview.Text = "Camera Preview";
            // 
            // pictureBoxCameraPreview
            // 
            this.pictureBoxCameraPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxCameraPreview.Image = global::SelviRio.Plugins.Properties.Resources.VideoCameraIcon16x16;
            this.pictureBoxCameraPreview.InitialImage = global::SelviRio.Plugins.Properties.Resources.VideoCameraIcon16x16;
            this.pictureBoxCameraPreview.Location = new System.Drawing.Point(3, 23);
            this.pictureBoxCameraPreview.Name = "pictureBoxCameraPreview";
            this.pictureBoxCameraPreview.Size = new System.Drawing.Size(289, 269);
            this.pictureBoxCameraPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCameraPreview.TabIndex = 1;
            this.pictureBoxCameraPreview.TabStop = false;
            // 
            // lblZoneMappingTitle
            // 
            this.lblZoneMappingTitle.AutoSize = true;
            this.lblZoneMappingTitle.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblZoneMappingTitle.Location = new System.Drawing.Point(24, 24);
            this.lblZoneMappingTitle.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.lblZoneMappingTitle.Name = "lblZoneMappingTitle";
            this.lblZoneMappingTitle.Size = new System.Drawing.Size(255, 29);
            this.lblZoneMappingTitle.TabIndex = 12;
            this.lblZoneMappingTitle.Text = "Add a zone mapping";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AllowDrop = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnMoveRight, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnMoveLeft, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxSelected, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxAvailable, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(341, 155);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1050, 348);
            this.tableLayoutPanel1.TabIndex = 13;
            this.tableLayoutPanel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tableLayoutPanel1_DragEnter);
            this.tableLayoutPanel1.DragOver += new System.Windows.Forms.DragEventHandler(this.tableLayoutPanel1_DragOver);
            // 
            // btnMoveRight
            // 
            this.btnMoveRight.BackColor = System.Drawing.Color.White;
            this.btnMoveRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnMoveRight.Enabled = false;
            this.btnMoveRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnMoveRight.FlatAppearance.BorderSize = 2;
            this.btnMoveRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnMoveRight.Image = global::SelviRio.Plugins.Properties.Resources.MoveRightIcon16x16;
            this.btnMoveRight.Location = new System.Drawing.Point(487, 142);
            this.btnMoveRight.Name = "btnMoveRight";
            this.btnMoveRight.Size = new System.Drawing.Size(75, 29);
            this.btnMoveRight.TabIndex = 5;
            this.toolTipZoneMapping.SetToolTip(this.btnMoveRight, "Add the selected cameras to the mapping");
            this.btnMoveRight.UseVisualStyleBackColor = false;
            this.btnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
            // 
            // btnMoveLeft
            // 
            this.btnMoveLeft.BackColor = System.Drawing.Color.White;
            this.btnMoveLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMoveLeft.Enabled = false;
            this.btnMoveLeft.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnMoveLeft.FlatAppearance.BorderSize = 2;
            this.btnMoveLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoveLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(168)))));
            this.btnMoveLeft.Image = global::SelviRio.Plugins.Properties.Resources.MoveLeftIcon16x16;
            this.btnMoveLeft.Location = new System.Drawing.Point(487, 177);
            this.btnMoveLeft.Name = "btnMoveLeft";
            this.btnMoveLeft.Size = new System.Drawing.Size(75, 29);
            this.btnMoveLeft.TabIndex = 7;
            this.toolTipZoneMapping.SetToolTip(this.btnMoveLeft, "Remove the selected cameras from the mapping");
            this.btnMoveLeft.UseVisualStyleBackColor = false;
            this.btnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
            // 
            // groupBoxSelected
            // 
            this.groupBoxSelected.Controls.Add(this.listViewCameras);
            this.groupBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelected.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSelected.Location = new System.Drawing.Point(568, 3);
            this.groupBoxSelected.Name = "groupBoxSelected";
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxSelected, 2);
            this.groupBoxSelected.Size = new System.Drawing.Size(479, 342);
            this.groupBoxSelected.TabIndex = 4;
            this.groupBoxSelected.TabStop = false;
            this.groupBoxSelected.Text = "Selected";
            // 
            // listViewCameras
            // 
            this.listViewCameras.AllowDrop = true;
            this.listViewCameras.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewCameras.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCameraName});
            this.listViewCameras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCameras.FullRowSelect = true;
            this.listViewCameras.GridLines = true;
            this.listViewCameras.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewCameras.HideSelection = false;
            this.listViewCameras.Location = new System.Drawing.Point(3, 23);
            this.listViewCameras.Name = "listViewCameras";
            this.listViewCameras.Size = new System.Drawing.Size(473, 316);
            this.listViewCameras.TabIndex = 6;
            this.listViewCameras.UseCompatibleStateImageBehavior = false;
            this.listViewCameras.View = System.Windows.Forms.View.Details;
            this.listViewCameras.SelectedIndexChanged += new System.EventHandler(this.listViewCameras_SelectedIndexChanged);
            this.listViewCameras.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewCameras_DragDrop);
            this.listViewCameras.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewCameras_DragEnter);
            this.listViewCameras.DragOver += new System.Windows.Forms.DragEventHandler(this.listViewCameras_DragOver);
            this.listViewCameras.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewCameras_MouseClick);
            this.listViewCameras.Resize += new System.EventHandler(this.listViewCameras_Resize);
            // 
            // columnHeaderCameraName
            // 
            this.columnHeaderCameraName.Text = "Camera Name";
            this.columnHeaderCameraName.Width = 470;
            // 
            // groupBoxAvailable
            // 
            this.groupBoxAvailable.Controls.Add(this.treeViewCameras);
            this.groupBoxAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAvailable.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAvailable.Location = new System.Drawing.Point(3, 3);
            this.groupBoxAvailable.Name = "groupBoxAvailable";
            this.tableLayoutPanel1.SetRowSpan(this.groupBoxAvailable, 2);
            this.groupBoxAvailable.Size = new System.Drawing.Size(478, 342);
            this.groupBoxAvailable.TabIndex = 5;
            this.groupBoxAvailable.TabStop = false;
            this.groupBoxAvailable.Text = "Available";
            // 
            // treeViewCameras
            // 
            this.treeViewCameras.AllowDrop = true;
            this.treeViewCameras.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewCameras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewCameras.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewCameras.Location = new System.Drawing.Point(3, 23);
            this.treeViewCameras.Name = "treeViewCameras";
            this.treeViewCameras.Size = new System.Drawing.Size(472, 316);
            this.treeViewCameras.TabIndex = 4;
            this.treeViewCameras.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewCameras_ItemDrag);
            this.treeViewCameras.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCameras_AfterSelect);
            this.treeViewCameras.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewCameras_NodeMouseClick);
            this.treeViewCameras.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewCameras_DragEnter);
            this.treeViewCameras.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewCameras_MouseDoubleClick);
            // 
            // cmbMilestoneMaps
            // 
            this.cmbMilestoneMaps.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbMilestoneMaps.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbMilestoneMaps.DisplayMember = "DisplayName";
            this.cmbMilestoneMaps.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbMilestoneMaps.FormattingEnabled = true;
            this.cmbMilestoneMaps.Location = new System.Drawing.Point(24, 175);
            this.cmbMilestoneMaps.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cmbMilestoneMaps.MaxDropDownItems = 32;
            this.cmbMilestoneMaps.Name = "cmbMilestoneMaps";
            this.cmbMilestoneMaps.Size = new System.Drawing.Size(295, 27);
            this.cmbMilestoneMaps.TabIndex = 2;
            this.cmbMilestoneMaps.ValueMember = "Id";
            this.cmbMilestoneMaps.SelectedIndexChanged += new System.EventHandler(this.cmbMilestoneMaps_SelectedIndexChanged);
            this.cmbMilestoneMaps.Click += new System.EventHandler(this.cmbMilestoneMaps_Click);
            // 
            // lblAddZoneMappingDescription
            // 
            this.lblAddZoneMappingDescription.AutoSize = true;
            this.lblAddZoneMappingDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddZoneMappingDescription.Location = new System.Drawing.Point(24, 56);
            this.lblAddZoneMappingDescription.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.lblAddZoneMappingDescription.Name = "lblAddZoneMappingDescription";
            this.lblAddZoneMappingDescription.Size = new System.Drawing.Size(848, 19);
            this.lblAddZoneMappingDescription.TabIndex = 15;
            this.lblAddZoneMappingDescription.Text = "To add a zone mapping, select the SelviRio zone, the relevant cameras and (option" +
    "al) an XProtect Smart Client map.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SelviRio.Plugins.Properties.Resources.Search;
            this.pictureBox1.Location = new System.Drawing.Point(341, 120);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(29, 29);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // zoneMappingFormBindingSource
            // 
            this.zoneMappingFormBindingSource.DataSource = typeof(SelviRio.Plugins.Admin.ZoneMappingForm);
            // 
            // ZoneMappingForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1423, 592);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblAddZoneMappingDescription);
            this.Controls.Add(this.cmbMilestoneMaps);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblZoneMappingTitle);
            this.Controls.Add(this.groupBoxCameraPreview);
            this.Controls.Add(this.lblMilestoneCameras);
            this.Controls.Add(this.lblMilestoneMap);
            this.Controls.Add(this.lblSelviRioZone);
            this.Controls.Add(this.btnSelectSelvirioZone);
            this.Controls.Add(this.txtMilestoneCameraSearch);
            this.Controls.Add(this.txtSelvirioZone);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneMappingForm";
            this.Padding = new System.Windows.Forms.Padding(24);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add a zone mapping";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZoneMappingForm_FormClosing);
            this.Load += new System.EventHandler(this.ZoneMappingForm_Load);
            this.groupBoxCameraPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCameraPreview)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxSelected.ResumeLayout(false);
            this.groupBoxAvailable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoneMappingFormBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtSelvirioZone;
        private System.Windows.Forms.TextBox txtMilestoneCameraSearch;
        private System.Windows.Forms.Button btnSelectSelvirioZone;
        private System.Windows.Forms.Label lblSelviRioZone;
        private System.Windows.Forms.Label lblMilestoneMap;
        private System.Windows.Forms.Label lblMilestoneCameras;
        private System.Windows.Forms.GroupBox groupBoxCameraPreview;
        private System.Windows.Forms.Label lblZoneMappingTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnMoveRight;
        private System.Windows.Forms.Button btnMoveLeft;
        private System.Windows.Forms.GroupBox groupBoxSelected;
        private System.Windows.Forms.GroupBox groupBoxAvailable;
        private System.Windows.Forms.TreeView treeViewCameras;
        private System.Windows.Forms.ListView listViewCameras;
        private System.Windows.Forms.PictureBox pictureBoxCameraPreview;
        private System.Windows.Forms.ColumnHeader columnHeaderCameraName;
        private System.Windows.Forms.ComboBox cmbMilestoneMaps;
        private System.Windows.Forms.ToolTip toolTipZoneMapping;
        private System.Windows.Forms.Label lblAddZoneMappingDescription;
        private System.Windows.Forms.BindingSource zoneMappingFormBindingSource;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
