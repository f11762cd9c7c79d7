namespace Elmetro.Ef.Agent.Update
{
    partial class AgentUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentUpdate));
            this.pgbUpdate = new System.Windows.Forms.ProgressBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReStart = new System.Windows.Forms.Button();
            this.txtResult = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // pgbUpdate
            // 
            this.pgbUpdate.Location = new System.Drawing.Point(6, 256);
            this.pgbUpdate.Name = "pgbUpdate";
            this.pgbUpdate.Size = new System.Drawing.Size(507, 31);
            this.pgbUpdate.Step = 100;
            this.pgbUpdate.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pgbUpdate.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(432, 293);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "닫  기(&X)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReStart
            // 
            this.btnReStart.Enabled = false;
            this.btnReStart.Location = new System.Drawing.Point(351, 293);
            this.btnReStart.Name = "btnReStart";
            this.btnReStart.Size = new System.Drawing.Size(75, 23);
            this.btnReStart.TabIndex = 7;
            this.btnReStart.Text = "재시도(&R)";
            this.btnReStart.UseVisualStyleBackColor = true;
            this.btnReStart.Click += new System.EventHandler(this.btnReStart_Click);
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(8, 3);
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(503, 247);
            this.txtResult.TabIndex = 8;
            this.txtResult.Text = "";
            // 
            // AgentUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(517, 320);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.btnReStart);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pgbUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsOpened = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(533, 358);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(533, 358);
            this.Name = "AgentUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ELMETRO e-Form Agent Update";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AgentUpdate_FormClosed);
            this.Load += new System.EventHandler(this.AgentUpdate_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ProgressBar pgbUpdate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnReStart;
        private System.Windows.Forms.RichTextBox txtResult;
    }
}
