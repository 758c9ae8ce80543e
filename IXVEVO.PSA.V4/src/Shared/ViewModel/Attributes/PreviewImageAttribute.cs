using System;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Attributes
{
    /// <summary>
    /// Path of the image that previews a view model's view.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PreviewImageAttribute : Attribute
    {
        public PreviewImageAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
