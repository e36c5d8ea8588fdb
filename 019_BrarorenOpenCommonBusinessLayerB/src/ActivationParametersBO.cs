namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Contains all activation code parameters
  /// </summary>
  public class ActivationParametersBO 
  {
    #region Members
    string m_ActivationCode;
    string m_SerialNumber;
    #endregion

    #region Properties

    public string ActivationCode
    {
      get { return m_ActivationCode; }
      set { m_ActivationCode = value; }
    }

    public string SerialNumber
    {
      get { return m_SerialNumber; }
      set { m_SerialNumber = value; }
    }

    #endregion
 
    /// <summary>
    /// Create an instance of the ActivationParameters class
    /// </summary>
    public ActivationParametersBO()
    {
      // Start with empty strings rather than null so readers of a default instance can use both
      // values without a null check.
      m_ActivationCode = string.Empty;
      m_SerialNumber = string.Empty;
    }

    /// <summary>
    /// Create an instance of the ActivationParameters class
    /// </summary>
    /// <param name="serialNumber">the serial number of the device</param>
    /// <param name="activationCode">the activation code</param>
    public ActivationParametersBO(string serialNumber, string activationCode)
    {
      // No check is made here, so either value may be stored as null if the caller passes null.
      m_ActivationCode = activationCode;
      m_SerialNumber = serialNumber;
    }

  }
}
