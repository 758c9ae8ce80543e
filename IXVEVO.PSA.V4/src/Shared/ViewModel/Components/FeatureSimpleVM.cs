/*
 * Holds a feature's name and display name for binding, built either from an XName and a label or
 * read from an option view model. The name is kept in a MultiTypeWrapper that is created from an
 * empty string and then assigned the XName. Setting DisplayName raises a property change, while
 * setting Name does not.
 */
using System;

using System.ComponentModel;

using IXVEVO.PSA.PrintSchema.Utils;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces;
using System.Xml.Linq;



namespace IXVEVO.PSA.V4.Shared.ViewModel.Components
{
    public class FeatureSimpleVM : ViewModelBase, IFeatureSimpleVM
    {
        #region properties

        public String DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            protected set
            {
                this._DisplayName = value;
                // raise property changed event
                OnPropertyChanged("DisplayName");
            }
        }

        public virtual MultiTypeWrapper Name
        {
            get
            {
                return this._Name;
            }
            protected set
            {
                this._Name = value;
            }
        }

        #endregion


        #region constructors
        public FeatureSimpleVM(XName name, String displayName)
        {
            this._Name = new MultiTypeWrapper(String.Empty);
            // Assigned through the Name getter, which is virtual, so an override of Name receives
            // the XName.
            this.Name.AsXName = name;
            this.DisplayName = displayName;
        }

        public FeatureSimpleVM(IOptionPartViewModel option)
        {
            this._Name = new MultiTypeWrapper(String.Empty);
            // Read once at construction; later changes on the option are not followed.
            this.Name.AsXName = option.Name;
            this.DisplayName = option.DisplayName;
        }

        #endregion

        #region private member variables

        private String _DisplayName;
        private MultiTypeWrapper _Name;

        #endregion
    }
}
