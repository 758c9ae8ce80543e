/*
 * Supplies change notification and automation IDs for view models: every property notification
 * raises PropertyChanged and then FeatureChanged with the same name.
 */
using IXVEVO.PSA.V4.Shared.ViewModel.Interface;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IXVEVO.PSA.V4.Shared.ViewModel
{
    public abstract class ViewModelBase 
        :IViewModelBase
    {
        public event PropertyChangedEventHandler FeatureChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Builds a dotted ID from the type's prefix and each argument's ToString; for example,
        /// Part with ("Duplex", 2) gives "Part.Duplex.2", while an unlisted type starts from an
        /// empty prefix, giving ".Duplex.2".
        /// </summary>
        public string CreateAutomationID(ViewModelType type, params object[] args)
        {
            string ret = string.Empty;

            switch (type)
            {
                case ViewModelType.Component:
                    ret = VMConstant.AutomationID_Component;
                    break;
                case ViewModelType.Part:
                    ret = VMConstant.AutomationID_Part;
                    break;
                case ViewModelType.Option:
                    ret = VMConstant.AutomationID_Option;
                    break; 
            }

            foreach(object obj in args)
            {
                ret = ret + "." + obj;
            }
            return ret;
        }

        /// <summary>
        /// When called from a setter with no argument, CallerMemberName supplies that property's
        /// name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            FeatureChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
