/*
 * Plain data record, kept in PlanGroup.openCon, with no behavior: every property is freely
 * settable and nothing is validated.
 */
namespace 澳六特串投注
{
    using OpenForYouyi;
    using OpenForYouyi.StructY;
    using System.Collections.Generic;

    public class Content
    {
        public Content()
        {
        }

        public bool openState { get; set; }

        public int openNum { get; set; }

        /// <summary>
        /// The constructor sets nothing, so list properties start as null until assigned.
        /// </summary>
        public List<int> betNum { get; set; }

        public List<string> betCon { get; set; }

        public int sel { get; set; }

        public string selStyle { get; set; }

        public List<int> betloca { get; set; }
    }
}
