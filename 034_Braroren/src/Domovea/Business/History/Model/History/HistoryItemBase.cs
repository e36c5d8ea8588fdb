using System;
using Braroren.Domovea.Helpers.History.Model;

namespace Braroren.Domovea.Business.History.Model.History
{
  ///<summary>
  ///Base class for history data
  ///</summary>
  public abstract class HistoryItemBase
  {

    #region Constants

    /// <summary>
    /// Attribute text used to mark an invalid value in XML.
    /// </summary>
    public const string InvalidXmlAttribute = "invalid";

    #endregion

    #region Properties

    public DateTime BeginDate { get; protected set; }

    /// <summary>
    /// State of the value (valid unless flagged otherwise).
    /// </summary>
    public HistoryValueState State { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Serialize and Deserialize work on XML text; Merge should only be called when CanMerged
    /// returns true.
    /// </summary>
    public abstract string Serialize();

    public abstract void Deserialize(string datas);

    public abstract Boolean CanMerged(HistoryItemBase item);

    public abstract void Merge(HistoryItemBase item);

    #endregion
  }
}
