namespace IXVEVO.PSA.V4.Shared.ViewModel.SpecialConstraints
{
    /// <summary>
    /// A special constraint that writes its own constraint XML, so it is set up even when the device
    /// constraints hold no node for its namespace.
    /// </summary>
    public interface ISpecialConstraintsWithXmlGenerator : ISpecialConstraints
    {
    }
}
