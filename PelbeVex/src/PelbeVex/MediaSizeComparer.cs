using System.Collections.Generic;    
using PelbeVex.Wrappers.Interfaces;
using Windows.Data.Xml.Dom;

namespace PelbeVex
{
    /// <summary>
    /// Comparer for media sizes.
    /// </summary>
    public class MediaSizeComparer : IComparer<IXmlNode>
    {
        /// <summary>
        /// The int wrapper    
        /// </summary>
        private readonly IInt32Wrapper _int;

        /// <summary>
        /// The Xpath for the selector.
        /// </summary>
        private readonly string _xpath;

        /// <summary>
        /// The namespace selector    
        /// </summary>
        private readonly string _ns = "xmlns:psf=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework\" xmlns:psk=\"http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords\"";
        
        /// <summary>
        /// Initializes a new instance of the MediaSizeComparer class.    
        /// </summary>
        /// <param name="i">The int.</param>
        /// <param name="isHeight">True to use Height, false to use Width.</param>
        public MediaSizeComparer(IInt32Wrapper i, bool isHeight = false)
        {
            this._int = i;
            // Selects the psf:Value of the Height or Width ScoredProperty, depending on isHeight.
            // The prefixes resolve through _ns.
            this._xpath = $"{"psf:ScoredProperty"}[@{"name"}='{(isHeight ? "psk:MediaSizeHeight" : "psk:MediaSizeWidth")}']/{"psf:Value"}";
        }

        /// <summary>
        /// Compares two media sizes and returns an integer which is less than, equal to, or greater than zero if x is considered respectively less than, equal to, or greater than y.
        /// </summary>
        /// <param name="x">The first node to compare.</param>
        /// <param name="y">The second node to compare.</param> 
        /// <returns>An integer that indicates the relationship between the two media sizes.</returns> 
        public int Compare(IXmlNode x, IXmlNode y)
        {
            // A missing node, a missing value or non-numeric text sorts as MinValue, which places
            // such nodes before every parsed size. Two such nodes compare as equal.
            var isSuccessX = _int.TryParse(x?.SelectSingleNodeNS(_xpath, _ns)?.InnerText, out var indexX);
            if (!isSuccessX)
            {
                indexX = _int.MinValue;
            }

            var isSuccessY = _int.TryParse(y?.SelectSingleNodeNS(_xpath, _ns)?.InnerText, out var indexY);
            if (!isSuccessY)
            {
                indexY = _int.MinValue;
            }

            // CompareTo is used instead of subtraction, so comparing against MinValue cannot
            // overflow.
            return indexX.CompareTo(indexY);
        }

    }
}
