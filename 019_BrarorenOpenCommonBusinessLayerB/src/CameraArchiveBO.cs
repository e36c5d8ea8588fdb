using System;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Represents the archive recorder for cameras
  /// </summary>
  public class CameraArchiveBO
  {
    /// <summary>
    /// Archive recorder id (unique)
    /// </summary>
    protected int m_ID;

    /// <summary>
    /// Archive file camera URN (references one of the saved cameras in Servers (Cameras/ActiveCameras))
    /// </summary>
    protected string m_CameraUrn;

    /// <summary>
    /// Camera Name
    /// </summary>
    protected string m_CameraName;

    /// <summary>
    /// Archive file date
    /// </summary>
    protected DateTime m_Date;

    /// <summary>
    /// Camera Name
    /// </summary>
    public string CameraName { get { return m_CameraName; } }

    /// <summary>
    /// Archive file camera URN (references one of the saved cameras in Servers (Cameras/ActiveCameras))
    /// </summary>
    public string CameraUrn { get { return m_CameraUrn; } }

    /// <summary>
    /// Archive file date
    /// </summary>
    public DateTime Date { get { return m_Date; } }

    /// <summary>
    /// Archive file ID (Internal use only, should not be accessed from the API!)
    /// </summary>
    public int ID { get { return m_ID; } }

    /// <summary>
    /// Create a new instance of a CameraArchiveBO
    /// </summary>
    /// <param name="id">Archive recorder id (unique)</param>
    /// <param name="cameraUrn">Archive file camera URN (references one of the saved cameras in Servers (Cameras/ActiveCameras))</param>
    /// <param name="date">Archive file date</param>
    /// <param name="cameraName">Camera Name</param>
    public CameraArchiveBO(int id, string cameraUrn, DateTime date, string cameraName)
    {
      m_ID = id;
      m_CameraUrn = cameraUrn;
      m_CameraName = cameraName;
      m_Date = date;
    }

    /// <summary>
    /// Parameterless constructor leaves every field at its default: ID 0, null URN and name, and
    /// DateTime.MinValue for the date.
    /// </summary>
    public CameraArchiveBO() { }

    public override bool Equals( object obj )
    {
      // Two archives are equal only when name, URN, date and ID all match; any one difference
      // makes them unequal.
      bool ret = true;
      if( obj == null ) ret = false;
      else if( !( obj is CameraArchiveBO ) ) ret = false;
      else if( ( ( CameraArchiveBO )obj ).CameraName != this.CameraName ) ret = false;
      else if( ( ( CameraArchiveBO )obj ).CameraUrn != this.CameraUrn ) ret = false;
      else if( ( ( CameraArchiveBO )obj ).Date != this.Date ) ret = false;
      else if( ( ( CameraArchiveBO )obj ).ID != this.ID ) ret = false;
      return ret;
    }

    public override int GetHashCode()
    {
      // Equal archives give equal hash codes, because the hash comes from the same fields
      // compared above.
      unchecked
      {
        int hash = m_ID;
        hash = hash * 31 + ( m_CameraUrn != null ? m_CameraUrn.GetHashCode() : 0 );
        hash = hash * 31 + ( m_CameraName != null ? m_CameraName.GetHashCode() : 0 );
        hash = hash * 31 + m_Date.GetHashCode();
        return hash;
      }
    }
  }
}
