using System.IO;
using System.Xml;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Xml
{
    /// <summary>
    /// An XmlTextReader that processes no DTD and resolves no external resource.
    /// </summary>
    public class XmlTextReaderSecure : XmlTextReader
    {
        public XmlTextReaderSecure(Stream input)
            : base(input)
        {
            Secure();
        }

        public XmlTextReaderSecure(string url)
            : base(url)
        {
            Secure();
        }

        private void Secure()
        {
            DtdProcessing = DtdProcessing.Prohibit;
            XmlResolver = null;
        }
    }
}
