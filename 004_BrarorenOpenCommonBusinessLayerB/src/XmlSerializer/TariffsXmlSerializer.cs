/*
 * Converts PortalTariffBO objects into Tariff elements with Id, Name and Cost attributes under a
 * Tariffs root. It keeps an existing Tariffs tree in step with additions, removals and changes. It
 * follows the same pattern as the camera serializer but identifies tariffs by Id instead of Urn,
 * and a change is a removal by Id followed by an append at the end.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    public class TariffsXmlSerializer : ISerializer<PortalTariffBO>
    {
        #region Fields

        private const string XML_ROOT_NODE = "Tariffs";
        private const string XML_TARIFF_NODE = "Tariff";
        private const string XML_TARIFF_ID_ATTRIBUTE = "Id";
        private const string XML_TARIFF_NAME_ATTRIBUTE = "Name";
        private const string XML_TARIFF_COST_ATTRIBUTE = "Cost";

        #endregion

        #region Public/Protected Methods

        /// <summary>
        /// Tariffs appear in list order. An empty list yields an empty Tariffs element, and a null
        /// list throws.
        /// </summary>
        public XElement Serialize(List<PortalTariffBO> objectsToSerialize)
        {
            var tariffs = new XElement(XML_ROOT_NODE);
            objectsToSerialize.ForEach(profile => tariffs.Add(Serialize(profile)));
            return tariffs;
        }

        /// <summary>
        /// The tree is edited in place and returned, and null comes back as null. For Changed, the
        /// re-append is skipped when the element is not named Tariffs, which leaves the tariff
        /// removed.
        /// </summary>
        public XElement UpdateXml(XElement originalXml, PortalTariffBO updatedTariff, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.Added:
                        AddElement(originalXml, updatedTariff);
                        break;
                    case ChangeActionEvent.Removed:
                        RemoveElement(originalXml, updatedTariff);
                        break;
                    case ChangeActionEvent.Changed:
                        RemoveElement(originalXml, updatedTariff);
                        AddElement(originalXml, updatedTariff);
                        break;
                }
            }
            return originalXml;
        }

        #endregion

        #region Private Methods

        private XElement Serialize(PortalTariffBO tariff)
        {
            var tariffElement = new XElement(XML_TARIFF_NODE);
            var id = new XAttribute(XML_TARIFF_ID_ATTRIBUTE, tariff.Id);
            var name = new XAttribute(XML_TARIFF_NAME_ATTRIBUTE, tariff.Name);
            // Invariant formatting keeps "." as the decimal separator, so a cost of 0.15 is
            // written "0.15" even under a culture that would print "0,15". The value then reads
            // back the same on any machine.
            var cost = new XAttribute(XML_TARIFF_COST_ATTRIBUTE, tariff.Cost.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            tariffElement.Add(id, name, cost);
            return tariffElement;
        }

        /// <summary>
        /// Appends only to an element named Tariffs, and ignores a null tariff.
        /// </summary>
        private void AddElement(XElement originalXml, PortalTariffBO tariffToAdd)
        {
            if (originalXml != null && tariffToAdd != null && originalXml.Name == XML_ROOT_NODE)
            {
                originalXml.Add(Serialize(tariffToAdd));
            }
        }

        /// <summary>
        /// Compares the Id attribute text with the tariff's Id as text, so Id 7 matches "7"
        /// exactly. Only the first matching Tariff anywhere below the root is removed, and no match
        /// leaves the tree unchanged.
        /// </summary>
        private void RemoveElement(XElement originalXml, PortalTariffBO tariffToRemove)
        {
            if (originalXml != null && tariffToRemove != null)
            {
                var tariffElement =
                    originalXml.Descendants(XML_TARIFF_NODE).Where(seq =>
                                                                   seq.Attribute(XML_TARIFF_ID_ATTRIBUTE).Value ==
                                                                   tariffToRemove.Id.ToString()).FirstOrDefault();

                if (tariffElement != null)
                {
                    tariffElement.Remove();
                }
            }
        }

        #endregion
    }
}
