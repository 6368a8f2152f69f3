/*
 * Provides the shared editor for one rule condition of type T. The value text, the operator combo
 * and, with a list, the name-condition radio button are bound to the condition through a
 * BindingSource. Subclasses supply the joined names, the selector form and the hand-back to
 * UCRuleEdit. On load, the host form's accept and cancel buttons become Save and Cancel, and the
 * panels are enabled to match the checked radio button. Save writes the pending operator and hands
 * the condition back. Select shows the selector modally and rebinds to whatever condition is left
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelviRio.Common;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// Sub-dialog of UCRuleEdit editing one condition, laid out like UCRuleEditAssetCategories: either
    /// "Select from a list" (a selector form) or "Use advanced search options" (operator and value).
    /// Without a list only the operator and value are shown.
    /// </summary>
    public abstract class UCRuleEditCondition<T> : UserControl where T : class
    {
        /// <summary>
        /// Internal, so other types in the assembly can read or replace the edited object.
        /// </summary>
        internal T condition;
        /// <summary>
        /// Must be assigned before the control loads, because OnLoad copies it into the title label
        /// only once.
        /// </summary>
        internal string ruleName;
        protected SelviRioServerUserControl MainUC;
        protected UCRuleEdit ParentUC;
        /// <summary>
        /// When false, the radio buttons and the selection panel are hidden, the operator panel
        /// moves up to the first row and is always enabled, and no name-condition binding is made.
        /// </summary>
        private readonly bool withList;
        private readonly BindingSource conditionSource = new BindingSource();
        private Panel Pnl_RuleEdit;
        private Panel panelSelection;
        private Panel panelOperation;
        private Label lblSubtitle;
        private Label lblTitle;
        private RadioButton rdoSelectFrom;
        private RadioButton rdoSelectNameCondition;
        private TextBox txtSelect;
        private TextBox txtValue;
        private ComboBox cmbOperator;
        private Button btnSelect;
        private Button Btn_Save;
        private Button Btn_Cancel;

        protected UCRuleEditCondition(T condition, SelviRioServerUserControl mainUC, UCRuleEdit parentUC, string subtitle, bool withList)
        {
            // Stored before InitializeComponent, which reads it for control visibility and for the
            // operator panel's position.
            this.withList = withList;
            InitializeComponent();
            lblSubtitle.Text = subtitle;
            rdoSelectFrom.Text = LangUCGlobal.UCEventNames_rdoSelectFrom;
            rdoSelectNameCondition.Text = LangUCGlobal.UCEventNames_rdoSelectNameCondition;
            btnSelect.Text = LangUCGlobal.Btn_Select;
            Btn_Cancel.Text = LangUCGlobal.Btn_Cancel;
            Btn_Save.Text = LangUCGlobal.Btn_OK;

            this.condition = condition;
            MainUC = mainUC;
            ParentUC = parentUC;
            cmbOperator.DataSource = Enum.GetValues(typeof(ConditionOperator));
            // The controls edit the condition in place through this source. The selectors may
            // replace the condition object, so the source is pointed at the current one afterwards.
            conditionSource.DataSource = condition;
            Bind(txtValue, "Text", "Value");
            // SelectedItem binds only once the data source holds boxed ConditionOperator values.
            Bind(cmbOperator, "SelectedItem", "Operator");
            if (withList)
            {
                Bind(rdoSelectNameCondition, "Checked", "IsNameFieldCondition");
            }
        }

        /// <summary>Names of the items picked in the list, joined for display.</summary>
        protected virtual string SelectedNames => null;

        /// <summary>The selector form; it writes its result into <see cref="condition"/>.</summary>
        protected virtual Form CreateSelector() => null;

        /// <summary>Hands the (possibly replaced) condition back to the rule editor.</summary>
        protected abstract void HandBack();

        private void Bind(Control control, string propertyName, string dataMember)
        {
            // Formatting is enabled, and each change is pushed to the condition as soon as the
            // control reports that the bound property changed.
            control.DataBindings.Add(propertyName, conditionSource, dataMember, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // ParentForm is only known once the control is hosted.
            ParentForm.AcceptButton = Btn_Save;
            ParentForm.CancelButton = Btn_Cancel;
            lblTitle.Text = ruleName;
            if (withList)
            {
                txtSelect.Text = SelectedNames;
            }
            // Runs once here for the starting state; after that, the radio buttons' CheckedChanged
            // handlers keep the panels in step.
            SetEnabledControls();
        }

        private void Btn_Save_Click(object sender, EventArgs e)
        {
            // SelectedItem has no change event to push on, so the operator is written here.
            cmbOperator.DataBindings[0].WriteValue();
            HandBack();
        }

        private void Btn_Select_Click(object sender, EventArgs e)
        {
            // Subclasses built with a list must override CreateSelector, because a null form from
            // the base would throw on ShowDialog.
            using (Form selector = CreateSelector())
            {
                // The dialog result is not checked, so the names are refreshed after a cancel as
                // well.
                selector.ShowDialog();
            }
            conditionSource.DataSource = condition;
            txtSelect.Text = SelectedNames;
        }

        private void SetEnabledControls()
        {
            // Because rdoSelectFrom starts checked, at first only the selection panel is enabled
            // when there is a list, while without a list the operator panel is always enabled.
            panelOperation.Enabled = !withList || rdoSelectNameCondition.Checked;
            panelSelection.Enabled = rdoSelectFrom.Checked;
        }

        private void btnSelect_EnabledChanged(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Disabled buttons get the system caption colour so the white text stays readable.
            button.BackColor = button.FlatAppearance.BorderColor = button.Enabled ? Color.FromArgb(0, 118, 168) : SystemColors.ActiveCaption;
        }

        /// <summary>
        /// A primary button is filled blue with white text and no border; any other button is white
        /// with blue text and a 2-pixel blue border.
        /// </summary>
        private static Button NewButton(string name, Point location, bool primary, DialogResult dialogResult)
        {
            Color blue = Color.FromArgb(0, 118, 168);
            Button button = new Button
            {
                Name = name,
                Location = location,
                Size = new Size(112, 45),
                DialogResult = dialogResult,
                FlatStyle = FlatStyle.Flat,
                Font = new Font("Tahoma", 12F),
                BackColor = primary ? blue : Color.White,
                ForeColor = primary ? Color.White : blue,
                UseVisualStyleBackColor = false
            };
            button.FlatAppearance.BorderColor = blue;
            button.FlatAppearance.BorderSize = primary ? 0 : 2;
            return button;
        }

        private void InitializeComponent()
        {
            Font font = new Font("Tahoma", 12F);
            this.Pnl_RuleEdit = new Panel();
            this.panelSelection = new Panel();
            this.panelOperation = new Panel();
            this.lblSubtitle = new Label();
            this.lblTitle = new Label();
            this.rdoSelectFrom = new RadioButton();
            this.rdoSelectNameCondition = new RadioButton();
            this.txtSelect = new TextBox();
            this.txtValue = new TextBox();
            this.cmbOperator = new ComboBox();
            this.btnSelect = NewButton("btnSelect", Point.Empty, true, DialogResult.None);
            this.Btn_Save = NewButton("Btn_Save", new Point(752, 414), true, DialogResult.OK);
            this.Btn_Cancel = NewButton("Btn_Cancel", new Point(630, 414), false, DialogResult.Cancel);
            this.Pnl_RuleEdit.SuspendLayout();
            this.panelSelection.SuspendLayout();
            this.panelOperation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new Font("Tahoma", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblSubtitle.Location = new Point(36, 37);
            this.lblSubtitle.Name = "lblSubtitle";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 11.25F, FontStyle.Bold);
            this.lblTitle.Location = new Point(36, 102);
            this.lblTitle.Name = "lblTitle";
            // 
            // rdoSelectFrom
            // 
            this.rdoSelectFrom.AutoSize = true;
            this.rdoSelectFrom.Checked = true;
            this.rdoSelectFrom.Font = font;
            this.rdoSelectFrom.Location = new Point(36, 149);
            this.rdoSelectFrom.Name = "rdoSelectFrom";
            this.rdoSelectFrom.Visible = withList;
            this.rdoSelectFrom.CheckedChanged += (sender, e) => SetEnabledControls();
            // 
            // panelSelection
            // 
            this.panelSelection.Controls.Add(this.txtSelect);
            this.panelSelection.Controls.Add(this.btnSelect);
            this.panelSelection.Location = new Point(36, 194);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new Size(828, 45);
            this.panelSelection.Visible = withList;
            // 
            // txtSelect
            // 
            this.txtSelect.BackColor = Color.White;
            this.txtSelect.Dock = DockStyle.Left;
            this.txtSelect.Font = font;
            this.txtSelect.Name = "txtSelect";
            this.txtSelect.ReadOnly = true;
            this.txtSelect.Size = new Size(704, 36);
            // 
            // btnSelect
            // 
            this.btnSelect.Dock = DockStyle.Right;
            this.btnSelect.FlatAppearance.BorderSize = 2;
            this.btnSelect.EnabledChanged += new EventHandler(this.btnSelect_EnabledChanged);
            this.btnSelect.Click += new EventHandler(this.Btn_Select_Click);
            // 
            // rdoSelectNameCondition
            // 
            this.rdoSelectNameCondition.AutoSize = true;
            this.rdoSelectNameCondition.Font = font;
            this.rdoSelectNameCondition.Location = new Point(36, 269);
            this.rdoSelectNameCondition.Name = "rdoSelectNameCondition";
            this.rdoSelectNameCondition.Visible = withList;
            this.rdoSelectNameCondition.CheckedChanged += (sender, e) => SetEnabledControls();
            // 
            // panelOperation
            // 
            this.panelOperation.Controls.Add(this.cmbOperator);
            this.panelOperation.Controls.Add(this.txtValue);
            this.panelOperation.Location = new Point(36, withList ? 314 : 149);
            this.panelOperation.Name = "panelOperation";
            this.panelOperation.Size = new Size(828, 45);
            // 
            // cmbOperator
            // 
            this.cmbOperator.Dock = DockStyle.Left;
            this.cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOperator.Font = font;
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new Size(205, 37);
            // 
            // txtValue
            // 
            this.txtValue.Dock = DockStyle.Right;
            this.txtValue.Font = font;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new Size(610, 36);
            // 
            // Btn_Save
            // 
            this.Btn_Save.Click += new EventHandler(this.Btn_Save_Click);
            // 
            // Pnl_RuleEdit
            // 
            this.Pnl_RuleEdit.BackColor = SystemColors.Control;
            this.Pnl_RuleEdit.Controls.AddRange(new Control[] { this.lblSubtitle, this.lblTitle, this.rdoSelectFrom, this.panelSelection, this.rdoSelectNameCondition, this.panelOperation, this.Btn_Cancel, this.Btn_Save });
            this.Pnl_RuleEdit.Dock = DockStyle.Fill;
            this.Pnl_RuleEdit.Name = "Pnl_RuleEdit";
            this.Pnl_RuleEdit.Padding = new Padding(36, 37, 36, 37);
            // 
            // UCRuleEditCondition
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.Pnl_RuleEdit);
            this.Margin = new Padding(0);
            this.Size = new Size(900, 495);
            this.Pnl_RuleEdit.ResumeLayout(false);
            this.Pnl_RuleEdit.PerformLayout();
            this.panelSelection.ResumeLayout(false);
            this.panelSelection.PerformLayout();
            this.panelOperation.ResumeLayout(false);
            this.panelOperation.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
