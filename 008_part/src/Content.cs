/*
 * Plain data record of an open state, numbers, bet content and locations; PlanGroup keeps a list
 * of these in its openCon property.
 */
using OpenForYouyi.StructY;
using System.Collections.Generic;

namespace 尾数连中拖内容
{
    public class Content
    {
        public bool openState { get; set; }
        public int openNum { get; set; }
        public List<int> betNum { get; set; }
        public List<string> betCon { get; set; }
        public int sel { get; set; }
        public string selStyle { get; set; }

        public List<int> betloca { get; set; }
    }
}
