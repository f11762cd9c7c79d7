/*
 * Base form that holds the shared Common object passed in at construction, plus an IsOpened flag
 * that this class never sets itself.
 */
using System.Windows.Forms;
using Elmetro.Ef.Agent.Update.Control;

namespace Elmetro.Ef.Agent.Update
{
    /// <summary>
    /// 공통 폼: 시스템 정보(Common)를 가진다
    /// </summary>
    public class CommonForm : Form
    {
        public CommonForm(Common sys)
        {
            SYS = sys;
        }

        public Common SYS { get; set; }

        public bool IsOpened { get; set; }
    }
}
