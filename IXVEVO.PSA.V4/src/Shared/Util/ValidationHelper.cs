/*
 * Checks text typed into dialogs: passwords, PINs, custom item text and custom item names. Each
 * Validate overload returns a tuple of validity and a message fetched from the GPD string
 * dictionary by string id. In the name overload, later checks can overwrite an earlier result and
 * message.
 */
using IXVEVO.PSA.PrintSchema.Interfaces;
using IXVEVO.PSA.PrintSchema.Namespaces;
using IXVEVO.PSA.V4.DCALib.View;
using IXVEVO.PSA.V4.Shared.Model.Interfaces;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using IXVEVO.PSA.V4.Shared.ViewModel;
using IXVEVO.PSA.V4.Shared.ViewModel.Parts.Interfaces;
using PelbeVex;
using PelbeVex.Interfaces;
using PelbeVex.Wrappers.Interfaces;
using System;
using System.Linq;
using static IXVEVO.PSA.PrintSchema.Namespaces.PSNS;

namespace IXVEVO.PSA.V4.Shared.Util {
    public class ValidationHelper : IValidationHelper {

        public Tuple<bool, string> Validate(string password, string passwordRepeat, PasswordValidationArgs args) {
            // Only when both fields are blank does this return the blank-field message; a single
            // blank field is left to the length check below.
            if (args.StringWrapper.IsNullOrWhiteSpace(password) && args.StringWrapper.IsNullOrWhiteSpace(passwordRepeat)) {
                return new Tuple<bool, string>(false, args.GpdStringDictionary.GetString(Ns0000.IDS_JOB_BLANK_FIELD.LocalName));
            }

            // Both entries must be within MinLength to MaxLength inclusive; with bounds 4 to 8,
            // "abc" or a nine-character entry fails here, before the match check, which uses the
            // current culture.
            if (password.Length < args.MinLength || password.Length > args.MaxLength || passwordRepeat.Length < args.MinLength || passwordRepeat.Length > args.MaxLength) {
                string msgId = !args.StringWrapper.IsNullOrEmpty(args.Format) ? args.Format : Ns0000.IDS_PASSWORD_LENGTH.LocalName;
                return new Tuple<bool, string>(false, args.GpdStringDictionary.GetString(msgId));
            }

            if (!args.StringWrapper.Equals(password, passwordRepeat, StringComparison.CurrentCulture)) {
                return new Tuple<bool, string>(false, args.GpdStringDictionary.GetString(Ns0000.IDS_PASSWORD_NOT_MATCH.LocalName));
            }

            return new Tuple<bool, string>(true, string.Empty);
        }

        public Tuple<bool, string> Validate(string input1, string input2, IGPDStringDictionary gpdStringDictionary, IStringWrapper stringWrapper) {
            // With both fields filled, the result is true only if at least one field has four
            // characters and the two are equal. For "1234" and "1235" the message is the no-match
            // id; for "12345" twice, neither has four characters, so the result is false with the
            // not-accepted id.
            bool result = true;
            string msgId = Ns0000.IDS_PIN_NOT_ACCEPTED.LocalName;

            if (!stringWrapper.IsNullOrWhiteSpace(input1) && !stringWrapper.IsNullOrWhiteSpace(input2)) {
                result = false;
                if (input1.Length == 4 || input2.Length == 4) {
                    result = stringWrapper.Equals(input1, input2, StringComparison.CurrentCulture);
                    msgId = stringWrapper.Equals(input1, input2, StringComparison.CurrentCulture) ? string.Empty : Ns0000.IDS_PIN_NOT_MATCH.LocalName;
                }
            } else {
                // One blank field keeps the not-accepted id; only two blank fields switch to the
                // blank-field id.
                result = false;
                if (stringWrapper.IsNullOrWhiteSpace(input1) && stringWrapper.IsNullOrWhiteSpace(input2)) {
                    msgId = Ns0000.IDS_JOB_BLANK_FIELD.LocalName;
                }
            }

            return new Tuple<bool, string>(result, gpdStringDictionary.GetString(msgId));
        }

        public Tuple<bool, string> Validate(CustomItemTextValidationArgs args) {
            bool result = true;
            // Null or empty text gives the enter-valid-text message; non-empty text outside
            // MinLength to MaxLength is invalid but keeps the empty id. Whitespace-only text
            // counts as non-empty here.
            string msgId = string.Empty;

            if (!args.StringWrapper.IsNullOrEmpty(args.Text)) {
                result = false;
                if (args.Text.Length >= args.MinLength && args.Text.Length <= args.MaxLength) {
                    result = true;
                }
            } else {
                result = false;
                msgId = Ns0000.IDS_VALID_TEXT_ENTER.LocalName;
            }

            return new Tuple<bool, string>(result, args.GpdStringDictionary.GetString(msgId));
        }

        public Tuple<bool, string> Validate<T>(CustomItemNameValidationArgs<T> args) {
            bool result = true;
            string msgId = string.Empty;

            // A name made only of whitespace is rejected first; an empty name skips this check and
            // the later length check, so only the duplicate checks apply to it.
            if (args.Name.Length > 0 && args.StringWrapper.IsNullOrWhiteSpace(args.Name)) {
                result = false;
                msgId = Ns0000.IDS_INPUT_NAME.LocalName;
            } else {
                // The list's runtime type must have exactly one generic argument, such as
                // List<IPaperSizeModel>, or Single throws; that argument, not T, picks the branch
                // below.
                Type dicType = args.ItemList.GetType().GetGenericArguments().Single();

                // for paper size we need to look up long names
                if (!args.IsShared && dicType == typeof(IPaperSizeModel) && CheckPaperSizeDicName(args.Name, args.CompositionModel, args.StringWrapper)) {
                    // Reached for a non-shared paper size whose name equals, case-sensitively
                    // under the current culture, the display name of an option already in the
                    // PageMediaSize feature.
                    result = false;
                    msgId = Ns0000.IDS_ALREADY_NAME.LocalName;
                } else {
                    // True when the name equals a non-empty original name, so keeping a paper
                    // size's own name does not count as a duplicate; the preset branch does not
                    // use it.
                    bool isNameNotChanged = !args.StringWrapper.IsNullOrEmpty(args.OriginalName) && args.StringWrapper.Equals(args.Name, args.OriginalName, StringComparison.CurrentCulture);

                    // for paper size, preset and paper type
                    if (dicType == typeof(IPaperSizeModel)) {
                        foreach (T tmpPaperSizeModel in args.ItemList) {
                            IPaperSizeModel model = (IPaperSizeModel)(object)tmpPaperSizeModel;
                            // Ordinal ignore-case, so "my size" collides with an existing "My
                            // Size".
                            if (args.StringWrapper.Compare(model.DisplayName, args.Name, StringComparison.OrdinalIgnoreCase) == 0 && !isNameNotChanged) {
                                result = false;
                                msgId = Ns0000.IDS_ALREADY_NAME.LocalName;
                                break;
                            }
                        }
                    } else if (args.ItemList.FirstOrDefault() is IPresetModel) {
                        // The preset branch is chosen from the first item's type, so an empty list
                        // skips the duplicate check.
                        for (int i = 0; i < args.ItemList.Count; i++) {
                            IPresetModel model = args.ItemList[i] as IPresetModel;
                            if (args.StringWrapper.Compare(model.DisplayName, args.Name, StringComparison.OrdinalIgnoreCase) == 0) {
                                result = false;
                                msgId = Ns0000.IDS_ALREADY_NAME.LocalName;

                                break;
                            }
                        }
                    }

                    // The length check runs last and replaces any duplicate-name message with the
                    // enter-valid-text id.
                    if (args.Name.Length > 0) {
                        if (args.Name.Length < args.MinLength || args.Name.Length > args.MaxLength) {
                            result = false;
                            msgId = Ns0000.IDS_VALID_TEXT_ENTER.LocalName;
                        }
                    }
                }
            }

            return new Tuple<bool, string>(result, args.GpdStringDictionary.GetString(msgId));
        }

        public bool CheckIsCustomForm(string customId, IStringWrapper stringWrapper) {
            // True for any id containing "UserForm" under a current-culture comparison.
            if (stringWrapper.Contains(customId, "UserForm", StringComparison.CurrentCulture)) {
                return true;
            }

            return false;
        }

        private bool CheckPaperSizeDicName(string name, ICompositionModel compositionModel, IStringWrapper stringWrapper) {
            bool result;
            IFeaturePartViewModel mediasizeVMs;
            // Without a PageMediaSize entry, the name is treated as unused.
            result = compositionModel.DicPartViewModel.FeatureDictionary.TryGetValue("PageMediaSize", out mediasizeVMs);
            if (!result) {
                return result;
            }

            // The first option whose display name equals the name under the current culture marks
            // the name as taken.
            var optionPartViewModel = mediasizeVMs.CompleteItems.FirstOrDefault((IOptionPartViewModel paperSize) => {
                return stringWrapper.Equals(paperSize.DisplayName, name, StringComparison.CurrentCulture);
            });

            return optionPartViewModel != null;
        }
    }
}
