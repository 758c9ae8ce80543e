/*
 * Mutable holder for one print-quality option: numeric type, optimal resolution, display string id
 * and mode, plus option and display names. The parameterless constructor leaves every number at 0
 * and both names empty, and the template's HpPrintQualityDefault starts out that way.
 */
namespace BIDIManager
{
	public class HpPrintQualityTemplate
	{
		private int pqType;

		private int pqOptimalRes;

		private int pqDisplayString;

		private int pqMode;

		private string pqOptionName = string.Empty;

		private string pqDisplayStringName = string.Empty;
        
		public HpPrintQualityTemplate()
		{
		}

		/// <summary>
		/// Argument order differs from field order: the option name follows the type, and the
		/// display name follows the display string id.
		/// </summary>
		public HpPrintQualityTemplate(int pqType, string pqOptionName, int pqOptimalRes, int pqDisplayString, string pqDisplayStringName, int pqMode)
		{
			this.pqType = pqType;
			this.pqOptionName = pqOptionName;
			this.pqOptimalRes = pqOptimalRes;
			this.pqDisplayString = pqDisplayString;
			this.pqDisplayStringName = pqDisplayStringName;
			this.pqMode = pqMode;
		}

		public int PqType {
			get => pqType;
            set => pqType = value;
        }

        public int PqOptimalRes {
			get => pqOptimalRes;
            set => pqOptimalRes = value;
        }

		public int PqDisplayString {
			get => pqDisplayString;
            set => pqDisplayString = value;
        }

        public int PqMode {
			get => pqMode;
            set => pqMode = value;
		}

        public string PqOptionName {
			get => pqOptionName;
            set => pqOptionName = value;
        }

		public string PqDisplayStringName {
			get => pqDisplayStringName;
			set => pqDisplayStringName = value;
        }
	}
}
