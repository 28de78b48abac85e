/*
 * Checks a base64 licence that carries an XML digital signature against a certificate and
 * deserializes it into the requested type. It also derives a short machine identifier from
 * environment values.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Brabetia.Business.License
{
    public static class LicenseHandler
    {
        /// <summary>
        /// Licenca je potpisan XML dokument u BASE64 zapisu. Prihvata se samo ako se potpis
        /// slaže sa javnim ključem sertifikata; u suprotnom vraća null i razlog u validationMsg.
        /// </summary>
        public static object ParseLicenseFromBASE64String(Type licenseObjType, string licenseBase64, X509Certificate2 certificate, out string validationMsg)
        {
            validationMsg = string.Empty;
            if (string.IsNullOrWhiteSpace(licenseBase64) || certificate == null)
            {
                validationMsg = "Licenca ne postoji.";
                return null;
            }

            try
            {
                // Whitespace is preserved because the signed digest covers the exact text, and
                // normalizing it would make a valid signature fail.
                XmlDocument xmlDoc = new XmlDocument { PreserveWhitespace = true };
                xmlDoc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(licenseBase64)));

                XmlNodeList signatures = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                // Exactly one Signature element is accepted; zero or several are rejected as
                // unsigned.
                if (signatures.Count != 1)
                {
                    validationMsg = "Licenca nije potpisana.";
                    return null;
                }

                SignedXml signedXml = new SignedXml(xmlDoc);
                signedXml.LoadXml((XmlElement)signatures[0]);
                // Passing true checks the signature against the certificate's public key only,
                // without validating the certificate chain.
                if (!signedXml.CheckSignature(certificate, true))
                {
                    validationMsg = "Potpis licence nije ispravan.";
                    return null;
                }

                // The signature is removed first, and the root is mapped by its own local name, so
                // the serializer sees only the licence fields.
                xmlDoc.DocumentElement.RemoveChild(signatures[0]);
                XmlSerializer serializer = new XmlSerializer(licenseObjType, new XmlRootAttribute(xmlDoc.DocumentElement.LocalName));
                using (StringReader reader = new StringReader(xmlDoc.OuterXml))
                {
                    return serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                // Bad base64, unparsable XML and deserialization errors all end here, returning
                // null with the exception message.
                validationMsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Jedinstveni identifikator računara za koji se traži licenca
        /// </summary>
        public static string GenerateUID(string appName)
        {
            string machine = appName + Environment.MachineName + Environment.ProcessorCount + Environment.OSVersion.VersionString;
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(machine));
            // Only the first 8 of the 16 hash bytes are kept, which gives 16 uppercase hex
            // characters split into four groups shaped XXXX-XXXX-XXXX-XXXX. Any change in the
            // machine name, processor count or OS version string yields a different id.
            string hex = Convert.ToHexString(hash, 0, 8);
            return string.Join("-", hex.Substring(0, 4), hex.Substring(4, 4), hex.Substring(8, 4), hex.Substring(12, 4));
        }
    }
}
