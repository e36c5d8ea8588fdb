namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// Error codes the custom resource manager returns in its results: success is zero, failures negative.
    /// </summary>
    public enum ErrorCode
    {
        NoError = 0,
        GenericError = -1,
        ResourceInfoNull = -2,
        CustomBackgroundTooLargeToBeUploaded = -3,
        CustomIconTooLargeToBeUploaded = -4,
        ErrorOnResourceServer = -5,
        CustomResourceInUse = -6,
        ResourceDeletionError = -7,
        CustomResourceNotFound = -8,
        MissingCustomResourceCriterion = -9,
        ResourceTransferEngineUnknownError = -10
    }

    /// <summary>
    /// Result codes the camera preset resource manager returns: success is zero, failures negative.
    /// </summary>
    public enum ResultCode : short
    {
        OK = 0,
        WrongEngineCall = -1,
        AresInvalidOrMissingConfiguration = -2,
        AresInvalidCriteria = -3,
        CameraPresetReadError = -4,
        ATMUnknownOrMissingParameter = -5
    }
}
