/*
 * Shows one notification (title, date, text and how many others are unread) in a topmost dialog,
 * and on confirm marks it read in the local SQLite database. The caller fills the public fields
 * before the form loads, because the Load handler copies them into the controls once. The confirm
 * button runs an UPDATE keyed by request number, the configured server type and a
 * notification-type group chosen by noticeYn, then closes with OK.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Elmetro.Di.Agent.Control;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 알림 팝업: 확인하면 알림(TBIEF101)을 읽음(READ_CHECK = 'Y')으로 바꾼다
    /// </summary>
    public class AgentNoticeForm : CommonForm
    {
        /// <summary>Y: 공지(03), N: 자료요청 알림(01, 02)</summary>
        public string noticeYn;
        public string title;
        public string regdt;
        public string content;
        /// <summary>이 알림 외에 읽지 않은 알림 건수</summary>
        public string noticecnt;
        public string reqdatano;

        private readonly Label lblTitle = new Label { Name = "lblTitle", Dock = DockStyle.Top, Height = 24, Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold) };
        private readonly Label lblRegDt = new Label { Name = "lblRegDt", Dock = DockStyle.Top, Height = 20 };
        private readonly TextBox txtContent = new TextBox { Name = "txtContent", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Label lblCount = new Label { Name = "lblCount", Dock = DockStyle.Bottom, Height = 20 };

        public AgentNoticeForm(Common SYS)
            : base(SYS)
        {
            this.Name = "AgentNoticeForm";
            this.Text = "ELMETRO e-Form Agent 알림";
            this.ClientSize = new Size(400, 260);
            this.TopMost = true;
            Button btnConfirm = new Button { Name = "btnConfirm", Text = "확인", Dock = DockStyle.Bottom };
            btnConfirm.Click += btnConfirm_Click;
            // Controls are added in reverse layout order because the last-added control docks
            // first. The button ends up at the very bottom with the count above it, the title at
            // the top with the date under it, and the text box fills the middle.
            this.Controls.Add(txtContent);
            this.Controls.Add(lblRegDt);
            this.Controls.Add(lblTitle);
            this.Controls.Add(lblCount);
            this.Controls.Add(btnConfirm);
            this.AcceptButton = btnConfirm;
            this.Load += AgentNoticeForm_Load;
        }

        private void AgentNoticeForm_Load(object sender, EventArgs e)
        {
            lblTitle.Text = title;
            lblRegDt.Text = regdt;
            txtContent.Text = content;
            int more;
            // Only a positive number shows the extra line. For example, "3" shows a count of 3,
            // while null, "0" or "abc" leaves the label empty.
            lblCount.Text = int.TryParse(noticecnt, out more) && more > 0 ? string.Format("읽지 않은 알림이 {0}건 더 있습니다.", more) : string.Empty;
        }

        /// <summary>
        /// 확인: 읽음 처리 후 닫기
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // When noticeYn is "Y", only type 03 rows match. Any other value, including null,
            // matches types 01 and 02.
            string sql = "UPDATE TBIEF101 SET READ_CHECK = 'Y' WHERE REQ_DATA_NO = @reqDataNo AND SERVER_TYPE = @serverType"
                + (noticeYn == "Y" ? " AND NTFC_TY_SYM = '03'" : " AND NTFC_TY_SYM IN ('01', '02')");

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Common.GetCurrentPath() + "\\data\\fhira.db"))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                cmd.Parameters.AddWithValue("@reqDataNo", reqdatano);
                cmd.Parameters.AddWithValue("@serverType", ConfigurationManager.AppSettings["Server.Type"]);
                cmd.ExecuteNonQuery();
            }
            // A caller using ShowDialog receives OK. A form shown without ShowDialog simply
            // closes.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
