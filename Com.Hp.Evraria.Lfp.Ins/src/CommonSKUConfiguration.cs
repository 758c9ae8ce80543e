/*
 * Maps an XML SKU_OS_Supported element of SKU_OS_ID items to a SkuOS list; defining CODE_ANALYSIS
 * keeps the conditional SuppressMessage attributes in compiled metadata.
 */
#define CODE_ANALYSIS
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Com.Hp.Evraria.Lfp.Ins.Model.AppSettings
{
    public class CommonSKUConfiguration
    {
        /// <summary>
        /// The setter lets XmlSerializer assign the list; with no initializer, it stays null when
        /// SKU_OS_Supported is absent.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This must be a list")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "This must be a list")]
        [XmlArray("SKU_OS_Supported")]
        [XmlArrayItem("SKU_OS_ID", typeof(SkuOS))]
        public List<SkuOS> SkuOSList { get; set; }
    }
}
