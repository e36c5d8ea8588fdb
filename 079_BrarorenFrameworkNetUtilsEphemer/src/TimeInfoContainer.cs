using System;

namespace Braroren.Framework.NetUtils.Ephemeride
{
    /// <summary>
    /// Container contenant l'ensemble des informations calculer pour une localisation
    /// et par conséquent sont résultat est trés spécifique à une position et peux
    /// aussi être dépendant d'une date
    /// </summary>
    public class TimeInfoContainer
    {
        #region FIELDS

        /// <summary>
        /// Values are set once in the constructor and never change. All times are in the zone held
        /// by m_TimeZone, and a time that could not be computed holds DateTime.MaxValue.
        /// </summary>
        private DateTime m_MidnightTime;
        private DateTime m_NoonTime;
        private DateTime m_SunriseTime;
        private DateTime m_SunsetTime;
        private TimeZoneInfo m_TimeZone;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Permet de connaitre l'heure du milieu de la nuit en fonction de l'emplacement et du temps a t
        /// </summary>
        public DateTime MidnightTime
        {
            get
            {
                return m_MidnightTime;
            }
        }

        /// <summary>
        /// Permet de connaitre l'heure a laquelle la lumière du jour est au plus haut en fonction 
        /// de l'emplacement et du temps a t
        /// </summary>
        public DateTime NoonTime
        {
            get
            {
                return m_NoonTime;
            }
        }

        /// <summary>
        /// Permet de connaitre l'heure du levé du soleil en fonction de l'emplacement et du temps a t
        /// </summary>
        public DateTime SunriseTime
        {
            get
            {
                return m_SunriseTime;
            }
        }

        /// <summary>
        /// Permet de connaitre l'heure du couché du soleil en fonction de l'emplacement et du temps a t
        /// </summary>
        public DateTime SunsetTime
        {
            get
            {
                return m_SunsetTime;
            }
        }

        /// <summary>
        /// Donne accés a des informations spécifique par rapport a la valeur de l'énumeration donnée
        /// </summary>
        /// <param name="sun">type d'information que l'on recherche</param>
        /// <returns>Date correspondante a l'information</returns>
        public DateTime this[SunEnum sun]
        {
            get
            {
                // A value outside the four defined members returns DateTime.MaxValue instead of
                // throwing.
                if (sun == SunEnum.SUNRISE)
                {
                    return SunriseTime;
                }
                else if (sun == SunEnum.SUNSET)
                {
                    return SunsetTime;
                }
                else if (sun == SunEnum.NOON)
                {
                    return NoonTime;
                }
                else if (sun == SunEnum.MIDNIGHT)
                {
                    return MidnightTime;
                }
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Permet de connaitre le fuseau horaire utiliser pour calculer ces information
        /// </summary>
        public TimeZoneInfo TimeZoneUsed
        {
            get
            {
                return m_TimeZone;
            }
        }
        #endregion

        #region CTORS

        /// <summary>
        /// Constructeur plein d'une info de temps
        /// </summary>
        /// <param name="timeZone">fuseau horaire utilisé pour le calcul</param>
        /// <param name="sunset">Heure du couché du soleil</param>
        /// <param name="sunrise">Heure du levé du soleil</param>
        /// <param name="noon">Midi</param>
        /// <param name="midnight">Minuit</param>
        public TimeInfoContainer(TimeZoneInfo timeZone, DateTime sunset, DateTime sunrise, DateTime noon, DateTime midnight)
        {
            // Sunset comes before sunrise in the parameter list. Swapped arguments at a call site
            // swap the two properties without any error.
            m_SunsetTime = sunset;
            m_SunriseTime = sunrise;
            m_NoonTime = noon;
            m_MidnightTime = midnight;
            m_TimeZone = timeZone;
        }
        #endregion
    }
}
