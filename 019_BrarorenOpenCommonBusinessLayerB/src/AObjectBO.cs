using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Base class for all business objects
  /// </summary>
  [DataContract]
  public abstract class AObjectBO : IObjectBO
  {
    protected int m_ID;
    protected string m_Icon;
    protected string m_Name;

    /// <summary>
    /// Create and instance of the AObjectBO class
    /// </summary>
    public AObjectBO() { }

    /// <summary>
    /// Create and instance of the AObjectBO class without icon
    /// </summary>
    /// <param name="id"> Id of the current object (an unique Identifier)</param>
    /// <param name="name"> Name of the current object </param>
    public AObjectBO(int id, string name)
      : this(id, name, null)
    {
    }

    /// <summary>
    /// Create and instance of the AObjectBO class
    /// </summary>
    /// <param name="id"> Id of the current object (an unique Identifier)</param>
    /// <param name="name"> Name of the current object </param>
    /// <param name="icon"> Icon of the current object </param>
    public AObjectBO(int id, string name, string icon)
    {
      m_ID = id;
      m_Icon = icon;
      m_Name = name;
    }

    /// <summary>
    /// ID is serialized even though its setter is private; the data contract serializer can still
    /// write it when it rebuilds an object.
    /// </summary>
    [DataMember]
    public int ID 
    {
      get { return m_ID; }
      private set { m_ID = value; }
    }
    [DataMember]
    public string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }
    [DataMember]
    public string Icon
    {
      get { return m_Icon; }
      set { m_Icon = value; }
    }

    /// <summary>
    /// Overrides to string to the property name
    /// </summary>
    /// <returns>property name</returns>
    public override string ToString()
    {
      // A null name gives an empty string, so list and combo displays never show the type name.
      if (m_Name == null) return string.Empty;
      return m_Name;
    }

    /// <summary>
    /// The only public way to change ID after construction, since the property setter is private.
    /// </summary>
    public void SetID(int id)
    {
      ID = id;
    }
  }
}
