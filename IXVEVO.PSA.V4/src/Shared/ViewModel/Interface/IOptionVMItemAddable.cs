/*
 * Add button contract for an option list, with a settable name, command and enabled flag.
 */
using System.Windows.Input;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Interface
{
    public interface IOptionVMItemAddable
    {
        public string AddButtonName { get; set; }

        public ICommand AddButtonCommand { get; set; }

        public bool AddButtonEnabled { get; set; }
    }
}
