/*
 * Wraps a WeekModelItem for display and turns it into a name the user can read. The reserved
 * default week name is replaced by a localized string. UpdateCulture refreshes that name after a
 * language change.
 */
using System.Globalization;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Programs.ViewModels.Calendar
{
    public class WeekModelItemViewModel : BrarorenViewModelBase
    {
        private WeekModelItem m_WeekModelInfos;

        public WeekModelItemViewModel(WeekModelItem weekModel)
        {
            m_WeekModelInfos = weekModel;
        }

        public WeekModelItem WeekModelInfos
        {
            get
            {
                return m_WeekModelInfos;
            }
            private set
            {
                // Returning early on an equal value avoids raising a change notification when
                // nothing changed.
                if (m_WeekModelInfos == value)
                {
                    return;
                }

                m_WeekModelInfos = value;
                RaisePropertyChanged(() => WeekModelInfos);
            }

        }

        public string WeekModelName
        {
            get
            {
                if(WeekModelInfos == null)
                {
                    return string.Empty;
                }
                else if (WeekModelInfos.Name == "_defaultweek")
                {
                    return SequencesResources.ProgramsDefaultWeekName;
                }
                else
                {
                    return WeekModelInfos.Name;
                }
            }
        }

        public void UpdateCulture(CultureInfo cultureInfo)
        {
            // Raising the change for WeekModelName makes bound views re-read it, so the default
            // week's localized name is looked up again in the new culture.
            RaisePropertyChanged(() => WeekModelName);
        }
    }
}
