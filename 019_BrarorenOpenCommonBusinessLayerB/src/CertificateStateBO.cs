using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
   /// <summary>
   /// Encapsulates the information concerning the current certificate's state.
   /// </summary>
   [DataContract(Name = "certificateState")]
   public class CertificateStateBO
   {
      #region Properties

      /// <summary>
      /// Property that tells whether a deletion is scheduled or not.
      /// </summary>
      [DataMember(Name = "certificateDeleteAction", IsRequired = true)]
      public Boolean CertificateDeleteAction { get; set; }

      /// <summary>
      /// Property that tells whether the deletion is the result of a deletion of a house or an anchor.
      /// </summary>
      [DataMember(Name = "houseDeleted", IsRequired = false)]
      public Boolean HouseDeleted { get; set; }

      /// <summary>
      /// Explanation on why a deletion is scheduled.
      /// </summary>
      [DataMember(Name = "deleteCause", IsRequired = true)]
      public CertificateDeleteCause DeleteCause { get; set; }

      /// <summary>
      /// In some cases a more detailed explanation is available.
      /// </summary>
      [DataMember(Name = "deleteCauseExplanation", IsRequired = false)]
      public String DeleteCauseExplanation { get; set; }

      #endregion
   }
}
