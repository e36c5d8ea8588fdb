/*
 * Pairs one ProgramState with the TimeProgramItemLight programs in that state, and raises
 * PropertyChanged when either property is replaced by a different value.
 */
using System.Collections.Generic;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.TimeProgrammation.Model
{
    public class ProgramsByStateItem : NotificationObject
    {
        #region Items

        private ProgramState m_State;
        private List<TimeProgramItemLight> m_Programs;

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

        public List<TimeProgramItemLight> Programs
        {
            get { return m_Programs; }

            set
            {
                // Compares references only, so editing the current list in place, or assigning it
                // again, raises no PropertyChanged.
                if (m_Programs == value) { return; }

                m_Programs = value;
                this.RaisePropertyChanged(() => this.Programs);
            }
        }

        #endregion Properties
    }
}
