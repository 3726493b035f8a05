namespace QuareTix {
    partial class ReadMe1 {
        private System.Windows.Forms.Button Done;
        public System.Windows.Forms.TextBox HowItWorks;
        private System.Windows.Forms.Label VersionLabel1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.Done = new System.Windows.Forms.Button();
            this.HowItWorks = new System.Windows.Forms.TextBox();
            this.VersionLabel1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Done
            // 
            this.Done.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Done.BackColor = System.Drawing.SystemColors.Control;
            this.Done.FlatAppearance.BorderColor = System.Drawing.Color.Yellow;
            this.Done.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.Done.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.Done.Location = new System.Drawing.Point(174, 217);
            this.Done.Name = "Done";
            this.Done.Size = new System.Drawing.Size(75, 23);
            this.Done.TabIndex = 0;
            this.Done.Text = "Done";
            this.Done.UseVisualStyleBackColor = false;
            this.Done.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button1_MouseClick);
            // 
            // HowItWorks
            // 
            this.HowItWorks.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.HowItWorks.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HowItWorks.Location = new System.Drawing.Point(37, 30);
            this.HowItWorks.Multiline = true;
            this.HowItWorks.Name = "HowItWorks";
            this.HowItWorks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.HowItWorks.Size = new System.Drawing.Size(355, 156);
            this.HowItWorks.TabIndex = 1;
            this.HowItWorks.WordWrap = false;
            // 
            // VersionLabel1
            // 
            this.VersionLabel1.AllowDrop = true;
            this.VersionLabel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.VersionLabel1.AutoSize = true;
            this.VersionLabel1.Location = new System.Drawing.Point(142, 246);
            this.VersionLabel1.Name = "VersionLabel1";
            this.VersionLabel1.Size = new System.Drawing.Size(110, 13);
            this.VersionLabel1.TabIndex = 2;
            this.VersionLabel1.Text = "Release:R03.00.00";
            releaseVersion = this.VersionLabel1.Text;
            // 
            // ReadMe1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 265);
            this.Controls.Add(this.VersionLabel1);
            this.Controls.Add(this.HowItWorks);
            this.Controls.Add(this.Done);
            this.Name = "ReadMe1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "How this tool works";
            this.Load += new System.EventHandler(this.ReadMe1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
