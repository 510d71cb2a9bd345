/*
 * Read-only text and value pair whose ToString returns the text, so a list shows the text while
 * code reads Value.
 */
namespace org.fentetix.client.directory
{
    public class DirListItem
    {
        private string myText;
        private object myValue;
        public DirListItem(string text, object value)
        {
            myText = text;
            myValue = value;
        }

        public string Text
        {
            get
            {
                return myText;
            }
        }
        public object Value
        {
            get
            {
                return myValue;
            }
        }
        public override string ToString()
        {
            return Text;
        }
    }
}
