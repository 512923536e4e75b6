using OpenForYouyi;
using System.Windows.Forms;

namespace 六合开某指定位置投某
{
    /// <summary>
    /// 方案设置界面: shows the game it was set up for.
    /// </summary>
    public class UC_PlanConf : UserControl, I_UC_control
    {
        public void initialize(GameType gameType)
        {
            Controls.Add(new Label { Text = gameType.ToString(), AutoSize = true });
        }
    }
}
