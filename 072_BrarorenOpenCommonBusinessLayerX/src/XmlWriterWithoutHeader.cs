/*
 * Subclasses XmlTextWriter so the XML declaration that WriteStartDocument normally writes can be
 * switched off for each instance through a constructor flag.
 */
using System.Xml;
using System.IO;


namespace Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder
{
    public class XmlWriterWithoutHeader : XmlTextWriter
    {
        private bool m_includeStartDocument = true;

        public XmlWriterWithoutHeader(TextWriter tw, bool includeStartDocument)
            : base(tw)
        {
            m_includeStartDocument = includeStartDocument;
        }

        public override void WriteStartDocument()
        {
            // When the flag is false the call does nothing, so no declaration is written.
            if (m_includeStartDocument)
            {
                base.WriteStartDocument();
            }
            
        }

    }
}
