using System.Windows.Forms;
using Elmetro.Di.Agent.Control;

namespace Elmetro.Di.Agent.Forms
{
    /// <summary>
    /// 에이전트 화면의 공통 Form
    /// </summary>
    public class CommonForm : Form
    {
        public CommonForm()
        {
            this.Icon = Properties.Resources.EformElmetro;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public CommonForm(Common SYS)
            : this()
        {
            this.SYS = SYS;
        }

        public Common SYS { get; set; }

        public bool IsOpened { get; set; }
    }
}
