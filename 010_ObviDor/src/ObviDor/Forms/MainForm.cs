using System;
using System.Windows.Forms;
using ObviDor.Data;
using ObviDor.Handlers;
using ObviDor.Utils;

namespace ObviDor.Forms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 版本接口
        /// </summary>
        private VersionInter VInter = null;

        /// <summary>
        /// 更新接口
        /// </summary>
        private UpdateInter UInter = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Both services are created in the constructor, after InitializeComponent, so they
            // already exist when the Load event fires.
            this.VInter = new VersionInter();
            this.UInter = new UpdateInter();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {

        }
    }
}
