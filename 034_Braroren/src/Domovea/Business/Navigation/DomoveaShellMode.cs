namespace Braroren.Domovea.Business.Navigation
{
    /// <summary>
    /// The different modes of the shell.
    /// </summary>
    public enum DomoveaShellMode
    {
        /// <summary>
        /// The standard Domovea mode.
        /// </summary>
        Domovea,

        /// <summary>
        /// WebConfigurator mode.
        /// </summary>
        WebConfigurator,

        /// <summary>
        /// Easytool mode.
        /// </summary>
        EasyTool,

        Normal = Domovea,

        Discover = WebConfigurator,

        Connect = EasyTool
    }
}
