/*
 * Declares the enumerations the installer model shares: the outcome of a run, the wizard steps and
 * the kind of process. Members take implicit values from zero in declaration order, so reordering
 * them changes any stored or compared numbers.
 */
namespace Com.Hp.Evraria.Lfp.Ins.Model.Enumerators
{
    /// <summary>
    /// Result of one install, upgrade or uninstall run.
    /// </summary>
    public enum HPDIIProcessError
    {
        /// <summary>
        /// OK is first, so it is 0, which is also the value of an unset HPDIIProcessError.
        /// </summary>
        OK,
        InstalationError,
        DowngradeError,
        FileOcuppied,
    }

    /// <summary>
    /// Step shown by the installation wizard.
    /// </summary>
    public enum HPDIIStepWizard
    {
        SelectConnectionType,
        DiscoveryPrinters,
        SelectInstallationType,
        ComponentsToInstall,
        ComponentsToUpgrade,
        FinishedInstallation,
        FinishedUpgrade,
        FinishedCompletedUninstallation,
        RegisterCompleted,
        CommandsNotFoundCompleted,
        DependencyFromServiceFile,
        DependencyFromStaticMapping,
    }

    public enum HPDIICheckProcessStatus
    {
    }

    public enum HPDIIPortType
    {
    }

    public enum HPDIITypeOfProcess
    {
        /// <summary>
        /// Install is 0, so an unset HPDIITypeOfProcess reads as Install.
        /// </summary>
        Install,
        Upgrade,
        Uninstall,
    }

    public enum ComponentId
    {
    }

    public enum DriverType
    {
    }
}
