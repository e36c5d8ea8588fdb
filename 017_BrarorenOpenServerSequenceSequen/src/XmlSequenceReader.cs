/*
 * Finds an element of a sequence definition by its id attribute, optionally limited to one element
 * name. It searches the given node's descendants in document order and returns the first match, or
 * null.
 */
using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public static class XmlSequenceReader
    {
        public static XElement FindNodeByID(XElement node, String nodeId, String type)
        {
            Thread.Sleep(80);
            XElement matchedElement = null;

            if (!String.IsNullOrEmpty(nodeId) && node != null)
            {
                if (!String.IsNullOrEmpty(type))
                {
                    // The id comparison is ordinal and case-sensitive; elements without an id
                    // attribute never match.
                    matchedElement = (from item in node.Descendants(type)
                                      where (string)item.Attribute("id") == nodeId
                                      select item).FirstOrDefault();
                }
                else
                {
                    matchedElement = (from item in node.Descendants()
                                      where (string)item.Attribute("id") == nodeId
                                      select item).FirstOrDefault();
                }
            }
            return matchedElement;
        }
    }
}
