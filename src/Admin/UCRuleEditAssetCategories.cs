/*
 * A WinForms user control edits an asset-category condition for an event-mapping rule: the user
 * either picks categories from a list or enters a name condition made of an operator and a value.
 * The constructor binds the operator, value and name-condition radio button straight to the passed
 * condition object, so edits land on that object in place. The category list is chosen in
 * AssetSelectorForm, which gets the same condition. OnLoad needs a hosting form and a ruleName set
 * beforehand. Save only hands the condition back to the parent editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelviRio.Plugins.Properties;
using SelviRio.Common;

namespace SelviRio.Plugins.Admin
{
    public class UCRuleEditAssetCategories : UserControl
    {
        /// <summary>
        /// Shared with the bindings and the selector dialog, which both write into this object.
        /// </summary>
        internal EventMappingAssetCategoryCondition condition;
        private System.ComponentModel.IContainer components = null;
        private Panel Pnl_RuleEditCategories;
        private Button btnSelect;
        private ComboBox cmbOperator;
        private TextBox txtValue;
        private SelviRioServerUserControl MainUC;
        private RadioButton rdoSelectNameCondition;
        private RadioButton rdoSelectFrom;
        private Label lblSubtitle;
        private Button Btn_Save;
        private Button Btn_Cancel;
        private UCRuleEdit ParentUC;
        private TextBox txtSelect;
        private Label lblTitle;
        private Panel panelOperation;
        private Panel panelSelection;
        /// <summary>
        /// Read only in OnLoad, so it must be assigned before the control is shown.
        /// </summary>
        internal string ruleName;

        public UCRuleEditAssetCategories(EventMappingAssetCategoryCondition condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC)
        {
            this.InitializeComponent();
            SetLanguage();
            SetButtonColors(btnSelect);
            this.condition = condition;
            // The combo is filled before the SelectedItem binding below, so the bound Operator
            // value can be matched to an item.
            cmbOperator.DataSource = Enum.GetValues(typeof(ConditionOperator));

            this.txtValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", condition, "Value"));
            cmbOperator.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", condition, "Operator"));
            // OnPropertyChanged writes IsNameFieldCondition as soon as the check changes.
            // rdoSelectFrom is not bound and simply takes the opposite state as the sibling radio
            // button.
            rdoSelectNameCondition.DataBindings.Add(new System.Windows.Forms.Binding("Checked", condition, "IsNameFieldCondition", true, DataSourceUpdateMode.OnPropertyChanged));
            this.MainUC = mainUC;
            this.ParentUC = parentUC;
        }

        private void SetLanguage()
        {
            this.lblSubtitle.Text = LangUCGlobal.UCCat_lblSubtitle;
            this.rdoSelectFrom.Text = LangUCGlobal.UCEventNames_rdoSelectFrom;
            this.rdoSelectNameCondition.Text = LangUCGlobal.UCEventNames_rdoSelectNameCondition;
            this.btnSelect.Text = LangUCGlobal.Btn_Select;
            this.Btn_Cancel.Text = LangUCGlobal.Btn_Cancel;
            this.Btn_Save.Text = LangUCGlobal.Btn_OK;

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ParentForm must be non-null here. Enter then triggers Btn_Save (DialogResult OK) and
            // Escape triggers Btn_Cancel.
            this.ParentForm.AcceptButton = this.Btn_Save;
            this.ParentForm.CancelButton = this.Btn_Cancel;
            lblTitle.Text = this.ruleName;
            // For categories named A and B this shows "A, B". An empty list shows an empty box.
            txtSelect.Text = String.Join(", ", this.condition.Categories.Select(category => category.Name));
            SetEnabledControls();
        }

        private void Btn_Save_Click(object sender, EventArgs e)
        {
            // Btn_Cancel has no handler. Values already written through the bindings stay on the
            // condition either way.
            this.ParentUC.assetCategoryCondition = this.condition;
        }

 
        private void Btn_Select_Click(object sender, EventArgs e)
        {
            using (AssetSelectorForm selector = new AssetSelectorForm(true, this.MainUC, null, this, null, condition))
            {
                selector.ShowDialog();
            }
            // The box is rebuilt from condition.Categories after the dialog closes, however it was
            // closed.
            txtSelect.Text = String.Join(", ", this.condition.Categories.Select(category => category.Name));
        }

        private void rdoSelectFrom_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabledControls();
        }

        private void rdoSelectNameCondition_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabledControls();
        }

        /// <summary>
        /// Both radio buttons sit in the same panel, so one is checked at a time. Each handler
        /// calls this, which enables only the matching input panel.
        /// </summary>
        private void SetEnabledControls()
        {
            panelOperation.Enabled = this.rdoSelectNameCondition.Checked;
            panelSelection.Enabled = this.rdoSelectFrom.Checked;

        }

        private void btnSelect_EnabledChanged(object sender, EventArgs e)
        {
            SetButtonColors((Button)sender);
        }

        /// <summary>
        /// Disabled buttons get ActiveCaption in place of the blue. The constructor calls this
        /// because EnabledChanged does not fire for the initial state.
        /// </summary>
        private void SetButtonColors(Button button)
        {
            button.ForeColor = System.Drawing.Color.White;
            button.BackColor = button.Enabled ? System.Drawing.Color.FromArgb(255, 0, 118, 168) : System.Drawing.SystemColors.ActiveCaption;
            button.FlatAppearance.BorderColor = button.Enabled ? System.Drawing.Color.FromArgb(255, 0, 118, 168) : System.Drawing.SystemColors.ActiveCaption;
        }

        /// <summary>
        /// Clearing Text stops the default painting from drawing a label. The text is then drawn
        /// centred and word-wrapped in ForeColor, so it stays white even when the button is
        /// disabled.
        /// </summary>
        private void DrawButtonText(Graphics graphics, Rectangle rectangle, Button button, string text)
        {
            button.Text = null;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;
            TextRenderer.DrawText(graphics, text, button.Font, rectangle, button.ForeColor, flags);
        }

        private void btnSelect_Paint(object sender, PaintEventArgs e)
        {
            // The localized text is passed on each paint because DrawButtonText has cleared the
            // button's own Text.
            DrawButtonText(e.Graphics, ((Button)sender).ClientRectangle, (Button)sender, LangUCGlobal.Btn_Select);
        }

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
            this.Pnl_RuleEditCategories = new System.Windows.Forms.Panel();
            this.panelOperation = new System.Windows.Forms.Panel();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.txtSelect = new System.Windows.Forms.TextBox();
            this.rdoSelectNameCondition = new System.Windows.Forms.RadioButton();
            this.rdoSelectFrom = new System.Windows.Forms.RadioButton();
            this.lblSubtitle = new System.Windows.Forms.Label();
            this.Btn_Save = new System.Windows.Forms.Button();
            this.Btn_Cancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.Pnl_RuleEditCategories.SuspendLayout();
            this.panelOperation.SuspendLayout();
            this.panelSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pnl_RuleEditCategories
            // 
            this.Pnl_RuleEditCategories.BackColor = System.Drawing.SystemColors.Control;
            this.Pnl_RuleEditCategories.Controls.Add(this.panelOperation);
            this.Pnl_RuleEditCategories.Controls.Add(this.panelSelection);
            this.Pnl_RuleEditCategories.Controls.Add(this.rdoSelectNameCondition);
            this.Pnl_RuleEditCategories.Controls.Add(this.rdoSelectFrom);
            this.Pnl_RuleEditCategories.Controls.Add(this.lblSubtitle);
            this.Pnl_RuleEditCategories.Controls.Add(this.Btn_Save);
            this.Pnl_RuleEditCategories.Controls.Add(this.Btn_Cancel);
            this.Pnl_RuleEditCategories.Controls.Add(this.lblTitle);
            this.Pnl_RuleEditCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Pnl_RuleEditCategories.Location = new System.Drawing.Point(0, 0);
            this.Pnl_RuleEditCategories.Margin = new System.Windows.Forms.Padding(0);
            this.Pnl_RuleEditCategories.Name = "Pnl_RuleEditCategories";
            this.Pnl_RuleEditCategories.Padding = new System.Windows.Forms.Padding(36, 37, 36, 37);
            this.Pnl_RuleEditCategories.Size = new System.Drawing.Size(900, 495);
            this.Pnl_RuleEditCategories.TabIndex = 86;
            // 
            // panelOperation
            // 
            this.panelOperation.Controls.Add(this.txtValue);
            this.panelOperation.Controls.Add(this.cmbOperator);
            this.panelOperation.Location = new System.Drawing.Point(36, 314);
            this.panelOperation.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panelOperation.Name = "panelOperation";
            this.panelOperation.Size = new System.Drawing.Size(828, 45);
            this.panelOperation.TabIndex = 119;
            // 
            // txtValue
            // 
            this.txtValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValue.Location = new System.Drawing.Point(218, 0);
            this.txtValue.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(610, 36);
            this.txtValue.TabIndex = 113;
            // 
            // cmbOperator
            // 
            this.cmbOperator.DisplayMember = "Value";
            this.cmbOperator.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbOperator.FormattingEnabled = true;
            this.cmbOperator.Location = new System.Drawing.Point(0, 0);
            this.cmbOperator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(205, 37);
            this.cmbOperator.TabIndex = 114;
            this.cmbOperator.ValueMember = "Value";
            // 
            // panelSelection
            // 
            this.panelSelection.Controls.Add(this.btnSelect);
            this.panelSelection.Controls.Add(this.txtSelect);
            this.panelSelection.Location = new System.Drawing.Point(36, 194);
            this.panelSelection.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(828, 45);
            this.panelSelection.TabIndex = 118;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.btnSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.btnSelect.FlatAppearance.BorderSize = 2;
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSelect.ForeColor = System.Drawing.Color.White;
            this.btnSelect.Location = new System.Drawing.Point(716, 0);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(112, 45);
            this.btnSelect.TabIndex = 115;
            this.btnSelect.Text = "&Select";
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.EnabledChanged += new System.EventHandler(this.btnSelect_EnabledChanged);
            this.btnSelect.Click += new System.EventHandler(this.Btn_Select_Click);
            this.btnSelect.Paint += new System.Windows.Forms.PaintEventHandler(this.btnSelect_Paint);
            // 
            // txtSelect
            // 
            this.txtSelect.BackColor = System.Drawing.Color.White;
            this.txtSelect.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSelect.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSelect.Location = new System.Drawing.Point(0, 0);
            this.txtSelect.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.txtSelect.Name = "txtSelect";
            this.txtSelect.ReadOnly = true;
            this.txtSelect.Size = new System.Drawing.Size(704, 36);
            this.txtSelect.TabIndex = 81;
            // 
            // rdoSelectNameCondition
            // 
            this.rdoSelectNameCondition.AutoSize = true;
            this.rdoSelectNameCondition.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rdoSelectNameCondition.Location = new System.Drawing.Point(36, 269);
            this.rdoSelectNameCondition.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoSelectNameCondition.Name = "rdoSelectNameCondition";
            this.rdoSelectNameCondition.Size = new System.Drawing.Size(349, 33);
            this.rdoSelectNameCondition.TabIndex = 111;
            this.rdoSelectNameCondition.TabStop = true;
            this.rdoSelectNameCondition.Text = "Use advanced search options";
            this.rdoSelectNameCondition.UseVisualStyleBackColor = true;
            this.rdoSelectNameCondition.CheckedChanged += new System.EventHandler(this.rdoSelectNameCondition_CheckedChanged);
            // 
            // rdoSelectFrom
            // 
            this.rdoSelectFrom.AutoSize = true;
            this.rdoSelectFrom.Checked = true;
            this.rdoSelectFrom.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rdoSelectFrom.Location = new System.Drawing.Point(36, 149);
            this.rdoSelectFrom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rdoSelectFrom.Name = "rdoSelectFrom";
            this.rdoSelectFrom.Size = new System.Drawing.Size(217, 33);
            this.rdoSelectFrom.TabIndex = 110;
            this.rdoSelectFrom.TabStop = true;
            this.rdoSelectFrom.Text = "Select from a list";
            this.rdoSelectFrom.UseVisualStyleBackColor = true;
            this.rdoSelectFrom.CheckedChanged += new System.EventHandler(this.rdoSelectFrom_CheckedChanged);
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSubtitle.Location = new System.Drawing.Point(36, 37);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Size = new System.Drawing.Size(416, 29);
            this.lblSubtitle.TabIndex = 108;
            this.lblSubtitle.Text = "Select SelviRio asset categories";
            // 
            // Btn_Save
            // 
            this.Btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_Save.FlatAppearance.BorderSize = 0;
            this.Btn_Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Save.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_Save.ForeColor = System.Drawing.Color.White;
            this.Btn_Save.Location = new System.Drawing.Point(752, 414);
            this.Btn_Save.Margin = new System.Windows.Forms.Padding(4, 55, 0, 0);
            this.Btn_Save.Name = "Btn_Save";
            this.Btn_Save.Size = new System.Drawing.Size(112, 45);
            this.Btn_Save.TabIndex = 107;
            this.Btn_Save.Text = "&Ok";
            this.Btn_Save.UseVisualStyleBackColor = false;
            this.Btn_Save.Click += new System.EventHandler(this.Btn_Save_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.BackColor = System.Drawing.Color.White;
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_Cancel.FlatAppearance.BorderSize = 2;
            this.Btn_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Cancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.Btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(0, 118, 168);
            this.Btn_Cancel.Location = new System.Drawing.Point(630, 414);
            this.Btn_Cancel.Margin = new System.Windows.Forms.Padding(4, 55, 4, 0);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(112, 45);
            this.Btn_Cancel.TabIndex = 106;
            this.Btn_Cancel.Text = "&Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(36, 102);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(140, 28);
            this.lblTitle.TabIndex = 61;
            this.lblTitle.Text = "Rule Name";
            // 
            // UCRuleEditAssetCategories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Pnl_RuleEditCategories);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCRuleEditAssetCategories";
            this.Size = new System.Drawing.Size(900, 495);
            this.Pnl_RuleEditCategories.ResumeLayout(false);
            this.Pnl_RuleEditCategories.PerformLayout();
            this.panelOperation.ResumeLayout(false);
            this.panelOperation.PerformLayout();
            this.panelSelection.ResumeLayout(false);
            this.panelSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
