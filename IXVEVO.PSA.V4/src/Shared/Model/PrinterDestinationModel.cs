/*
 * Tracks the effective model name and compatible ID for one print queue. The model name starts as
 * the queue name. Each update takes the print-ticket value over the bidi value and keeps the
 * current value when both are empty. ModelName, DisplayName and AutomationID all report this same
 * name. Only a change to the name raises property notifications. The compatible ID is updated
 * silently and stays null until a non-empty value arrives.
 */
using System;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Model
{
    public class PrinterDestinationModel : ModelBase, IPrinterDestinationModel
    {
        public string QueueName { get; private set; }
        public string ModelName => _effective_modelName;

        public string CompatibleID => _effective_CID;
        public string DisplayName => _effective_modelName;
        public string AutomationID => _effective_modelName;
        public bool IsEnabled => true;

        public PrinterDestinationModel(string queueName, IStringWrapper s)
        {
            QueueName = queueName;
            _effective_modelName = queueName;
            _string = s;
        }

        /// <summary>
        /// The assignment order sets precedence: the ticket value is applied last, so it wins. For
        /// example, ("A", "B") gives A, ("", "B") gives B, and (null, null) leaves the name
        /// unchanged with no notification.
        /// </summary>
        public void Update(string ptModelName, string bidiModelName)
        {
            var oldValue = _effective_modelName;

            if (!_string.IsNullOrEmpty(bidiModelName))
            {
                _effective_modelName = bidiModelName;
            }

            if (!_string.IsNullOrEmpty(ptModelName))
            {
                _effective_modelName = ptModelName;
            }

            // Both names are notified because DisplayName reads the same field as ModelName.
            if (!_string.Equals(oldValue, _effective_modelName, StringComparison.CurrentCulture))
            {
                // Notify the Display Name changed here.
                this.OnPropertyChanged("ModelName");
                this.OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Uses the same precedence as Update, ticket value over bidi value, but raises no property
        /// change.
        /// </summary>
        public void UpdateCompatibleID(string ptCID, string bidiCID)
        {
            if (!_string.IsNullOrEmpty(bidiCID))
            {
                _effective_CID = bidiCID;
            }

            if (!_string.IsNullOrEmpty(ptCID))
            {
                _effective_CID = ptCID;
            }
        }

        private readonly IStringWrapper _string;
        private string _effective_modelName;
        private string _effective_CID;
    }
}
