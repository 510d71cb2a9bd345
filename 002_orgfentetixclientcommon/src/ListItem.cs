namespace org.fentetix.client.common
{
    /// <summary>
    /// An entry of a combo box or list box: the text shown and the value behind it
    /// (bound with DisplayMember "Text" and ValueMember "Value").
    /// </summary>
    public class ListItem
    {
        #region Instance Variables
        private readonly string myText;
        private readonly string myValue;
        #endregion

        #region Public Interface
        public ListItem(string text, string value)
        {
            myText = text;
            myValue = value;
        }

        /// <summary>The text shown.</summary>
        public string Text
        {
            get { return myText; }
        }

        /// <summary>The value behind the text, e.g. an id.</summary>
        public string Value
        {
            get { return myValue; }
        }

        /// <summary>Items of the same value are equal, so that list boxes find and remove an item by a new one of its value.</summary>
        public override bool Equals(object obj)
        {
            ListItem other = obj as ListItem;
            return other != null && other.myValue == myValue;
        }

        public override int GetHashCode()
        {
            return myValue == null ? 0 : myValue.GetHashCode();
        }

        /// <summary>The text, so that list boxes show it.</summary>
        public override string ToString()
        {
            return myText;
        }
        #endregion
    }
}
