/*
 * Builds the display data for one promotion from its configuration entry, found by id. The type is
 * chosen from the id prefix, and the title, header and numbered detail lines are looked up through
 * ILiteralStringLocator under keys built from the id. Setting IsInstalled rebuilds those strings
 * from the installed-variant keys.
 */
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Services;
using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Utilities;
using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Com.Hp.Evraria.Lfp.Ins.Presentation.Installation
{
    public class PromotionConfiguration
    {
        private Promotion promotion;
        private RelayCommand navigationPromotionCommand;
        private bool isInstalled;
        private readonly ILiteralStringLocator stringLocator;

        public HPDIIPromotionType PromotionType { get; private set; }

        public string ImagePath { get; private set; }
        public string ImagePath2 { get; private set; }
        public BitmapImage Image { get; set; }
        public BitmapImage Image2 { get; set; }
        public ICommand NavigationPromotionCommand
        {
            get
            {
                if (navigationPromotionCommand == null)
                {
                    // Created once on first read; the command forwards its parameter to
                    // DoDisplayUrl.
                    navigationPromotionCommand = new RelayCommand(param => new OpenNavigationCommand().DoDisplayUrl(param));
                }

                return navigationPromotionCommand;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This url must be a string")]
        public string Url { get; private set; }

        public int Time { get; private set; }

        public bool IsInstalled
        {
            get { return isInstalled; }
            set
            {
                isInstalled = value;
                // Every assignment re-reads the strings, switching between plain and Installed
                // keys.
                UpdatePromotionStrings();
            }
        }

        public string Title { get; private set; }

        public string Header { get; private set; }

        public IList<string> Details { get; private set; }

        public PromotionConfiguration(string idPromotion)
        {
            // First throws InvalidOperationException when no configured promotion has this id, so
            // construction fails for unknown ids.
            promotion = ConfigManager.ConfigData.PromotionList.First(p => p.Id == idPromotion);

            // parse the promotion type
            PromotionType = ParsePromotionType(idPromotion);

            ImagePath = promotion.ImagePath;
            ImagePath2 = promotion.ImagePath2;
            Url = promotion.Url;
            Time = promotion.Time;

            stringLocator = ServiceLocator.GetService<ILiteralStringLocator>();

            UpdatePromotionStrings();
        }

        /// <summary>
        /// Compares prefixes case-insensitively in the order Machan, SmartApp, HPSA, and the first
        /// match wins; for example, "smartapp2" gives SmartApp. Anything else gives Unknown.
        /// </summary>
        private static HPDIIPromotionType ParsePromotionType(string promotionId)
        {
            var promoType = HPDIIPromotionType.Unknown;

            // 1. Machan
            if (promotionId.StartsWith(HPDIIPromotionType.Machan.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                promoType = HPDIIPromotionType.Machan;
            }
            // 2. SmartApp
            else if (promotionId.StartsWith(HPDIIPromotionType.SmartApp.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                promoType = HPDIIPromotionType.SmartApp;
            }
            // 3. HPSA
            else if (promotionId.StartsWith(HPDIIPromotionType.HPSA.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                promoType = HPDIIPromotionType.HPSA;
            }

            return promoType;
        }

        private void UpdatePromotionStrings()
        {
            IList<string> details = new List<string>();

            // For an id of HPSA, this gives litHPSATitle, or litHPSAInstalledTitle once installed.
            string title = isInstalled ? "lit" + promotion.Id + "InstalledTitle" : "lit" + promotion.Id + "Title";
            string header = isInstalled ? "lit" + promotion.Id + "InstalledHeader" : "lit" + promotion.Id + "Header";

            string sDetails = isInstalled ? "lit" + promotion.Id + "InstalledDetails" : "lit" + promotion.Id + "Details";
            bool exist = false;

            Title = stringLocator.GetStringNames(title);
            Header = stringLocator.GetStringNames(header);

            // Reads Details1, Details2 and so on until the first key whose value is null or empty,
            // so a missing number ends the list even if later numbers exist.
            do
            {
                string key = sDetails + (details.Count + 1).ToString(CultureInfo.InvariantCulture);

                string value = stringLocator.GetStringNames(key);
                exist = !string.IsNullOrEmpty(value);

                if (exist)
                {
                    details.Add(value);
                }
            }
            while (exist);

            // When no detail strings are found, Details keeps its previous value: null on the
            // first call, or the last list after IsInstalled changes.
            if (details.Count > 0)
            {
                Details = details;
            }
        }
    }
}
