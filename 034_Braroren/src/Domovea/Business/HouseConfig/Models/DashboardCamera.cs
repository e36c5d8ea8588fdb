/*
 * Records which cameras the dashboard shows, as a list of URNs, together with a flag telling
 * whether they are displayed. It converts to and from XML made of a Cameras root with an
 * IsDisplayed attribute and one Camera child per URN, held in its Urn attribute.
 * BuildDashboardCamera parses text into a new instance through Load, and BuildXml, ToString and
 * GetXMLDashboardCamera produce that text again. Equals compares the flag and the URNs without
 * regard to order.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    /// <summary>
    /// NotificationObject on the CameraViewModel that is part of the Dashboard camera(s).
    /// This will define camera to be display on the dashboad and if they must be visible or not
    /// </summary>
    public class DashboardCamera : NotificationObject
    {
        /// <summary>
        /// Starts as an empty list, so CameraUrnList is null only if the setter is given null.
        /// </summary>
        private List<string> m_CameraUrnList = new List<string>();

        private const string XmlCameras = "Cameras";
        private const string XmlCamera = "Camera";
        private const string XmlIsDisplayed = "IsDisplayed";
        private const string XmlUrn = "Urn";


        /// <summary>
        /// If Dashboard camera are visible
        /// </summary>
        private bool m_IsDisplayed;
        public bool IsDisplayed
        {
            get { return m_IsDisplayed; }
            set
            {
                if (m_IsDisplayed == value)
                    return;

                m_IsDisplayed = value;
                RaisePropertyChanged(() => IsDisplayed);
            }
        }

        /// <summary>
        /// List of all cameras URN
        /// </summary>
        public List<string> CameraUrnList
        {
            get { return m_CameraUrnList; }
            set
            {
                if (m_CameraUrnList == value)
                    return;

                m_CameraUrnList = value;
                RaisePropertyChanged(() => CameraUrnList);
            }
        }

        /// <summary>
        /// Build dashboardCamera from an xml content.
        /// </summary>
        /// <param name="dashboardCameraContent"></param>
        /// <returns>dashboardCamera</returns>
        public static DashboardCamera BuildDashboardCamera(string dashboardCameraContent)
        {
            // Null or empty content returns this default instance: not displayed, with no URNs.
            var newCameraDashboard = new DashboardCamera();

            if (!string.IsNullOrEmpty(dashboardCameraContent))
            {
                // Any failure returns null rather than a partly filled object. Failures include
                // malformed XML and a missing IsDisplayed or Urn attribute, since reading .Value
                // from a missing attribute throws.
                try
                {
                    var doc = XDocument.Parse(dashboardCameraContent);
                    newCameraDashboard.Load(doc);
                }
                catch (System.Exception)
                {
                    return null;
                }
            }

            return newCameraDashboard;
        }

        /// <summary>
        /// Return an xml content build from a DashboardCamera
        /// </summary>
        /// <param name="dashboardCamera"></param>
        /// <returns></returns>
        public static string GetXMLDashboardCamera(DashboardCamera dashboardCamera)
        {
            // A null argument yields an empty string, and BuildDashboardCamera turns that back
            // into a default instance.
            var doc = string.Empty;

            if (dashboardCamera != null)
            {
                doc = dashboardCamera.ToString();
            }

            return doc;
        }

        private void Load(XDocument xDoc)
        {
            // Clearing first means a load replaces the URNs instead of adding to them.
            m_CameraUrnList.Clear();
            if (xDoc.Root != null)
            {
                // The root's name is not checked. bool.TryParse accepts "true" or "False" in any
                // case, but a value such as "yes" leaves false. The field is written directly, so
                // no notification is raised.
                bool.TryParse(xDoc.Root.Attribute(XmlIsDisplayed).Value, out m_IsDisplayed);

                // Every child element is taken as a camera whatever its name, and each one must
                // have a Urn attribute.
                foreach (var camera in xDoc.Root.Elements())
                {
                    CameraUrnList.Add(camera.Attribute(XmlUrn).Value);
                }
            }
        }

        public string BuildXml()
        {
            // XAttribute writes the bool as "true" or "false", which bool.TryParse in Load reads
            // back.
            var camerasNode = new XElement(XmlCameras, new XAttribute(XmlIsDisplayed, IsDisplayed));
            CameraUrnList.ForEach(cameraUrn => camerasNode.Add(new XElement(XmlCamera, new XAttribute(XmlUrn, cameraUrn))));

            // ReadOuterXml returns the markup of the reader's current node. MoveToContent first
            // places the reader on the Cameras element, so the result is that whole element as a
            // string.
            var reader = camerasNode.CreateReader();
            reader.MoveToContent();

            return reader.ReadOuterXml();
        }

        public override string ToString()
        {
            return BuildXml();
        }

        /// <summary>
        /// obj must not be null. The test is count plus containment, so order is ignored but
        /// repeats are not counted: ["a","a","b"] and ["a","b","b"] compare equal. This overload
        /// does not override object.Equals.
        /// </summary>
        public bool Equals(DashboardCamera obj)
        {
            if (IsDisplayed != obj.IsDisplayed)
                return false;

            if (CameraUrnList.Count != obj.CameraUrnList.Count)
                return false;

            return CameraUrnList.All(urn => obj.CameraUrnList.Contains(urn));
        }
    }
}
