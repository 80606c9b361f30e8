using System.Collections.Generic;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdElementModel
    {
        public XsdElementModel()
        {
            this.Attributes = new List<XsdAttributeModel>();
            this.Elements = new List<XsdElementModel>();
        }

        private bool _isroot;
        /// <summary>
        /// Indicates wherher or not this is the root XSD element
        /// </summary>
        public bool IsRoot
        {
            get { return _isroot; }
            set { _isroot = value; }
        }

        private string _name;
        /// <summary>
        /// Name of the element
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _Xpath;
        /// <summary>
        /// The Xpath route of the element
        /// </summary>
        public string XPathLikeKey
        {
            get { return _Xpath; }
            set { _Xpath = value; }
        }

        private string _dataType;
        /// <summary>
        /// The XSD element data type
        /// </summary>
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        private List<XsdAttributeModel> _attributes;
        /// <summary>
        /// Collection of Attributes that are children of the element
        /// </summary>
        public List<XsdAttributeModel> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        private List<XsdElementModel> _elements;
        /// <summary>
        /// Collection of child Elements
        /// </summary>
        public List<XsdElementModel> Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }

    }
}
