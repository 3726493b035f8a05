namespace QuareTix {
    partial class Form1 {
        private System.Windows.Forms.Label ExportLabel;
        private System.Windows.Forms.TextBox ExportPath;
        private System.Windows.Forms.Button Browse;
        private System.Windows.Forms.Label OutputLabel;
        private System.Windows.Forms.TextBox OutputFolder;
        private System.Windows.Forms.CheckBox ValidationMode;
        private System.Windows.Forms.CheckBox DeleteLogs;
        private System.Windows.Forms.Button ConvertButton;
        private System.Windows.Forms.Button HowItWorksButton;
        private System.Windows.Forms.Label Status;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.ExportLabel = new System.Windows.Forms.Label();
            this.ExportPath = new System.Windows.Forms.TextBox();
            this.Browse = new System.Windows.Forms.Button();
            this.OutputLabel = new System.Windows.Forms.Label();
            this.OutputFolder = new System.Windows.Forms.TextBox();
            this.ValidationMode = new System.Windows.Forms.CheckBox();
            this.DeleteLogs = new System.Windows.Forms.CheckBox();
            this.ConvertButton = new System.Windows.Forms.Button();
            this.HowItWorksButton = new System.Windows.Forms.Button();
            this.Status = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // ExportLabel
            // 
            this.ExportLabel.AutoSize = true;
            this.ExportLabel.Location = new System.Drawing.Point(12, 15);
            this.ExportLabel.Name = "ExportLabel";
            this.ExportLabel.Text = "PAT export (.csv):";
            // 
            // ExportPath
            // 
            this.ExportPath.Location = new System.Drawing.Point(150, 12);
            this.ExportPath.Name = "ExportPath";
            this.ExportPath.Size = new System.Drawing.Size(300, 20);
            this.ExportPath.TabIndex = 0;
            // 
            // Browse
            // 
            this.Browse.Location = new System.Drawing.Point(460, 10);
            this.Browse.Name = "Browse";
            this.Browse.Size = new System.Drawing.Size(75, 23);
            this.Browse.TabIndex = 1;
            this.Browse.Text = "Browse...";
            this.Browse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // OutputLabel
            // 
            this.OutputLabel.AutoSize = true;
            this.OutputLabel.Location = new System.Drawing.Point(12, 45);
            this.OutputLabel.Name = "OutputLabel";
            this.OutputLabel.Text = "Output folder (optional):";
            // 
            // OutputFolder
            // 
            this.OutputFolder.Location = new System.Drawing.Point(150, 42);
            this.OutputFolder.Name = "OutputFolder";
            this.OutputFolder.Size = new System.Drawing.Size(300, 20);
            this.OutputFolder.TabIndex = 2;
            // 
            // ValidationMode
            // 
            this.ValidationMode.AutoSize = true;
            this.ValidationMode.Location = new System.Drawing.Point(150, 72);
            this.ValidationMode.Name = "ValidationMode";
            this.ValidationMode.TabIndex = 3;
            this.ValidationMode.Text = "Value validation mode";
            // 
            // DeleteLogs
            // 
            this.DeleteLogs.AutoSize = true;
            this.DeleteLogs.Location = new System.Drawing.Point(320, 72);
            this.DeleteLogs.Name = "DeleteLogs";
            this.DeleteLogs.TabIndex = 4;
            this.DeleteLogs.Text = "Delete log files";
            // 
            // ConvertButton
            // 
            this.ConvertButton.Location = new System.Drawing.Point(150, 102);
            this.ConvertButton.Name = "ConvertButton";
            this.ConvertButton.Size = new System.Drawing.Size(100, 23);
            this.ConvertButton.TabIndex = 5;
            this.ConvertButton.Text = "Convert";
            this.ConvertButton.Click += new System.EventHandler(this.ConvertButton_Click);
            // 
            // HowItWorksButton
            // 
            this.HowItWorksButton.Location = new System.Drawing.Point(320, 102);
            this.HowItWorksButton.Name = "HowItWorksButton";
            this.HowItWorksButton.Size = new System.Drawing.Size(130, 23);
            this.HowItWorksButton.TabIndex = 6;
            this.HowItWorksButton.Text = "How this tool works";
            this.HowItWorksButton.Click += new System.EventHandler(this.HowItWorksButton_Click);
            // 
            // Status
            // 
            this.Status.AutoSize = true;
            this.Status.Location = new System.Drawing.Point(12, 140);
            this.Status.Name = "Status";
            this.Status.Text = "Choose a PAT export and press Convert.";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 170);
            this.Controls.Add(this.ExportLabel);
            this.Controls.Add(this.ExportPath);
            this.Controls.Add(this.Browse);
            this.Controls.Add(this.OutputLabel);
            this.Controls.Add(this.OutputFolder);
            this.Controls.Add(this.ValidationMode);
            this.Controls.Add(this.DeleteLogs);
            this.Controls.Add(this.ConvertButton);
            this.Controls.Add(this.HowItWorksButton);
            this.Controls.Add(this.Status);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuareTix: PAT export to MACK XML";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
