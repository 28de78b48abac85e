/*
 * Adds the list of sales change events to the shared day counters.
 */
using System.Collections.Generic;

namespace SEF.ViewModel
{
    public class SalesChangesGroup:ChangesGroup
    {
        public List<SalesChangesResponse> SefResponse { get; set; }
       
    }
}
