namespace SelviRio.Plugins.Admin
{
    partial class SelviRioInfoPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelviRioInfoPage));
            this.Lbl_Info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Lbl_Info
            // 
            this.Lbl_Info.AutoSize = true;
            this.Lbl_Info.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lbl_Info.Location = new System.Drawing.Point(0, 0);
            this.Lbl_Info.Name = "Lbl_Info";
            this.Lbl_Info.Size = new System.Drawing.Size(1352, 207);
            this.Lbl_Info.TabIndex = 23;
            this.Lbl_Info.Text = resources.GetString("Lbl_Info.Text");
            // 
            // SelviRioInfoPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Lbl_Info);
            this.Name = "SelviRioInfoPage";
            this.Size = new System.Drawing.Size(1577, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Lbl_Info;
    }
}
