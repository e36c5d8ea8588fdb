/*
 * Two transfer directions; Request aliases Upload, and the other three alias Download.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    public enum TransferType
    {
        Download,
        Upload,
        Request = Upload,
        Response = Download,
        GetResource = Download,
        Push = Download
    }
}
