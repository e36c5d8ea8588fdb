/*
 * Identifies an object in the cache by a family name and an object name, both starting as empty
 * strings. Equality compares the two names separately, while the hash and ToString use their
 * concatenation.
 */
namespace Braroren.Domovea.Business.Caching.Models
{
  ///<summary>
  ///id structure used by caching
  ///</summary>
  public class StoreId
  {
    #region private fields

    private string m_FamilyName = string.Empty;
    private string m_ObjectName = string.Empty;

    #endregion

    #region Properties

    ///<summary>
    ///type name of store
    ///</summary>
    public string FamilyName
    {
      get
      {
        return m_FamilyName;
      }
      set
      {
        m_FamilyName = value;
      }
    }

    ///<summary>
    ///name of the object in caching
    ///</summary>
    public string ObjectName
    {
      get
      {
        return m_ObjectName;
      }
      set
      {
        m_ObjectName = value;
      }
    }

    #endregion

    #region overriden methods

    public override bool Equals(object obj)
    {
      var equal = obj as StoreId;
      // A null or a non-StoreId argument gives false; otherwise both names must match exactly,
      // case-sensitively.
      return equal != null &&
        (equal.FamilyName.Equals(FamilyName) && equal.ObjectName.Equals(ObjectName));
    }

    public override int GetHashCode()
    {
      // Concatenation can collide: "ab"+"c" and "a"+"bc" hash alike yet are unequal, which is
      // allowed because Equals compares each name.
      return (m_FamilyName + m_ObjectName).GetHashCode();
    }

    public override string ToString()
    {
      return m_FamilyName + m_ObjectName;
    }

    #endregion
  }
}
