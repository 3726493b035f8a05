namespace QuareTix {
    partial class DisplayValReport {
        private System.Windows.Forms.DataGridView ReportGrid;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ReportGrid = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // ReportGrid
            // 
            this.ReportGrid.AllowUserToAddRows = false;
            this.ReportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportGrid.Name = "ReportGrid";
            this.ReportGrid.ReadOnly = true;
            this.ReportGrid.TabIndex = 0;
            // 
            // DisplayValReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 300);
            this.Controls.Add(this.ReportGrid);
            this.Name = "DisplayValReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Value validation report";
            this.ResumeLayout(false);
        }
    }
}
