/*
 * Extends MethodResult with a ChangeCodeResult value that is fixed at construction and exposed
 * read-only.
 */
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ChangeCodeMethodResult : MethodResult
    {
        #region fields

        private ChangeCodeResult m_ChangeCodeResult;

        #endregion

        #region properties

        /// <summary>
        /// Has a getter only, so getting a different value means building a new instance.
        /// </summary>
        public ChangeCodeResult Result { get { return m_ChangeCodeResult; } }

        #endregion

        #region constructors

        public ChangeCodeMethodResult(ChangeCodeResult result)
        {
            m_ChangeCodeResult = result;
        }

        #endregion
    }
}
