/*
 * Resolution with X and Y values and a units string. The parameterless constructor gives 0 by 0
 * with empty units, which is how the template's HpPrinterResolutionDefault starts.
 */
namespace BIDIManager
{
    public class PrintQualityResolutionTemplate
    {
        private int xRes;

        private int yRes;

        private string units = string.Empty;

        public PrintQualityResolutionTemplate()
        {
        }

        public PrintQualityResolutionTemplate(int resX, int resY, string units)
        {
            xRes = resX;
            yRes = resY;
            this.units = units;
        }

        public int XRes {
            get => xRes;
            set => xRes = value;
        }

        public int YRes {
            get => yRes;
            set => yRes = value;
        }

        public string Units {
            get => units;
            set => units = value;
        }
    }
}
