namespace SelviRio.Plugins.Admin
{
    partial class UCRuleEdit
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Pnl_RuleEdit = new System.Windows.Forms.Panel();
            this.lblValidationMessage = new System.Windows.Forms.Label();
            this.Lbl_Required = new System.Windows.Forms.Label();
            this.CB_RuleEnabled = new System.Windows.Forms.CheckBox();
            this.Btn_AddRule = new System.Windows.Forms.Button();
            this.Btn_CancelRule = new System.Windows.Forms.Button();
            this.Btn_SelectPath = new System.Windows.Forms.Button();
            this.Lbl_Location = new System.Windows.Forms.Label();
            this.TB_LocationPath = new System.Windows.Forms.TextBox();
            this.Btn_SelectEventTypes = new System.Windows.Forms.Button();
            this.Lbl_EventType = new System.Windows.Forms.Label();
            this.TB_EventTypes = new System.Windows.Forms.TextBox();
            this.Btn_SelectAssets = new System.Windows.Forms.Button();
            this.Lbl_Asset = new System.Windows.Forms.Label();
            this.TB_Assets = new System.Windows.Forms.TextBox();
            this.Btn_SelectAssetCategory = new System.Windows.Forms.Button();
            this.Lbl_Category = new System.Windows.Forms.Label();
            this.TB_AssetCategory = new System.Windows.Forms.TextBox();
            this.Btn_SelectZones = new System.Windows.Forms.Button();
            this.Lbl_Zone = new System.Windows.Forms.Label();
            this.TB_Zones = new System.Windows.Forms.TextBox();
            this.Lbl_Optional = new System.Windows.Forms.Label();
            this.Btn_SelectMilestoneEvents = new System.Windows.Forms.Button();
            this.Lbl_XPrEvents = new System.Windows.Forms.Label();
            this.TB_MilestoneEvents = new System.Windows.Forms.TextBox();
            this.Btn_SelectAeroEvent = new System.Windows.Forms.Button();
            this.Lbl_AeroEvents = new System.Windows.Forms.Label();
            this.TB_SelviRioEventNames = new System.Windows.Forms.TextBox();
            this.Lbl_Name = new System.Windows.Forms.Label();
            this.TB_RuleName = new System.Windows.Forms.TextBox();
            this.Lbl_Title = new System.Windows.Forms.Label();
            this.Pnl_RuleEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pnl_RuleEdit
            // 
            this.Pnl_RuleEdit.BackColor = System.Drawing.SystemColors.Control;
            this.Pnl_RuleEdit.Controls.Add(this.lblValidationMessage);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Required);
            this.Pnl_RuleEdit.Controls.Add(this.CB_RuleEnabled);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_AddRule);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_CancelRule);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectPath);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Location);
            this.Pnl_RuleEdit.Controls.Add(this.TB_LocationPath);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectEventTypes);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_EventType);
            this.Pnl_RuleEdit.Controls.Add(this.TB_EventTypes);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectAssets);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Asset);
            this.Pnl_RuleEdit.Controls.Add(this.TB_Assets);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectAssetCategory);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Category);
            this.Pnl_RuleEdit.Controls.Add(this.TB_AssetCategory);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectZones);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Zone);
            this.Pnl_RuleEdit.Controls.Add(this.TB_Zones);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Optional);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectMilestoneEvents);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_XPrEvents);
            this.Pnl_RuleEdit.Controls.Add(this.TB_MilestoneEvents);
            this.Pnl_RuleEdit.Controls.Add(this.Btn_SelectAeroEvent);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_AeroEvents);
            this.Pnl_RuleEdit.Controls.Add(this.TB_SelviRioEventNames);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Name);
            this.Pnl_RuleEdit.Controls.Add(this.TB_RuleName);
            this.Pnl_RuleEdit.Controls.Add(this.Lbl_Title);
            this.Pnl_RuleEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_RuleEdit.Location = new System.Drawing.Point(0, 0);
            this.Pnl_RuleEdit.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_RuleEdit.Name = "Pnl_RuleEdit";
            this.Pnl_RuleEdit.Padding = new System.Windows.Forms.Padding(24);
            this.Pnl_RuleEdit.Size = new System.Drawing.Size(1143, 457);
            this.Pnl_RuleEdit.TabIndex = 83;
            // 
            // lblValidationMessage
            // 
            this.lblValidationMessage.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblValidationMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblValidationMessage.Location = new System.Drawing.Point(592, 404);
            this.lblValidationMessage.Name = "lblValidationMessage";
            this.lblValidationMessage.Size = new System.Drawing.Size(344, 29);
            this.lblValidationMessage.TabIndex = 111;
            this.lblValidationMessage.Text = "*Name, SelviRio events and/or event type, and XProtect events are required fields.";
            this.lblValidationMessage.Visible = false;
            // 
            // Lbl_Required
            // 
            this.Lbl_Required.AutoSize = true;
            this.Lbl_Required.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Required.Location = new System.Drawing.Point(24, 65);
            this.Lbl_Required.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_Required.Name = "Lbl_Required";
            this.Lbl_Required.Size = new System.Drawing.Size(83, 19);
            this.Lbl_Required.TabIndex = 110;
            this.Lbl_Required.Text = "Required";
            // 
            // CB_RuleEnabled
            // 
            this.CB_RuleEnabled.AutoSize = true;
            this.CB_RuleEnabled.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_RuleEnabled.Location = new System.Drawing.Point(29, 408);
            this.CB_RuleEnabled.Name = "CB_RuleEnabled";
            this.CB_RuleEnabled.Size = new System.Drawing.Size(84, 23);
            this.CB_RuleEnabled.TabIndex = 109;
            this.CB_RuleEnabled.Text = "Enabled";
            this.CB_RuleEnabled.UseVisualStyleBackColor = true;
            // 
            // Btn_AddRule
            // 
            this.Btn_AddRule.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_AddRule.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_AddRule.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_AddRule.FlatAppearance.BorderSize = 2;
            this.Btn_AddRule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_AddRule.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_AddRule.ForeColor = System.Drawing.Color.White;
            this.Btn_AddRule.Location = new System.Drawing.Point(1044, 404);
            this.Btn_AddRule.Margin = new System.Windows.Forms.Padding(3, 36, 0, 0);
            this.Btn_AddRule.Name = "Btn_AddRule";
            this.Btn_AddRule.Size = new System.Drawing.Size(75, 29);
            this.Btn_AddRule.TabIndex = 107;
            this.Btn_AddRule.Text = "&Save";
            this.Btn_AddRule.UseVisualStyleBackColor = false;
            // 
            // Btn_CancelRule
            // 
            this.Btn_CancelRule.BackColor = System.Drawing.Color.White;
            this.Btn_CancelRule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_CancelRule.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_CancelRule.FlatAppearance.BorderSize = 2;
            this.Btn_CancelRule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_CancelRule.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_CancelRule.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_CancelRule.Location = new System.Drawing.Point(963, 404);
            this.Btn_CancelRule.Margin = new System.Windows.Forms.Padding(3, 36, 3, 0);
            this.Btn_CancelRule.Name = "Btn_CancelRule";
            this.Btn_CancelRule.Size = new System.Drawing.Size(75, 29);
            this.Btn_CancelRule.TabIndex = 106;
            this.Btn_CancelRule.Text = "&Cancel";
            this.Btn_CancelRule.UseVisualStyleBackColor = false;
            // 
            // Btn_SelectPath
            // 
            this.Btn_SelectPath.BackColor = System.Drawing.Color.White;
            this.Btn_SelectPath.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectPath.FlatAppearance.BorderSize = 2;
            this.Btn_SelectPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectPath.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectPath.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectPath.Location = new System.Drawing.Point(1044, 229);
            this.Btn_SelectPath.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Btn_SelectPath.Name = "Btn_SelectPath";
            this.Btn_SelectPath.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectPath.TabIndex = 105;
            this.Btn_SelectPath.Text = "Select";
            this.Btn_SelectPath.UseVisualStyleBackColor = false;
            this.Btn_SelectPath.Click += new System.EventHandler(this.Btn_SelectPath_Click);
            // 
            // Lbl_Location
            // 
            this.Lbl_Location.AutoSize = true;
            this.Lbl_Location.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Location.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Location.Location = new System.Drawing.Point(584, 207);
            this.Lbl_Location.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Location.Name = "Lbl_Location";
            this.Lbl_Location.Size = new System.Drawing.Size(182, 19);
            this.Lbl_Location.TabIndex = 104;
            this.Lbl_Location.Text = "SelviRio asset location";
            // 
            // TB_LocationPath
            // 
            this.TB_LocationPath.BackColor = System.Drawing.Color.White;
            this.TB_LocationPath.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_LocationPath.Location = new System.Drawing.Point(588, 229);
            this.TB_LocationPath.Name = "TB_LocationPath";
            this.TB_LocationPath.ReadOnly = true;
            this.TB_LocationPath.Size = new System.Drawing.Size(450, 27);
            this.TB_LocationPath.TabIndex = 103;
            // 
            // Btn_SelectEventTypes
            // 
            this.Btn_SelectEventTypes.BackColor = System.Drawing.Color.White;
            this.Btn_SelectEventTypes.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectEventTypes.FlatAppearance.BorderSize = 2;
            this.Btn_SelectEventTypes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectEventTypes.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectEventTypes.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectEventTypes.Location = new System.Drawing.Point(1044, 119);
            this.Btn_SelectEventTypes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Btn_SelectEventTypes.Name = "Btn_SelectEventTypes";
            this.Btn_SelectEventTypes.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectEventTypes.TabIndex = 102;
            this.Btn_SelectEventTypes.Text = "Select";
            this.Btn_SelectEventTypes.UseVisualStyleBackColor = false;
            this.Btn_SelectEventTypes.Click += new System.EventHandler(this.Btn_SelectEventTypes_Click);
            // 
            // Lbl_EventType
            // 
            this.Lbl_EventType.AutoSize = true;
            this.Lbl_EventType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_EventType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_EventType.Location = new System.Drawing.Point(584, 97);
            this.Lbl_EventType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_EventType.Name = "Lbl_EventType";
            this.Lbl_EventType.Size = new System.Drawing.Size(160, 19);
            this.Lbl_EventType.TabIndex = 101;
            this.Lbl_EventType.Text = "SelviRio event type";
            // 
            // TB_EventTypes
            // 
            this.TB_EventTypes.BackColor = System.Drawing.Color.White;
            this.TB_EventTypes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_EventTypes.Location = new System.Drawing.Point(588, 119);
            this.TB_EventTypes.Name = "TB_EventTypes";
            this.TB_EventTypes.ReadOnly = true;
            this.TB_EventTypes.Size = new System.Drawing.Size(450, 27);
            this.TB_EventTypes.TabIndex = 100;
            // 
            // Btn_SelectAssets
            // 
            this.Btn_SelectAssets.BackColor = System.Drawing.Color.White;
            this.Btn_SelectAssets.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAssets.FlatAppearance.BorderSize = 2;
            this.Btn_SelectAssets.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectAssets.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectAssets.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAssets.Location = new System.Drawing.Point(1044, 336);
            this.Btn_SelectAssets.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Btn_SelectAssets.Name = "Btn_SelectAssets";
            this.Btn_SelectAssets.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectAssets.TabIndex = 99;
            this.Btn_SelectAssets.Text = "Select";
            this.Btn_SelectAssets.UseVisualStyleBackColor = false;
            this.Btn_SelectAssets.Click += new System.EventHandler(this.Btn_SelectAssets_Click);
            // 
            // Lbl_Asset
            // 
            this.Lbl_Asset.AutoSize = true;
            this.Lbl_Asset.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Asset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Asset.Location = new System.Drawing.Point(584, 313);
            this.Lbl_Asset.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Asset.Name = "Lbl_Asset";
            this.Lbl_Asset.Size = new System.Drawing.Size(122, 19);
            this.Lbl_Asset.TabIndex = 98;
            this.Lbl_Asset.Text = "SelviRio asset";
            // 
            // TB_Assets
            // 
            this.TB_Assets.BackColor = System.Drawing.Color.White;
            this.TB_Assets.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Assets.Location = new System.Drawing.Point(588, 336);
            this.TB_Assets.Name = "TB_Assets";
            this.TB_Assets.ReadOnly = true;
            this.TB_Assets.Size = new System.Drawing.Size(450, 27);
            this.TB_Assets.TabIndex = 97;
            // 
            // Btn_SelectAssetCategory
            // 
            this.Btn_SelectAssetCategory.BackColor = System.Drawing.Color.White;
            this.Btn_SelectAssetCategory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAssetCategory.FlatAppearance.BorderSize = 2;
            this.Btn_SelectAssetCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectAssetCategory.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectAssetCategory.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAssetCategory.Location = new System.Drawing.Point(1044, 283);
            this.Btn_SelectAssetCategory.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Btn_SelectAssetCategory.Name = "Btn_SelectAssetCategory";
            this.Btn_SelectAssetCategory.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectAssetCategory.TabIndex = 96;
            this.Btn_SelectAssetCategory.Text = "Select";
            this.Btn_SelectAssetCategory.UseVisualStyleBackColor = false;
            this.Btn_SelectAssetCategory.Click += new System.EventHandler(this.Btn_SelectAssetCategory_Click);
            // 
            // Lbl_Category
            // 
            this.Lbl_Category.AutoSize = true;
            this.Lbl_Category.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Category.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Category.Location = new System.Drawing.Point(584, 261);
            this.Lbl_Category.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Category.Name = "Lbl_Category";
            this.Lbl_Category.Size = new System.Drawing.Size(187, 19);
            this.Lbl_Category.TabIndex = 95;
            this.Lbl_Category.Text = "SelviRio asset category";
            // 
            // TB_AssetCategory
            // 
            this.TB_AssetCategory.BackColor = System.Drawing.Color.White;
            this.TB_AssetCategory.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_AssetCategory.Location = new System.Drawing.Point(588, 283);
            this.TB_AssetCategory.Name = "TB_AssetCategory";
            this.TB_AssetCategory.ReadOnly = true;
            this.TB_AssetCategory.Size = new System.Drawing.Size(450, 27);
            this.TB_AssetCategory.TabIndex = 94;
            // 
            // Btn_SelectZones
            // 
            this.Btn_SelectZones.BackColor = System.Drawing.Color.White;
            this.Btn_SelectZones.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectZones.FlatAppearance.BorderSize = 2;
            this.Btn_SelectZones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectZones.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectZones.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectZones.Location = new System.Drawing.Point(1044, 174);
            this.Btn_SelectZones.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.Btn_SelectZones.Name = "Btn_SelectZones";
            this.Btn_SelectZones.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectZones.TabIndex = 93;
            this.Btn_SelectZones.Text = "Select";
            this.Btn_SelectZones.UseVisualStyleBackColor = false;
            this.Btn_SelectZones.Click += new System.EventHandler(this.Btn_SelectZones_Click);
            // 
            // Lbl_Zone
            // 
            this.Lbl_Zone.AutoSize = true;
            this.Lbl_Zone.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Zone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Zone.Location = new System.Drawing.Point(584, 152);
            this.Lbl_Zone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Zone.Name = "Lbl_Zone";
            this.Lbl_Zone.Size = new System.Drawing.Size(120, 19);
            this.Lbl_Zone.TabIndex = 92;
            this.Lbl_Zone.Text = "SelviRio zone";
            // 
            // TB_Zones
            // 
            this.TB_Zones.BackColor = System.Drawing.Color.White;
            this.TB_Zones.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_Zones.Location = new System.Drawing.Point(588, 174);
            this.TB_Zones.Name = "TB_Zones";
            this.TB_Zones.ReadOnly = true;
            this.TB_Zones.Size = new System.Drawing.Size(450, 27);
            this.TB_Zones.TabIndex = 91;
            // 
            // Lbl_Optional
            // 
            this.Lbl_Optional.AutoSize = true;
            this.Lbl_Optional.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Optional.Location = new System.Drawing.Point(588, 65);
            this.Lbl_Optional.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Lbl_Optional.Name = "Lbl_Optional";
            this.Lbl_Optional.Size = new System.Drawing.Size(78, 19);
            this.Lbl_Optional.TabIndex = 90;
            this.Lbl_Optional.Text = "Optional";
            // 
            // Btn_SelectMilestoneEvents
            // 
            this.Btn_SelectMilestoneEvents.BackColor = System.Drawing.Color.White;
            this.Btn_SelectMilestoneEvents.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectMilestoneEvents.FlatAppearance.BorderSize = 2;
            this.Btn_SelectMilestoneEvents.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectMilestoneEvents.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectMilestoneEvents.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectMilestoneEvents.Location = new System.Drawing.Point(480, 229);
            this.Btn_SelectMilestoneEvents.Name = "Btn_SelectMilestoneEvents";
            this.Btn_SelectMilestoneEvents.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectMilestoneEvents.TabIndex = 89;
            this.Btn_SelectMilestoneEvents.Text = "Select";
            this.Btn_SelectMilestoneEvents.UseVisualStyleBackColor = false;
            this.Btn_SelectMilestoneEvents.Click += new System.EventHandler(this.Btn_SelectMilestoneEvents_Click);
            // 
            // Lbl_XPrEvents
            // 
            this.Lbl_XPrEvents.AutoSize = true;
            this.Lbl_XPrEvents.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_XPrEvents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_XPrEvents.Location = new System.Drawing.Point(20, 207);
            this.Lbl_XPrEvents.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_XPrEvents.Name = "Lbl_XPrEvents";
            this.Lbl_XPrEvents.Size = new System.Drawing.Size(117, 19);
            this.Lbl_XPrEvents.TabIndex = 88;
            this.Lbl_XPrEvents.Text = "XProtect events";
            // 
            // TB_MilestoneEvents
            // 
            this.TB_MilestoneEvents.BackColor = System.Drawing.Color.White;
            this.TB_MilestoneEvents.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_MilestoneEvents.Location = new System.Drawing.Point(24, 229);
            this.TB_MilestoneEvents.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.TB_MilestoneEvents.Name = "TB_MilestoneEvents";
            this.TB_MilestoneEvents.ReadOnly = true;
            this.TB_MilestoneEvents.Size = new System.Drawing.Size(450, 27);
            this.TB_MilestoneEvents.TabIndex = 87;
            // 
            // Btn_SelectAeroEvent
            // 
            this.Btn_SelectAeroEvent.BackColor = System.Drawing.Color.White;
            this.Btn_SelectAeroEvent.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAeroEvent.FlatAppearance.BorderSize = 2;
            this.Btn_SelectAeroEvent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_SelectAeroEvent.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_SelectAeroEvent.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_SelectAeroEvent.Location = new System.Drawing.Point(480, 174);
            this.Btn_SelectAeroEvent.Name = "Btn_SelectAeroEvent";
            this.Btn_SelectAeroEvent.Size = new System.Drawing.Size(75, 29);
            this.Btn_SelectAeroEvent.TabIndex = 86;
            this.Btn_SelectAeroEvent.Text = "Select";
            this.Btn_SelectAeroEvent.UseVisualStyleBackColor = false;
            this.Btn_SelectAeroEvent.Click += new System.EventHandler(this.Btn_SelectAeroEvent_Click);
            // 
            // Lbl_AeroEvents
            // 
            this.Lbl_AeroEvents.AutoSize = true;
            this.Lbl_AeroEvents.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_AeroEvents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_AeroEvents.Location = new System.Drawing.Point(20, 152);
            this.Lbl_AeroEvents.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_AeroEvents.Name = "Lbl_AeroEvents";
            this.Lbl_AeroEvents.Size = new System.Drawing.Size(132, 19);
            this.Lbl_AeroEvents.TabIndex = 84;
            this.Lbl_AeroEvents.Text = "SelviRio events";
            // 
            // TB_SelviRioEventNames
            // 
            this.TB_SelviRioEventNames.BackColor = System.Drawing.Color.White;
            this.TB_SelviRioEventNames.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_SelviRioEventNames.Location = new System.Drawing.Point(24, 174);
            this.TB_SelviRioEventNames.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.TB_SelviRioEventNames.Name = "TB_SelviRioEventNames";
            this.TB_SelviRioEventNames.ReadOnly = true;
            this.TB_SelviRioEventNames.Size = new System.Drawing.Size(450, 27);
            this.TB_SelviRioEventNames.TabIndex = 83;
            // 
            // Lbl_Name
            // 
            this.Lbl_Name.AutoSize = true;
            this.Lbl_Name.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Name.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lbl_Name.Location = new System.Drawing.Point(20, 97);
            this.Lbl_Name.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_Name.Name = "Lbl_Name";
            this.Lbl_Name.Size = new System.Drawing.Size(50, 19);
            this.Lbl_Name.TabIndex = 82;
            this.Lbl_Name.Text = "Name";
            // 
            // TB_RuleName
            // 
            this.TB_RuleName.BackColor = System.Drawing.Color.White;
            this.TB_RuleName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_RuleName.Location = new System.Drawing.Point(24, 119);
            this.TB_RuleName.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.TB_RuleName.Name = "TB_RuleName";
            this.TB_RuleName.Size = new System.Drawing.Size(531, 27);
            this.TB_RuleName.TabIndex = 81;
            // 
            // Lbl_Title
            // 
            this.Lbl_Title.AutoSize = true;
            this.Lbl_Title.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Title.Location = new System.Drawing.Point(24, 24);
            this.Lbl_Title.Margin = new System.Windows.Forms.Padding(0);
            this.Lbl_Title.Name = "Lbl_Title";
            this.Lbl_Title.Size = new System.Drawing.Size(280, 29);
            this.Lbl_Title.TabIndex = 61;
            this.Lbl_Title.Text = "Add an event mapping";
            // 
            // UCRuleEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.Pnl_RuleEdit);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCRuleEdit";
            this.Size = new System.Drawing.Size(1143, 457);
            this.Pnl_RuleEdit.ResumeLayout(false);
            this.Pnl_RuleEdit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel Pnl_RuleEdit;
        private System.Windows.Forms.TextBox TB_RuleName;
        private System.Windows.Forms.Label Lbl_Title;
        private System.Windows.Forms.Label Lbl_AeroEvents;
        private System.Windows.Forms.TextBox TB_SelviRioEventNames;
        private System.Windows.Forms.Label Lbl_Name;
        private System.Windows.Forms.Label Lbl_Zone;
        private System.Windows.Forms.TextBox TB_Zones;
        private System.Windows.Forms.Label Lbl_Optional;
        private System.Windows.Forms.Button Btn_SelectMilestoneEvents;
        private System.Windows.Forms.Label Lbl_XPrEvents;
        private System.Windows.Forms.TextBox TB_MilestoneEvents;
        private System.Windows.Forms.Button Btn_SelectAeroEvent;
        private System.Windows.Forms.Button Btn_SelectZones;
        private System.Windows.Forms.Button Btn_SelectPath;
        private System.Windows.Forms.Label Lbl_Location;
        private System.Windows.Forms.TextBox TB_LocationPath;
        private System.Windows.Forms.Button Btn_SelectEventTypes;
        private System.Windows.Forms.Label Lbl_EventType;
        private System.Windows.Forms.TextBox TB_EventTypes;
        private System.Windows.Forms.Button Btn_SelectAssets;
        private System.Windows.Forms.Label Lbl_Asset;
        private System.Windows.Forms.TextBox TB_Assets;
        private System.Windows.Forms.Button Btn_SelectAssetCategory;
        private System.Windows.Forms.Label Lbl_Category;
        private System.Windows.Forms.TextBox TB_AssetCategory;
        private System.Windows.Forms.Button Btn_CancelRule;
        private System.Windows.Forms.Button Btn_AddRule;
        private System.Windows.Forms.CheckBox CB_RuleEnabled;
        private System.Windows.Forms.Label Lbl_Required;
        private System.Windows.Forms.Label lblValidationMessage;
    }
}
