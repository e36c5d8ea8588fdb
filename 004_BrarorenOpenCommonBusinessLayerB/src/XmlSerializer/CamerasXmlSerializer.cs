/*
 * Turns PortalCameraBO objects into LINQ to XML Camera elements under a Cameras root, and patches
 * an existing Cameras tree when a camera is added, removed or changed. Serialize on a list builds
 * a fresh tree, while UpdateXml edits the given element in place and returns that same instance.
 * Removal finds a camera by Urn, and adding appends a newly serialized element, so a change is
 * applied as a removal followed by an append.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    public class CamerasXmlSerializer : ISerializer<PortalCameraBO>
    {
        #region Fields

        private const string XML_ROOT_NODE = "Cameras";
        private const string XML_CAMERA_NODE = "Camera";
        private const string XML_CAMERA_ID_ATTRIBUTE = "Id";
        private const string XML_CAMERA_URN_ATTRIBUTE = "Urn";
        private const string XML_CAMERA_NAME_ATTRIBUTE = "Name";
        private const string XML_CAMERA_DESCRIPTION_ATTRIBUTE = "Description";
        private const string XML_CAMERA_BASICTYPE_ATTRIBUTE = "BasicType";
        private const string XML_CAMERA_ZOOM_ATTRIBUTE = "IsZoomEnabled";
        private const string XML_CAMERA_TILT_ATTRIBUTE = "IsTiltEnabled";
        private const string XML_CAMERA_PAN_ATTRIBUTE = "IsPanEnabled";
        private const string XML_CAMERA_PRESET_ATTRIBUTE = "IsPresetEnabled";
        private const string XML_CAMERA_ICONID_ATTRIBUTE = "IconId";
        private const string XML_CAMERA_AUTHENTICATE_ATTRIBUTE = "Authenticate";
        private const string XML_CAMERA_LOGIN_ATTRIBUTE = "Login";
        private const string XML_CAMERA_PASSWORD_ATTRIBUTE = "Password";
        private const string XML_CAMERA_DISTANTACCESSACTIVATED_ATTRIBUTE = "DistantAccessActivated";
        private const string XML_CAMERA_DISTANTSTILLIMAGEURL_ATTRIBUTE = "DistantStillImageUrl";
        private const string XML_CAMERA_DISTANTSTREAMURL_ATTRIBUTE = "DistantStreamUrl";
        /// <summary>
        /// Preset elements reuse the Id and Name attribute names defined for cameras, with Order
        /// added.
        /// </summary>
        private const string XML_CAMERA_PRESET_ORDER_ATTRIBUTE = "Order";
        private const string XML_CAMERAPRESETLIST_NODE = "CameraPresets";
        private const string XML_CAMERAPRESET_NODE = "CameraPreset";
        private const string XML_CAMERA_IS_DOORPHONE = "IsDoorphone";
        private const string XML_CAMERA_BELL_URN = "BellUrn";
        private const string XML_CAMERA_DISPLAY_PULSE = "DisplayPulse";
        private const string XML_CAMERA_PULSE_URN = "PulseUrn";
        private const string XML_CAMERA_DISPLAY_LIGHT = "DisplayLight";
        private const string XML_CAMERA_LIGHT_URN = "LightUrn";

        #endregion

        #region Public/Protected Methods

        /// <summary>
        /// The output keeps the list order. An empty list gives an empty Cameras element, and a
        /// null list throws.
        /// </summary>
        public XElement Serialize(System.Collections.Generic.List<PortalCameraBO> objectsToSerialize)
        {
            var cameras = new XElement(XML_ROOT_NODE);
            objectsToSerialize.ForEach(camera => cameras.Add(Serialize(camera)));
            return cameras;
        }

        /// <summary>
        /// Modifies originalXml in place. A null tree is returned as null, and action values other
        /// than Added, Removed and Changed leave the tree untouched.
        /// </summary>
        public XElement UpdateXml(XElement originalXml, PortalCameraBO updatedCamera, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.Added:
                        AddElement(originalXml, updatedCamera);
                        break;
                    case ChangeActionEvent.Removed:
                        RemoveElement(originalXml, updatedCamera);
                        break;
                    // The element with the same Urn is removed and a fresh one appended, so the
                    // changed camera moves to the end of its parent. If originalXml is not named
                    // Cameras, the removal still happens but the append is skipped, so the camera
                    // disappears from the tree.
                    case ChangeActionEvent.Changed:
                        RemoveElement(originalXml, updatedCamera);
                        AddElement(originalXml, updatedCamera);
                        break;
                }
            }
            return originalXml;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every scalar property becomes an attribute, and bool values are written as "true" or
        /// "false". XAttribute throws ArgumentNullException on a null value, so string properties
        /// such as Urn, Login and the URLs must be non-null.
        /// </summary>
        private XElement Serialize(PortalCameraBO camera)
        {
            var cameraElement = new XElement(XML_CAMERA_NODE);
            var id = new XAttribute(XML_CAMERA_ID_ATTRIBUTE, camera.Id);
            var urn = new XAttribute(XML_CAMERA_URN_ATTRIBUTE, camera.Urn);
            var name = new XAttribute(XML_CAMERA_NAME_ATTRIBUTE, camera.Name);
            var description = new XAttribute(XML_CAMERA_DESCRIPTION_ATTRIBUTE, camera.Description);
            var basicType = new XAttribute(XML_CAMERA_BASICTYPE_ATTRIBUTE, camera.BasicType);
            var enableZoom = new XAttribute(XML_CAMERA_ZOOM_ATTRIBUTE, camera.IsZoomEnabled);
            var enablePan = new XAttribute(XML_CAMERA_PAN_ATTRIBUTE, camera.IsPanEnabled);
            var enableTilt = new XAttribute(XML_CAMERA_TILT_ATTRIBUTE, camera.IsTiltEnabled);
            var enablePreset = new XAttribute(XML_CAMERA_PRESET_ATTRIBUTE, camera.IsPresetEnabled);
            var iconId = new XAttribute(XML_CAMERA_ICONID_ATTRIBUTE, camera.IconId);
            var authenticate = new XAttribute(XML_CAMERA_AUTHENTICATE_ATTRIBUTE, camera.Authenticate);
            var login = new XAttribute(XML_CAMERA_LOGIN_ATTRIBUTE, camera.Login);
            var password = new XAttribute(XML_CAMERA_PASSWORD_ATTRIBUTE, camera.Password);
            var distantAccessActivated = new XAttribute(XML_CAMERA_DISTANTACCESSACTIVATED_ATTRIBUTE,
                                                        camera.DistantAccessActivated);
            var distantStillImageUrl = new XAttribute(XML_CAMERA_DISTANTSTILLIMAGEURL_ATTRIBUTE,
                                                      camera.DistantStillImageUrl);
            var distantStreamUrl = new XAttribute(XML_CAMERA_DISTANTSTREAMURL_ATTRIBUTE, camera.DistantStreamUrl);
            // Presets go into a nested CameraPresets element, one CameraPreset per entry, in the
            // order of the CameraPreset list. That list must not be null, and an empty list still
            // produces an empty CameraPresets element.
            var presetsList = new XElement(XML_CAMERAPRESETLIST_NODE);
            camera.CameraPreset.ForEach(preset =>
                                            {
                                                var presetElement = new XElement(XML_CAMERAPRESET_NODE);
                                                var presetId = new XAttribute(XML_CAMERA_ID_ATTRIBUTE, preset.Id);
                                                var presetName = new XAttribute(XML_CAMERA_NAME_ATTRIBUTE, preset.Name);
                                                var presetOrder = new XAttribute(XML_CAMERA_PRESET_ORDER_ATTRIBUTE,
                                                                                 preset.Order);
                                                presetElement.Add(presetId, presetName, presetOrder);
                                                presetsList.Add(presetElement);
                                            });
            var isDoorPhone = new XAttribute(XML_CAMERA_IS_DOORPHONE, camera.IsDoorPhone);
            var bellUrn = new XAttribute(XML_CAMERA_BELL_URN, camera.BellUrn);
            var displayPulse = new XAttribute(XML_CAMERA_DISPLAY_PULSE, camera.DisplayPulseButton);
            var pulseUrn = new XAttribute(XML_CAMERA_PULSE_URN, camera.PulseButtonUrn);
            var displayLight = new XAttribute(XML_CAMERA_DISPLAY_LIGHT, camera.DisplayLightButtons);
            var lightUrn = new XAttribute(XML_CAMERA_LIGHT_URN, camera.LightUrn);
            // LINQ to XML keeps attributes and child elements apart. CameraPresets therefore
            // becomes the camera's only child element, wherever it appears in this argument list.
            cameraElement.Add(id, urn, name, description, basicType, enableZoom, enablePan, enableTilt, enablePreset,
                              iconId, authenticate, login, password, distantAccessActivated, distantStillImageUrl,
                              distantStreamUrl,presetsList, isDoorPhone, bellUrn, displayPulse, pulseUrn,
                              displayLight, lightUrn);
            return cameraElement;
        }

        /// <summary>
        /// Appends only when the target is the Cameras root itself. Any other element is left
        /// unchanged, and a null camera is ignored.
        /// </summary>
        private void AddElement(XElement originalXml, PortalCameraBO cameraToAdd)
        {
            if (originalXml != null && cameraToAdd != null && originalXml.Name == XML_ROOT_NODE)
            {
                originalXml.Add(Serialize(cameraToAdd));
            }
        }

        /// <summary>
        /// Descendants searches the whole subtree, not only direct children, and the Urn comparison
        /// is an exact, case-sensitive string match. Only the first matching Camera is removed, so
        /// further elements with the same Urn remain, and no match leaves the tree unchanged.
        /// </summary>
        private void RemoveElement(XElement originalXml, PortalCameraBO cameraToRemove)
        {
            if (originalXml != null && cameraToRemove != null)
            {
                var cameraElement =
                    originalXml.Descendants(XML_CAMERA_NODE).Where(cam =>
                                                                   cam.Attribute(XML_CAMERA_URN_ATTRIBUTE).Value ==
                                                                   cameraToRemove.Urn).FirstOrDefault();

                if (cameraElement != null)
                {
                    cameraElement.Remove();
                }
            }
        }
        #endregion
    }
}
