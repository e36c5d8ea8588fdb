/*
 * Runs pan/tilt/zoom and preset commands for a camera by finding its record in the data layer,
 * then asking the Device Engine held in m_Core for the device at that record's urn. When the
 * record is missing or the device is not a PTZCamera, the command does nothing. Preset commands
 * first load the preset record and take the camera from its text CameraID. Adding and updating
 * answer with the camera's preset list from VideoCameraGetPresetsList, and host name calls go
 * straight to HostName.
 */
using System.Collections.Generic;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.Engine.EngineInterface;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Pan/tilt/zoom and presets of the video cameras, handed to the PTZ camera device the Device
    /// Engine holds; host name changes go to the system's host name helper.
    /// </summary>
    public partial class HomeServerDevice
    {
        #region IVideoCamerasConfigurationService PTZ

        public void VideoCameraMove(int cameraID, PanTiltZoomAction action)
        {
            PTZCamera camera = GetPtzCamera(cameraID);
            if (camera != null)
                camera.Move(action);
        }

        public void VideoCameraZoom(int cameraID, ZoomAction action)
        {
            PTZCamera camera = GetPtzCamera(cameraID);
            if (camera != null)
                camera.Zoom(action);
        }

        public List<CameraPresetBO> VideoCameraAddPreset(int cameraID, string name, byte[] previewImage)
        {
            PTZCamera camera = GetPtzCamera(cameraID);
            if (camera != null)
                camera.AddPreset(name, previewImage);
            // The list is returned whether or not a PTZ camera was found, so it does not show that
            // the add took place.
            return VideoCameraGetPresetsList(cameraID);
        }

        public List<CameraPresetBO> VideoCameraUpdatePreset(int presetID, string name, byte[] previewImage, int order)
        {
            CameraPresetBO preset = DALAccessor.Instance.DataLayer.GetCameraPresetByID(presetID);
            // An unknown preset id yields null and changes nothing.
            if (preset == null)
                return null;
            preset.PresetName = name;
            preset.PreviewImage = previewImage;
            preset.Order = order;
            // CameraID is stored as text; int.Parse throws FormatException when it is not an
            // integer.
            int cameraID = int.Parse(preset.CameraID);
            PTZCamera camera = GetPtzCamera(cameraID);
            // Without a PTZ camera the edited name, image and order stay on this local record
            // only; nothing here stores them.
            if (camera != null)
                camera.UpdatePreset(preset);
            return VideoCameraGetPresetsList(cameraID);
        }

        public void VideoCameraDeletePreset(int presetID)
        {
            CameraPresetBO preset = DALAccessor.Instance.DataLayer.GetCameraPresetByID(presetID);
            // A missing preset leaves camera null, so the delete is skipped.
            PTZCamera camera = preset != null ? GetPtzCamera(int.Parse(preset.CameraID)) : null;
            if (camera != null)
                camera.DeletePreset(preset);
        }

        public void VideoCameraGotoPreset(int presetID)
        {
            CameraPresetBO preset = DALAccessor.Instance.DataLayer.GetCameraPresetByID(presetID);
            PTZCamera camera = preset != null ? GetPtzCamera(int.Parse(preset.CameraID)) : null;
            if (camera != null)
                camera.GotoPreset(presetID);
        }

        /// <summary>
        /// The PTZ camera device of this camera ID, or null when the camera is unknown or not PTZ.
        /// </summary>
        private PTZCamera GetPtzCamera(int cameraID)
        {
            CameraBOV4 cameraBO = DALAccessor.Instance.DataLayer.GetCameraByID(cameraID);
            if (cameraBO == null)
                return null;
            // The core entry is cast directly to IDeviceEngine, while "as" turns a device of
            // another kind into null.
            return ((IDeviceEngine)m_Core["DeviceEngine"])[cameraBO.Urn] as PTZCamera;
        }

        #endregion

        #region ISystemConfigurationServiceV3 host name

        public HostNameErrorCode SetHostName(string newHostName)
        {
            return HostName.SetHostName(newHostName);
        }

        public HostNameErrorCode RestoreHostName()
        {
            return HostName.RestoreHostName();
        }

        #endregion
    }
}
