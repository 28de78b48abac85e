/*
 * Outcome of sending an invoice: a success flag plus a list of error codes and descriptions.
 */
namespace DigitalnaFaktura.Transport
{
    using System.Collections.Generic;
    using System.Linq;

    public class SendInvoiceRequestResult
    {
        public SendInvoiceRequestResult()
        {
            // Starting with an empty list keeps ToString and Add working on a new result.
            this.Errors = new List<InvoiceError>();
        }

        public bool Succeeded { get; set; }

        public List<InvoiceError> Errors { get; set; }

        public override string ToString()
        {
            // With codes "A" and "B" this gives "Failed : A,B". If Errors was set to null, this
            // throws when Succeeded is false.
            return this.Succeeded ? "Succeeded" : $"Failed : {string.Join(",", this.Errors.Select(x => x.Code).ToList())}";
        }
    }

    public class InvoiceError
    {
        public string Code { get; set; }

        public string Description { get; set; }
    }
}
