/*
 * Wraps a single HouseStatusState value so it can be passed as an object; it is set at
 * construction and can be replaced later through HouseStatus.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class HouseStatusBO
    {

        private HouseStatusState m_HouseStatus;

        public HouseStatusState HouseStatus
        {
            get { return m_HouseStatus; }
            set { m_HouseStatus = value; }
        }

        public HouseStatusBO(HouseStatusState houseStatus)
        {
            m_HouseStatus = houseStatus;
        }
    }
}
