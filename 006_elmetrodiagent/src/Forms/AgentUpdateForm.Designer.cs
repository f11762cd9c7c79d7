namespace Elmetro.Di.Agent.Forms
{
    partial class AgentUpdateForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar pgbUpdate;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Button btnEvent;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnClose;
        private System.ComponentModel.BackgroundWorker bcgWorker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentUpdateForm));
            this.bcgWorker = new System.ComponentModel.BackgroundWorker();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnEvent = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.pgbUpdate = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // bcgWorker
            // 
            this.bcgWorker.WorkerReportsProgress = true;
            this.bcgWorker.WorkerSupportsCancellation = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(364, 168);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 26);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "취소";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(10, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 2);
            this.label1.TabIndex = 4;
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(376, 126);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(61, 22);
            this.lblPercent.TabIndex = 3;
            this.lblPercent.Text = "%";
            // 
            // btnEvent
            // 
            this.btnEvent.Location = new System.Drawing.Point(282, 168);
            this.btnEvent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEvent.Name = "btnEvent";
            this.btnEvent.Size = new System.Drawing.Size(77, 26);
            this.btnEvent.TabIndex = 2;
            this.btnEvent.Text = "시작";
            this.btnEvent.UseVisualStyleBackColor = true;
            this.btnEvent.Visible = false;
            this.btnEvent.Click += new System.EventHandler(this.btnEvent_Click);
            // 
            // lblResult
            // 
            this.lblResult.AutoEllipsis = true;
            this.lblResult.Location = new System.Drawing.Point(10, 13);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(426, 102);
            this.lblResult.TabIndex = 1;
            this.lblResult.Text = "Result Text";
            // 
            // pgbUpdate
            // 
            this.pgbUpdate.Location = new System.Drawing.Point(10, 125);
            this.pgbUpdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pgbUpdate.Name = "pgbUpdate";
            this.pgbUpdate.Size = new System.Drawing.Size(360, 18);
            this.pgbUpdate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbUpdate.TabIndex = 0;
            this.pgbUpdate.UseWaitCursor = true;
            // 
            // AgentUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 199);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.btnEvent);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.pgbUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsOpened = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "AgentUpdateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ELMETRO e-Form Agent";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AgentUpdateForm_FormClosed);
            this.Load += new System.EventHandler(this.AgentUpdateForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
