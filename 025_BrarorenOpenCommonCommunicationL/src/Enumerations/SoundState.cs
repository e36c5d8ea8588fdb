namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the sound state values.
    /// </summary>
    public enum SoundState
    {
        /// <summary>
        /// Silence
        /// </summary>
        NoSound,

        /// <summary>
        /// Sound level 1
        /// </summary>
        SoundLevel1,

        /// <summary>
        /// Sound level 2
        /// </summary>
        SoundLevel2,

        /// <summary>
        /// Sound level 3
        /// </summary>
        SoundLevel3,

        /// <summary>
        /// Sound level 4
        /// </summary>
        SoundLevel4,

        /// <summary>
        /// Sound level 5
        /// </summary>
        SoundLevel5,

        /// <summary>
        /// Sound level 6
        /// </summary>
        SoundLevel6,

        /// <summary>
        /// Sound level 7
        /// </summary>
        SoundLevel7,

        /// <summary>
        /// Sound level 8
        /// </summary>
        SoundLevel8,

        /// <summary>
        /// Sound level 9
        /// </summary>
        SoundLevel9,

        /// <summary>
        /// Sound level 10
        /// </summary>
        SoundLevel10,

        /// <summary>
        /// Sound level 11
        /// </summary>
        SoundLevel11,

        /// <summary>
        /// Sound level 12
        /// </summary>
        SoundLevel12,

        /// <summary>
        /// Sound level 13
        /// </summary>
        SoundLevel13,

        /// <summary>
        /// Sound level 14
        /// </summary>
        SoundLevel14,

        /// <summary>
        /// Sound level 15
        /// </summary>
        SoundLevel15,
        SoundWithWave1,
        SoundWithWave10,
        SoundWithWave11,
        SoundWithWave12,
        SoundWithWave13,
        SoundWithWave14,
        SoundWithWave15,
        SoundWithWave2,
        SoundWithWave3,
        SoundWithWave4,
        SoundWithWave5,
        SoundWithWave6,
        SoundWithWave7,
        SoundWithWave8,
        SoundWithWave9,
        SoundWithoutWave
    }
}
