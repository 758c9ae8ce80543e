/*
 * Contract for a parameter part whose value and default are held in MultiTypeWrapper, alongside an
 * XName DataType; ValueChanged passes the new wrapper. It adds settable length and value bounds, a
 * unit type, a description and its ticket element, and takes constraint data from
 * IConstraintApplicable.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Utils;
using Microsoft.UI.Xaml.Documents;
using System.Xml.Linq;
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces
{

    public delegate void ValueChangedEventHandler(object sender, MultiTypeWrapper newvalue);

    public interface IParameterDefPartViewModel : IPartViewModelBase, IConstraintApplicable
    {
        XName DataType { get; }
        new MultiTypeWrapper DefaultValue { get; }
        XElement CurrentTicket { get; }
        bool IsAppliedToTIcket { get; set; }
        int MaxLength { get; set; }
        int MaxValue { get; set; }
        int MinLength { get; set; }
        int MinValue { get; set; }
        new MultiTypeWrapper Value { get; set; }
        MultiTypeWrapper InitialValue { get; }
        string UnitType { get; }
        string Description { get; }
        string ConstraintMessageBoxName { get; }
        public event ValueChangedEventHandler ValueChanged;

        void SetInitialValue();
    }
}
