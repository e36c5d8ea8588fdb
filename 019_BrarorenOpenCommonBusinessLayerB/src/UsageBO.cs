/*
 * Describes a usage category by key name and measured energy type, on top of the shared object
 * fields.
 */
using System;

using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class UsageBO : AObjectBO
        {
            #region Private Member

            private string m_KeyName;
            private MeasureDataType m_energyType;
            #endregion

            #region Public Properties

            public string KeyName
            {
                get { return m_KeyName; }
                set { m_KeyName = value; }
            }
            public MeasureDataType EnergyType
            {
                get { return m_energyType; }
                set { m_energyType = value; }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Leaves KeyName null and EnergyType at the enum's zero value.
            /// </summary>
            public UsageBO()
                : base()
            {
            }
            /// <summary>
            /// The key name also becomes the object's name, so both hold the same string.
            /// </summary>
            public UsageBO(int id, string keyname, MeasureDataType energytype)
                : base(id, keyname, String.Empty)
            {
                m_KeyName = keyname;
                m_energyType = energytype;
            }
            /// <summary>
            /// Use this when the displayed name differs from the key name; the base again receives
            /// an empty third argument.
            /// </summary>
            public UsageBO(int id, string name, string keyname, MeasureDataType energytype)
                : base(id, name, String.Empty)
            {
                m_KeyName = keyname;
                m_energyType = energytype;
            }
            #endregion
        }
}
