using System;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Attributes
{
    /// <summary>
    /// Names a view model's view, and says whether that title is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string title, bool isVisible)
        {
            Title = title;
            IsVisible = isVisible;
        }

        public string Title { get; }
        public bool IsVisible { get; }
    }
}
