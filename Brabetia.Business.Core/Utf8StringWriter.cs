/*
 * StringWriter that reports UTF-8 as its encoding, so an XmlWriter over it declares utf-8 instead
 * of utf-16; it is declared in the global namespace.
 */
using System.IO;
using System.Text;

public class Utf8StringWriter : StringWriter
{
    public override Encoding Encoding => Encoding.UTF8;
}
