/*
 * Builds a fixed-size dialog that lists the configured server type and the component versions in a
 * two-column list. The values come from a freshly opened config file, so values written while the
 * agent runs also appear. The first row is the server type, followed by one row per entry of
 * Items, in order.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Elmetro.Di.Agent.Control;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 에이전트 정보: 서버 종류와 구성요소 버전
    /// </summary>
    public class AgentInfoForm : CommonForm
    {
        /// <summary>
        /// Column 0 is the appSettings key and column 1 is the label shown. For a key absent from
        /// the file, Setting returns null.
        /// </summary>
        private static readonly string[,] Items =
        {
            { "Elmetro.Di.Agent", "Agent" }, { "Elmetro.Di.Api", "API" }, { "Elmetro.Ef.Eform", "e-Form" },
            { "Elmetro.Token", "Token" }, { "AlsaLor", "AlsaLor" }, { "Elmetro.Ef.Agent.Update", "Agent Update" },
        };

        public AgentInfoForm(Common SYS)
            : base(SYS)
        {
            this.Name = "AgentInfoForm";
            this.Text = "ELMETRO e-Form Agent 정보";
            this.ClientSize = new Size(320, 230);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;

            ListView lvInfo = new ListView { Name = "lvInfo", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvInfo.Columns.Add("항목", 120);
            lvInfo.Columns.Add("값", 180);
            Configuration config = OpenConfig();
            lvInfo.Items.Add(new ListViewItem(new[] { "서버", Setting(config, "Server.Type") }));
            for (int i = 0; i < Items.GetLength(0); i++)
            {
                lvInfo.Items.Add(new ListViewItem(new[] { Items[i, 1], Setting(config, Items[i, 0]) }));
            }
            // Because DialogResult is set on the button, pressing it closes a form shown with
            // ShowDialog without any Click handler.
            Button btnClose = new Button { Name = "btnClose", Text = "닫기", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            this.Controls.Add(lvInfo);
            // The Fill list is added before the bottom-docked button. The last-added control docks
            // first, so the button takes the bottom edge and the list fills what remains.
            this.Controls.Add(btnClose);
            this.AcceptButton = btnClose;
        }
    }
}
