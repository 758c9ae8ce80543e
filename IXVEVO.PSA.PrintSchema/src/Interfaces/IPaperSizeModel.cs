/*
 * Paper size contract with settable name, display name, and integer width and height.
 */
namespace IXVEVO.PSA.PrintSchema.Interfaces
{
    public interface IPaperSizeModel : IModelBase 
    {
        string PaperSizeName { get; set; }
        string DisplayName { get; set; }
        int Width { get; set; }
        int Height { get; set; }
    }
}
