/*
 * Pairs one ProgramState with the ids of the programs in that state, and raises PropertyChanged
 * when either property is replaced by a different value.
 */
using System.Collections.Generic;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.TimeProgrammation.Model
{
    public class ProgramIdsByStateItem : NotificationObject
    {
        #region Items

        private ProgramState m_State;
        private List<int> m_ProgramIds;

        #endregion Items

        #region Properties

        public ProgramState State
        {
            get { return m_State; }

            set
            {
                if (m_State == value) { return; }

                m_State = value;
                this.RaisePropertyChanged(() => this.State);
            }
        }

        public List<int> ProgramIds
        {
            get { return m_ProgramIds; }

            set
            {
                // Compares references only, so assigning the same list again, or adding or
                // removing ids in it, raises no notification.
                if (m_ProgramIds == value) { return; }

                m_ProgramIds = value;
                this.RaisePropertyChanged(() => this.ProgramIds);
            }
        }

        #endregion Properties
    }
}
