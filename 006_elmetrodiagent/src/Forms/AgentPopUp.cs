/*
 * A small topmost dialog with a caller-chosen title that shows one centred text through Value and
 * closes with OK when its button is pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 로그 발생 알림 팝업
    /// </summary>
    public class AgentPopUp : CommonForm
    {
        private readonly Label lblValue = new Label { Name = "lblValue", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        /// <summary>
        /// Uses the parameterless base constructor, so SYS stays null and the form gets only the
        /// shared icon and the centred start position.
        /// </summary>
        public AgentPopUp(string title)
        {
            this.Name = "AgentPopUp";
            this.Text = title;
            this.ClientSize = new Size(320, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.TopMost = true;
            Button btnOk = new Button { Name = "btnOk", Text = "확인", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            this.Controls.Add(lblValue);
            this.Controls.Add(btnOk);
            this.AcceptButton = btnOk;
        }

        public string Value
        {
            get { return lblValue.Text; }
            set { lblValue.Text = value; }
        }
    }
}
