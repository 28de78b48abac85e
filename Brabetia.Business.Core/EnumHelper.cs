/*
 * Returns display text for an enum value: the text of its first DescriptionAttribute, or its
 * ToString text when there is none. For example, InvoiceType_F.Ulazni gives "Račun" and
 * InvoiceType_F.RacunAutomatskiIzracunPDV gives its own name.
 */
using System;
using System.ComponentModel;

namespace Brabetia.Business.Core
{
    public class EnumHelper
    {
        public static string GetDescription(Enum @enum)
        {
            if (@enum == null)
                return null;

            string description = @enum.ToString();
            // A value with no matching field, such as an undefined number, makes GetField return
            // null; the resulting exception is logged and the ToString text is still returned.
            try
            {
                DescriptionAttribute[] attributes =
                    (DescriptionAttribute[])@enum.GetType().
                    GetField(@enum.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    description = attributes[0].Description;
            }
            catch(Exception ex)
            {
                ex.LogToFile();
            }
            return description;
        }
    }
}
