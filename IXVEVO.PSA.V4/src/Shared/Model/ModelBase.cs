/*
 * An abstract base for models that raises both PropertyChanged and FeatureChanged with the same
 * property name whenever a derived class reports a change.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public abstract class ModelBase : IModelBase,INotifyPropertyChanged
    {
        #region event

        public event PropertyChangedEventHandler FeatureChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region method

        /// <summary>
        /// CallerMemberName fills in the calling property's name. PropertyChanged fires first, then
        /// FeatureChanged, and each one gets its own event args.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string name = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

            FeatureChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
