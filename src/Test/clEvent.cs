/*
 * Holds one event row: a numeric ID, text for RR, AS, the event description and the date, and an
 * alarm flag. The constructor assigns p1 to p4 to RR, AS, Event and Date in that order.
 */
using System;

namespace Test
{
    public class clEvent
    {
        public clEvent(int id,string p1, string p2, string p3,string p4,bool al)
        {
            ID = id;
            RR = p1;
            AS = p2;
            Event = p3;
            Date = p4;
            Alarm = al;
        }
        public int ID { get; set; }
        public string RR { get; set; }
        public string AS { get; set; }
        public string Event { get; set; }
        public string Date { get; set; }
        public Boolean Alarm { get; set; }
    }
}
