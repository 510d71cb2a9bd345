// Part of the stand-in for the FenteTix server: SOAP faults as the client reads them.
using System.Web.Services.Protocols;
using System.Xml;

namespace FenteTixServer
{
    /// <summary>Builds the SOAP faults the web methods throw.</summary>
    internal static class Faults
    {
        /// <summary>
        /// A SoapException whose Code has the exception name as local name and whose Detail is a
        /// &lt;detail&gt; element holding the message; use as <c>throw Faults.Fault(...)</c>.
        /// </summary>
        public static SoapException Fault(string exceptionName, string message)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode detail = doc.CreateElement(SoapException.DetailElementName.Name, SoapException.DetailElementName.Namespace);
            detail.InnerText = message;
            return new SoapException(message, new XmlQualifiedName(exceptionName), null, detail);
        }
    }
}
