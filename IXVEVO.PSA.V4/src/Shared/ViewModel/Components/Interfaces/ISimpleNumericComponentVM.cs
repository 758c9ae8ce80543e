/*
 * Contract for a numeric component view model. It pairs a parameter part with a format string, a
 * tick step, a settable validity flag and a size-to-range description, which it can re-announce to
 * bindings through a method.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    public interface ISimpleNumericComponentVM : IComponentViewModel, IValidationCheckable
    {
        ISizeToRangeDataVM PartSizeToRangDescription { get; }
        string Format { get; set; }
        bool IsValid { get; set; }
        IParameterDefPartViewModel Part { get; set; }

        double Tick { get; set; }

        void RaisePartSizeToRangDescriptionOnPropertyChanged();
    }
}
