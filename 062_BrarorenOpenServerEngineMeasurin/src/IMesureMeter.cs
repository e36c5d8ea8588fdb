using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Interface pour le meter des mesures.
    /// Chaque type de mesure devra implémenter cette interface.
    /// </summary>
    internal interface IMesureMeter
    {
        /// <summary>
        /// Configuration associée au compteur.
        /// </summary>
        MeasureConfiguration MesureCfg { get; set; }

        /// <summary>
        /// Traite une nouvelle valeur d'entrée.
        /// Retourne la mesure à enregistrer ou null.
        /// </summary>
        Measure GetMesure(object input);

        /// <summary>
        /// Retourne la dernière mesure de la période
        /// </summary>
        /// <param name="time">Date de la mesure</param>
        /// <returns></returns>
        Measure GetLastMeasure(System.DateTime time);

        /// <summary>
        /// Reset du meter.
        /// </summary>
        void Reset(object meterValue);
    }
}
