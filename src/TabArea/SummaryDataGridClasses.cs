/*
 * Plain row types for grids and a combo box. One row type holds an attribute name with separate
 * sending and receiving text, and another holds an attribute name with a single value. A third
 * holds a combo entry's name and whether it can be selected. None of them raise change
 * notifications, so values changed after binding do not update the view on their own.
 */
using System;



namespace RTOP_Analyzer
{
    /// <summary>
    /// One grid row that compares a named attribute's sending value with its receiving value.
    /// </summary>
    public class CurrentAndTotalDataGridClass
    {
        string _Attribute;
        public string Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                _Attribute = value;
            }
        }

        string _Sending;
        public string Sending
        {
            get { return _Sending; }
            set { _Sending = value; }
        }

        string _Receiving;
        public string Receiving
        {
            get { return _Receiving; }
            set { _Receiving = value; }
        }
    }

    /// <summary>
    /// One grid row that pairs a named attribute with a single text value.
    /// </summary>
    public class MediaInfoDataGridClass
    {
        string _Attribute;
        public string Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                _Attribute = value;
            }
        }

        string _AttributeValue;
        public string AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                _AttributeValue = value;
            }
        }

    }

    public class GraphComboItemClass {
        /// <summary>
        /// Only the name and the selectable flag are stored; IsSelectable is true when the argument
        /// is omitted.
        /// </summary>
        public GraphComboItemClass(string name, bool isSelectable = true, string fontColor = "blue")
        {
            attributeName = name;
            IsSelectable = isSelectable;
        }

        public string attributeName
        { get; set; }

        public bool IsSelectable
        { get; set; }
    }
}
