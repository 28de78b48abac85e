/*
 * Base for change summaries over a range of days: three UkupnoDana counters and a NeuspeliDani
 * list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SEF.ViewModel
{
    public class ChangesGroup
    {
        public int UkupnoDanaTrazeno { get; set; }
        public int UkupnoDanaUspelo { get; set; }
        public int UkupnoDanaNijeUspelo { get; set; }
        public List<string> NeuspeliDani { get; set; } = new List<string>();
    }
}
