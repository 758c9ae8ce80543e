namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Interfaces
{
    /// <summary>
    /// Window controller handed to the error view models.
    /// </summary>
    public interface INavigationController
    {
    }
}
