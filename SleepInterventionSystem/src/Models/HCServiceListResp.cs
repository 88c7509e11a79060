/*
 * Lists service items. Each has a fee and an org_fee as floats, a title, a memo, a tag, a sleep
 * test count, a validity held in a short, and a date as a long.
 */
using System.Collections.Generic;

namespace SleepInterventionSystem.Models
{
    public class HCServiceListResp
    {
        public List<HCServiceItem> priceList { get; set; }
    }

    public class HCServiceItem
    {
        public int id { get; set; }
        public string type { get; set; }
        public float fee { get; set; }
        public float org_fee { get; set; }
        public string title { get; set; }
        public string memo { get; set; }
        public int sleep_test_num { get; set; }
        public string tag { get; set; }
        public short validity { get; set; }
        public long date { get; set; }
    }
}
