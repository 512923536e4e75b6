/*
 * Parses a plan from XML, then merges it into this instance only when not initializing and when
 * the plan names match.
 */
namespace 澳六特串投注
{
    using Class_tools;
    using OpenForYouyi;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public partial class PlanInfo : IPlanBet
    {
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo) Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // When initializing, the parsed plan is only returned and this instance is left
            // unchanged.
            if (Initialize)
            {
                return info;
            }
            // A different plan name shows a message box and returns the parsed plan without
            // merging it.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            this.SetConf(info);
            return info;
        }
    }
}
