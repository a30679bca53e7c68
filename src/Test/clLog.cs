/*
 * Pairs a time string with a packet string for one log entry.
 */
namespace Test
{
    public class clLog
    {
        public clLog(string t, string p)
        {
            mTime = t;
            mPocket = p;
        }

        public string mTime { get; set; }
        public string mPocket { get; set; }
    }
}
