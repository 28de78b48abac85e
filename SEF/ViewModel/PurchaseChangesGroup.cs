/*
 * Adds the list of purchase change events to the shared day counters.
 */
using System.Collections.Generic;

namespace SEF.ViewModel
{
    public class PurchaseChangesGroup:ChangesGroup
    {
        public List<PurchaseChangesResponse> SefResponse { get; set; }
    }
}
