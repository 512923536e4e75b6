using OpenForYouyi;
using System.Windows.Forms;

namespace 尾数复式中投注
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
