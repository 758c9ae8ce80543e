using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using VM = IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;

namespace IXVEVO.PSA.V4.Shared.ViewModel.Components.Interfaces
{
    /// <summary>
    /// Paper size combo box that also manages user forms and paper families.
    /// </summary>
    public interface IPaperSizeComponentVM : IXVEVO.PSA.V4.DCALib.ViewModel.Components.Interfaces.ISimpleComboItemAddableComponentVM
    {
        VM.IParameterDefPartViewModel CustomDisplayNamePartVM { get; set; }
        List<IOptionSelectedPartViewModel> Families { get;  }
        /// <summary>
        /// The attributes marshal formName as LPTStr for the native form functions.
        /// </summary>
        bool CheckifFormExist([MarshalAs(UnmanagedType.LPTStr)] string formName);
        /// <summary>
        /// Sizes and margins are passed as integers to the native form call.
        /// </summary>
        bool EditUserForm(
            [MarshalAs(UnmanagedType.LPTStr)] string formName,
            int cx, int cy,
            int left, int top, int right, int bottom);
        void DeleteUserForm([MarshalAs(UnmanagedType.LPTStr)] string formName);
        /// <summary>
        /// Writes the form names into returnedStr and returns a count.
        /// </summary>
        int EnumUserForms(StringBuilder returnedStr);
        /// <summary>
        /// Customs the paper size name index.
        /// </summary>
        string CustomPaperSizeNameIndex();
        /// <summary>
        /// Searches the position.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="categoryIndex">Index of the category.</param>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        int SearchPosition(IList<VM.IOptionPartViewModel> items, int categoryIndex, VM.IOptionPartViewModel item);
        /// <summary>
        /// Initializes the items.
        /// </summary>
        void InitItems();
        /// <summary>
        /// Determines whether [is custom name] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is custom name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        bool IsCustomName(string name);
        /// <summary>
        /// Reloads the families after filtering changes.
        /// </summary>
        void RefreshFamilies(List<VM.IOptionSelectedPartViewModel> families);
    }
}
