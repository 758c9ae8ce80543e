/*
 * Base class for wrappers of a single element inside a document held by an
 * XmlDomDocumentItemWrapper, whose namespace map is used for XName conversion. Parse swaps the
 * element for one loaded from a string and repoints _element. ClearNode empties the element in
 * place, and Data serializes the current element.
 */
using System.Collections.Immutable;
using Windows.Data.Xml.Dom;


namespace PelbeVex.Helpers.Xml
{
    public abstract class XmlDomChildItemWrapper
    {
        private readonly XmlDomDocumentItemWrapper _ownerDocumentWrapper;
        protected XmlElement _element;

        protected XmlDomDocumentItemWrapper OwnerDocumentWrapper
        {
            get => _ownerDocumentWrapper;
        }

        public string Data => _element.GetXml();

        public XmlDomChildItemWrapper(
            XmlElement element,
            XmlDomDocumentItemWrapper ownerDocumentWrapper) {
            _element = element;
            _ownerDocumentWrapper = ownerDocumentWrapper;
        }

        protected string GetXnameFullNameInOwnerDocument(System.Xml.Linq.XName name)
        {
            return _ownerDocumentWrapper.GetXnameFullNameInDocument(name);
        }

        protected System.Xml.Linq.XName GetXnameFromFullNameInOwnerDocument(string name)
        {
            return _ownerDocumentWrapper.GetXnameFromFullNameInDocument(name);
        }

        public void Parse(string dpb)
        {
            var originalDocument = _element.OwnerDocument;

            var temp = new Windows.Data.Xml.Dom.XmlDocument();
            temp.LoadXml(dpb);

            // The parsed root is imported deeply into the original document before the swap
            // because nodes from another document cannot be inserted directly. The wrapped element
            // must have a parent.
            var newElement = originalDocument.ImportNode(temp.DocumentElement, true);
            this._element.ParentNode.ReplaceChild(newElement, this._element);
            _element = newElement as Windows.Data.Xml.Dom.XmlElement;
        }

        public void ClearNode()
        {
            
            // Children and attributes are copied to immutable lists first because the live DOM
            // collections change as items are removed.
            foreach (var childNode in _element.ChildNodes.ToImmutableList())
            {
                _element.RemoveChild(childNode);
            }
            
            if (_element.Attributes != null)
            {
                foreach (var attribute in _element.Attributes.ToImmutableList())
                {
                    _element.RemoveAttribute(attribute.NodeName);
                }
            }
        }

        public string GetAttribute(string name)
        {
            return _element.GetAttribute(name);
        }
    }
}
