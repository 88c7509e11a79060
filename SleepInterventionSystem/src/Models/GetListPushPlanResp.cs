/*
 * Response pairing a count with a list of PushPlan entries; each plan carries an id, name, day
 * total, questions text, channel id, priority string, date and enabled flag.
 */
using System;
using System.Collections.Generic;

namespace SleepInterventionSystem.Models
{
    public class GetListPushPlanResp
    {
        public int count { get; set; }
        public List<PushPlan> list { get; set; }
    }

    public class PushPlan
    {
        public int id { get; set; }
        public string planName { get; set; }
        public int totalDay { get; set; }
        public string questions { get; set; }
        public string channelId { get; set; }
        public string priority { get; set; }
        public DateTime date { get; set; }
        public bool enabled { get; set; }
    }
}
