/*
 * Mutable description of one output bin: name and page delivery start empty, and BinFoldingUnit
 * starts false.
 */
namespace BIDIManager
{
    public sealed class OutputBinTemplate
    {
        private string _binName = string.Empty;
        private string _binPageDelivery = string.Empty;
        private bool _binFoldingUnit;

        public string BinName
        {
            get => this._binName;
            set => this._binName = value;
        }
        public string BinPageDelivery
        {
            get => this._binPageDelivery;
            set => this._binPageDelivery = value;
        }
        public bool BinFoldingUnit
        {
            get => this._binFoldingUnit;
            set => this._binFoldingUnit = value;
        }
    }
}
