using System;

namespace Braroren.Framework.NetUtils.Ephemeride
{
    /// <summary>
    /// Enumeration regroupant les différentes donnée que l'on peux demander a TimeExtendedInfo
    /// </summary>
    public enum SunEnum
    {
        SUNRISE = 0,
        SUNSET = 1,
        NOON = 2,
        MIDNIGHT = 3
    }

    /// <summary>
    /// Cette classe permet de déterminer les informations : Levé du soleil,
    /// Couché du soleil, Midi puissance maximum,Minuit pour une localisation particuliére
    /// (il est aussi possible pour faire varier cette résolution en faisant varier
    /// la date souhaitée)
    /// 
    /// Le calcul utiliser se base sur une formule issue de la lointaine antiquité
    /// elle a par la suite trés souvent été corrigé ou ajusté pour tel ou tel besoin
    /// par une multitude de personne ainsi après les modification réaliser par le sun
    /// au lune et au étoile avec le temps on obtient l'équations utilisé par cette classe
    /// 
    /// -Donnée permettant de vérifier les résultat de ce calcul pour une heure donnée
    /// http://aa.usno.navy.mil/data/docs/RS_OneDay.html
    /// (la formule utiliser dans cette classe est suffisent pour obtenir une précision
    /// inférieur a la minute ce qui suffit pour les besoins du projet
    /// Et d'autre intégration de programme de domotique) 
    /// 
    /// -Une simulation pour confirmation de la courbe sinusoidale en 3D
    /// http://aa.usno.navy.mil/data/docs/AltAz.php
    /// </summary>
    public class TimeExtendedInfo
    {
        #region FIELDS

        /// <summary>
        /// FNsun writes L and delta, and GetTimeInfo reads them right after, so FNsun must run
        /// before either is used. AirRefr is 34 arc minutes of refraction, in degrees.
        /// </summary>
        private static double AirRefr = 34.0 / 60.0,
                              degs = 180.0 / Math.PI,
                              rads = Math.PI / 180.0,
                              tpi = Math.PI * 2;

        [ThreadStatic]
        private static double L, delta, x, y;

        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Méthode veillant a déterminer les informations : Levé du soleil,
        /// Couché du soleil, Midi puissance maximum,Minuit pour la date
        /// donnée en paramètre ou augmenter du nombre de jours correspondant
        /// </summary>
        /// <param name="date">date sur laquelle le calcul va s'appuyer</param>
        /// <param name="longitude">longitude de la poisition a calculer en coordonnée en degrée positif</param>
        /// <param name="latitude">lattitude de la poisition a calculer en coordonnée degrée positif</param>
        /// <returns>TimeInfoContainer regroupant les informations demandaient (just en local time)</returns>
        public static TimeInfoContainer GetTimeInfo(DateTime date, double longitude, double latitude)
        {
            return GetTimeInfo(date, longitude, latitude, TimeZoneInfo.Local);
        }

        /// <summary>
        /// Méthode veillant a déterminer les informations : Levé du soleil,
        /// Couché du soleil, Midi puissance maximum,Minuit pour la date
        /// donnée en paramètre ou augmenter du nombre de jours correspondant
        /// avec ses données venant de la position géographique
        /// </summary>
        /// <param name="date">date sur laquelle le calcul va s'appuyer</param>
        /// <param name="estWest">permet de différencier Est-West (true si Est)</param>
        /// <param name="positiveLongitude">longitude de la poisition a calculer en coordonnée en degrée positif</param>
        /// <param name="southNorth">permet de différencier South-North (true si North)</param>
        /// <param name="positiveLatitude">lattitude de la poisition a calculer en coordonnée degrée positif</param>
        /// <returns>TimeInfoContainer regroupant les informations demandaient (just en local time)</returns>
        public static TimeInfoContainer GetTimeInfo(DateTime date, bool estWest, double positiveLongitude,
                                                    bool southNorth, double positiveLatitude)
        {
            // Degrees arrive unsigned, so west longitude and south latitude are made negative for
            // the signed overload. Example: 1.5 with estWest false becomes -1.5.
            if (!estWest)
            {
                positiveLongitude *= -1;
            }

            if (!southNorth)
            {
                positiveLatitude *= -1;
            }

            return GetTimeInfo(date, positiveLongitude, positiveLatitude, TimeZoneInfo.Local);
        }

        /// <summary>
        /// Méthode veillant a déterminer les informations : Levé du soleil,
        /// Couché du soleil, Midi puissance maximum,Minuit pour la date
        /// donnée en paramètre ou augmenter du nombre de jours correspondant
        /// sur la base du fuseau horaire donné
        /// </summary>
        /// <param name="date">date sur laquelle le calcul va s'appuyer</param>
        /// <param name="longitude">longitude de la poisition a calculer en coordonnée en degrée positif</param>
        /// <param name="latitude">lattitude de la poisition a calculer en coordonnée degrée positif</param>
        /// <param name="timeZone">conversion de temps a appliquer aux résultats obtenus</param>
        /// <returns>TimeInfoContainer regroupant les informations demandaient (mit a l'heure du fuseau donnée)</returns>
        public static TimeInfoContainer GetTimeInfo(DateTime date, double longitude, double latitude, TimeZoneInfo timeZone)
        {
            if ((longitude > 180.0) || (longitude < -180.0))
            {
                throw new ArgumentOutOfRangeException("Longitude must be in the range of [-180°;180°]");
            }
            if ((latitude > 180.0) || (latitude < -180.0))
            {
                throw new ArgumentOutOfRangeException("Latitude must be in the range of [-180°;180°]");
            }

            double tz,        /* time zone         */
                    d,        /* days since 2000   */
                    sidtime,  /* solar longitude   */
                    eqtime,   /* eq of time        */
                    decl,     /* sun declination   */
                    hourangle,  /* hour angle                 */
                    riseTime,   /* Local time of rise */
                    midRiseTime,  /* Local time of midnight */
                    setTime,    /* Local time of set  */
                    totalTime;  /* Real time of absolute sun crest*/

            DateTime riseTimeDate,   /* Local time of rise */
                     setTimeDate,    /* Local time of set  */
                     totalTimeDate,   /* Real time of absolute sun crest*/
                     midRiseTimeDate;

            TimeSpan scope;

            // tz is the UTC offset in hours at the input date. Every result is built with it first
            // and then corrected below.
            tz = timeZone.GetUtcOffset(date).TotalHours;

            /* compute d = days since 2000 Jan 0.0 */

            d = date.Hour - tz;

            // d first holds the UT hour taken from the whole hour of the date, so minutes are
            // ignored. FNday turns it into days since 2000 Jan 0.0.
            d = FNday(date.Year, date.Month, date.Day, d);

            /* compute solar longitude & anomaly */

            sidtime = FNsun(d);

            /* compute obliquity of ecliptic & eq of time */

            eqtime = (23.4393 * rads) - (3.563E-7 * rads * d);

            // eqtime still holds the obliquity here. decl is the sun's right ascension from the
            // ecliptic longitude, while the declination is the delta left by FNsun.
            decl = Math.Atan2(Math.Cos(eqtime) * Math.Sin(sidtime), Math.Cos(sidtime));

            // This is L minus right ascension in minutes, at 4 minutes per degree, plus 1440
            // minutes. Example: a 1 degree difference gives 1436, so eqtime/60 adds about 23.93
            // hours, and the > 24 checks remove that again.
            eqtime = 1440 - (L - decl) * degs * 4;

            /* compute suns hour angle and declination */

            hourangle = f0(latitude, delta);

            /* compute Rise, Middle-Rise and Set in standard time */

            riseTime = 12.0 - 12.0 * hourangle / Math.PI + tz - (longitude / 15.0) + eqtime / 60;

            // Rise and set are symmetric around solar noon. 12*hourangle/π turns radians into
            // hours (π = 12 h), and longitude/15 turns degrees into hours. Example: hourangle π/2
            // gives rise 6 h before noon and set 6 h after.
            setTime = 12.0 + 12.0 * hourangle / Math.PI + tz - (longitude / 15.0) + eqtime / 60;

            // totalTime is solar noon, the midpoint of rise and set. midRiseTime is 12 hours
            // earlier.
            totalTime = riseTime + (12.0 * hourangle / Math.PI);

            midRiseTime = totalTime - 12;

            // Values are wrapped into the same calendar date, so midnight can come before sunrise.
            if (totalTime > 24)
            {
                totalTime -= 24;
            }

            if (midRiseTime < 0)
            {
                midRiseTime += 24;
            }
            else if (midRiseTime > 24)
            {
                midRiseTime -= 24;
            }

            if (riseTime > 24)
            {
                riseTime -= 24;
            }
            else if (riseTime < 0)
            {
                riseTime += 24;
            }
            if (setTime > 24)
            {
                setTime -= 24;
            }

            /* /* hurah, finished, set&rise for "date" */
            riseTimeDate = DecimalTimeToDateTime(date, riseTime);
            // Times were built with the offset of the input date, so the offset difference at the
            // event itself is added. Example: with tz 1 and an offset of 2 at the event, the time
            // moves one hour later.
            scope = timeZone.GetUtcOffset(riseTimeDate);
            riseTimeDate = riseTimeDate.AddHours(scope.TotalHours - tz);

            setTimeDate = DecimalTimeToDateTime(date, setTime);
            scope = timeZone.GetUtcOffset(setTimeDate); //daylight saving
            setTimeDate = setTimeDate.AddHours(scope.TotalHours - tz);

            totalTimeDate = DecimalTimeToDateTime(date, totalTime);
            scope = timeZone.GetUtcOffset(totalTimeDate); //daylight saving
            totalTimeDate = totalTimeDate.AddHours(scope.TotalHours - tz);

            midRiseTimeDate = DecimalTimeToDateTime(date, midRiseTime);
            midRiseTimeDate = midRiseTimeDate.AddHours(timeZone.GetUtcOffset(midRiseTimeDate).TotalHours - tz);

            // When set is earlier than rise after wrapping, the set falls on the next day.
            if (riseTimeDate > setTimeDate)
            {
                setTimeDate = setTimeDate.AddDays(1);
            }
            return new TimeInfoContainer(timeZone, setTimeDate, riseTimeDate, totalTimeDate, midRiseTimeDate);
        }

        /// <summary>
        /// Version directe pour obtenenir les informations de Midi (sunset+sunrise)/2, 
        /// Minuit (sunset+sunrise)/2+24h, Sunset, Sunrise sans donner de date particulière
        /// </summary>
        /// <param name="longitude"></param>
        /// <param name="latitude"></param>
        /// <returns></returns>
        public static TimeInfoContainer GetTodayTimeInfo(double longitude, double latitude)
        {
            return GetTimeInfo(DateTime.Now, longitude, latitude);
        }

        /// <summary>
        /// convertit un temps donné sous forme décimal en un temps donné sous forme datetime utilisable
        /// </summary>
        /// <param name="date">Date a utilisé pour ajouter le temps donné en decimal</param>
        /// <param name="decimalTime">Temps a convertir exprimer en décimal</param>
        /// <returns>Date (based sur le paramètre donné) mise a l'heure du décimal converti</returns>
        private static DateTime DecimalTimeToDateTime(DateTime date, double decimalTime)
        {
            // NaN, which Asin in f0 returns for an argument below -1, becomes DateTime.MaxValue.
            if (Double.IsNaN(decimalTime))
            {
                return DateTime.MaxValue;
            }
            // Truncates to whole minutes and keeps the date's seconds and milliseconds. Example:
            // 6.75 gives 06:45 on the same day.
            int hours = (int)decimalTime;
            int minutes = (int)((decimalTime - hours) * 60);
            date = date.AddHours(hours - date.Hour);
            date = date.AddMinutes(minutes - date.Minute);
            return date;
        }

        /// <summary>
        /// -surchage avec now en paramtètre
        /// </summary>
        private static DateTime DecimalTimeToDateTime(double decimalTime)
        {
            return DecimalTimeToDateTime(DateTime.Now, decimalTime);
        }
        #endregion

        #region PRIVATE METHODS

        private static double f0(double lat, double declin)
        {
            double fo, dfo;
            const double SUN_DIAMETER = 0.53;

            /* correction for twilight*/
            dfo = rads * (0.5 * SUN_DIAMETER + AirRefr);
            // The horizon correction is half the sun's diameter plus refraction, 0.265 + 0.567 =
            // about 0.83 degrees, and its sign follows the hemisphere.
            if (lat < 0.0)
            {
                dfo = -dfo;
            }

            fo = Math.Tan(declin + dfo) * Math.Tan(lat * rads);

            // Asin is undefined above 1. Clamping gives hourangle π, which means a 24-hour day.
            if (fo > +0.99999)
            {
                fo = +1.0;     /* to avoid overflow */
            }

            fo = Math.Asin(fo) + Math.PI / 2.0;

            return fo;
        }

        private static double FNday(int y, int m, int d, double h)
        {
            long luvU;

            // All divisions here are integer divisions and must stay so. Example: 2000-01-01 gives
            // -3500 + 30 + 1 + 734000 = 730531, so noon UT that day is d = 1.5.
            luvU = -7 * (y + (m + 9) / 12) / 4 + 275 * m / 9 + d;

            luvU += y * 367;

            return luvU - 730530.0 + h / 24;
        }

        /// <summary>
        /// Wraps an angle into [0, 2π). Example: -1 rad becomes 2π - 1, about 5.283.
        /// </summary>
        private static double FNrange(double x)
        {
            double b = x / tpi;
            double a = tpi * (b - (long)b);
            if (a < 0)
            {
                a = tpi + a;
            }
            return a;
        }

        private static double FNsun(double d)
        {
            /* mean longitude of the sun */
            double wL = (282.9404 + 4.70935E-5 * d),
                    xg = (356.0470 + 0.9856002585 * d),
                    MM, ec, xv, xeps, xeqx;

            // L, the sun's mean longitude in radians, is stored in the per-thread field for
            // GetTimeInfo.
            L = FNrange(wL * rads + xg * rads);
            MM = FNrange(xg * rads);

            ec = 0.016709 - 1.151E-9 * d;
            xeps = (23.4393 * rads) - (3.563E-7 * rads * d);


            xeqx = (Math.Sin(MM) * (1 + ec * Math.Cos(MM)));
            xeqx = xg + degs * ec * xeqx;
            xeqx = degs * FNrange(xeqx * rads);

            x = Math.Cos(xeqx * rads) - ec;
            y = Math.Sin(xeqx * rads) * Math.Sqrt(1 - ec * ec);
            ec = Math.Sqrt(x * x + y * y);

            xv = Math.Atan2(y, x) * degs;
            xv += wL;
            if (xv > 360.0)
            {
                xv -= 360.0;
            }

            x = ec * Math.Cos(xv * rads);
            y = ec * Math.Sin(xv * rads);
            double xece = y * Math.Cos(xeps);
            double yece = y * Math.Sin(xeps);

            double rafl = Math.Atan2(xece, x);
            // delta, the declination, is also left in the per-thread field, and GetTimeInfo passes
            // it to f0.
            delta = Math.Atan2(yece, Math.Sqrt(x * x + xece * xece));
            rafl *= degs;

            // Returns the ecliptic longitude, built from the mean anomaly MM with a two-term
            // correction.
            return FNrange(L + 1.915 * rads * Math.Sin(MM) + 0.02 * rads * Math.Sin(2 * MM));
        }

        private static String showhrmn(double dhr)
        {
            int hr = (int)dhr;

            int mn = (int)((dhr - hr) * 60);

            String shr = " " + hr;
            String smn = ":" + mn;

            if (hr < 10)
            {
                shr = "0" + hr;
            }

            if (mn < 10)
            {
                smn = ":0" + mn;
            }

            return shr + smn;
        }

        #endregion
    }
}
