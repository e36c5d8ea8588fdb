using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A named measurement group tied to one MeasureDataType. The base icon is always an empty
    /// string when built from values.
    /// </summary>
    public class EnergyGatheringBO : AObjectBO
    {
        #region Attributes
        private MeasureDataType m_EnergyType;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// Gets or sets the type of the energy.
        /// </summary>
        /// <value>The type of the energy.</value>
        public MeasureDataType EnergyType
        {
          set { m_EnergyType = value;}
          get { return m_EnergyType;} 
        }
        #endregion Properties


        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="EnergyGatheringBO"/> class.
        /// </summary>
        public EnergyGatheringBO()
        { 
        }

      /// <summary>
      /// Initializes a new instance of the <see cref="EnergyGatheringBO"/> class.
      /// </summary>
      /// <param name="id">The id.</param>
      /// <param name="name">The name.</param>
      /// <param name="energytype">The type of the energy.</param>
        public EnergyGatheringBO(Int32 id, string name,MeasureDataType energytype)
            : base(id, name, String.Empty)
        {
            m_EnergyType = energytype;
        }

      /// <summary>
      /// Initializes a new instance of the <see cref="EnergyGatheringBO"/> class.
      /// </summary>
      /// <param name="energyGathering">The energy gathering.</param>
        public EnergyGatheringBO(EnergyGatheringBO energyGathering)
        {
            // Copy constructor. It copies only ID, Name and EnergyType, and leaves the icon at the
            // base default. A null argument throws NullReferenceException.
            this.m_ID = energyGathering.ID;
            this.m_Name = energyGathering.Name;
            this.m_EnergyType = energyGathering.EnergyType;
        }
        #endregion Constructor(s)
    }
}
