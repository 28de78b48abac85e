/*
 * Settable data holder with three strings and a Stavke list of QParamStavka, which stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace Brabetia.Business.Core.Params
{
    public class QParam
    {
        public string SifParam { get; set; }
        public string SttParam { get; set; }
        public string Opis { get; set; }

        public List<QParamStavka> Stavke { get; set; }
    }
}
