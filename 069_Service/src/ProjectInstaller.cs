/*
 * Registers the service with Windows when an installer tool runs it, then starts the service once
 * installation finishes. InitializeComponent builds a process installer that runs under
 * LocalSystem and a service installer with automatic start and three service dependencies. The
 * AfterInstall handler then calls the WMI Win32_Service Change method on the new service and
 * starts it through ServiceController.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Management;

/// <summary>
/// RunInstaller(true) lets installer tools such as InstallUtil find and run this class.
/// </summary>
[RunInstaller(true)]
public class ProjectInstaller : Installer
{
    #region Members
    private System.ComponentModel.IContainer components = null;
    internal ServiceProcessInstaller m_ProcessInstaller;
    internal ServiceInstaller m_ServiceInstaller;
    #endregion


    #region Constructors & Destructors
    public ProjectInstaller()
    {
        InitializeComponent();
        // Subscribing here means the handler runs only after the service has been registered.
        AfterInstall += new InstallEventHandler(ProjectInstaller_AfterInstall);
    }
    #endregion

    #region Methods
    #region Event raisers
    void ProjectInstaller_AfterInstall(object sender, InstallEventArgs e)
    {
        ConnectionOptions oConn = new ConnectionOptions();
        oConn.Impersonation = ImpersonationLevel.Impersonate;
        ManagementScope oMs = new ManagementScope(@"root\CIMV2", oConn);
        oMs.Connect();

        ManagementObject oManagementObject = new ManagementObject("Win32_Service.Name='domovea_Service'");
        System.Management.ManagementBaseObject inParams = oManagementObject.GetMethodParameters("Change");

        // Change is invoked with the parameter object exactly as returned, with none of its values
        // set.
        oManagementObject.InvokeMethod("Change", inParams, null);

        List<ServiceController> services = new List<ServiceController>(ServiceController.GetServices());
        // Find returns null when no installed service has this name, and then nothing is started.
        ServiceController service = services.Find(serv => (serv.ServiceName == "domovea_Service"));
        if (service != null)
        {
            // Start the service
            service.Start();
        }
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Code generé par le Concepteur de composants
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        m_ProcessInstaller = new ServiceProcessInstaller();
        m_ServiceInstaller = new ServiceInstaller();

        // 
        // m_ProcessInstaller
        // 
        m_ProcessInstaller.Account = ServiceAccount.LocalSystem;
        m_ProcessInstaller.Password = null;
        m_ProcessInstaller.Username = null;

        //
        // m_ServiceInstaller
        //
        m_ServiceInstaller.ServiceName = "domovea_Service";
        m_ServiceInstaller.ServicesDependedOn = new string[3] { "Tcpip", "PolicyAgent", "RASMan" };
        m_ServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

        // Add installers to collection. Order is not important.
        Installers.AddRange(new Installer[] { m_ProcessInstaller, m_ServiceInstaller });
    }
    #endregion Code generé par le Concepteur de composants
    #endregion

}
