/*
 * Shows a fixed-size modal dialog with a heading, a read-only scrolling report and one OK button
 * that serves as both accept and cancel. The two public constructors derive the caption, heading
 * and text from update-name results or from a diagnostics failure, and pass them to the private
 * one.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelviRio.Common.Comms;
using SelviRio.Plugins.Properties;

namespace SelviRio.Plugins.Admin
{
    /// <summary>
    /// Modal report with a heading and a read-only text: the names changed by "Update mappings", or why
    /// a diagnostics test event could not be processed.
    /// </summary>
    public class ReportForm : Form
    {
        private Label lblTitle;
        private TextBox txtReport;
        private Button btnOk;

        public ReportForm(UpdateNamesResult[] results)
            : this(LangUCGlobal.UCRoot_UpdateMappings, LangUCGlobal.UCRoot_UpdateMappings,
                   results.Any(result => result.Updated) ? string.Concat(results.Select(result => result.Message)) : LangUCGlobal.ReportForm_NoChanges)
        {
        }

        public ReportForm(DiagnosticsEventProcessingFailedCommand failure)
            : this(LangUCGlobal.UCDiag_Lbl_Title, string.Format(LangUCGlobal.ReportForm_EventFailed, failure.EventType), failure.Error)
        {
        }

        private ReportForm(string caption, string title, string report)
        {
            InitializeComponent();
            Text = caption;
            lblTitle.Text = title;
            // Lines may end in LF alone; the text box needs CR LF to break them.
            txtReport.Text = report?.Replace("\r\n", "\n").Replace("\n", "\r\n");
            btnOk.Text = LangUCGlobal.Btn_OK;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtReport = new TextBox();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblTitle.Location = new Point(24, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(552, 60);
            // 
            // txtReport
            // 
            this.txtReport.BackColor = Color.White;
            this.txtReport.Font = new Font("Tahoma", 10F);
            this.txtReport.Location = new Point(24, 90);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = ScrollBars.Vertical;
            this.txtReport.Size = new Size(552, 200);
            this.txtReport.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(0, 118, 168);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Font = new Font("Tahoma", 12F);
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(464, 306);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(112, 40);
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // ReportForm
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = SystemColors.Control;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(600, 366);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.btnOk);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = Resources.SelviRio_1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
