/*
 * Pairs a FenteTixFile with two image slots, a main image and a thumbnail. Both start null and are
 * filled in by callers through the setters; the file is fixed at construction.
 */
using System.Drawing;
using org.fentetix.client.file;

namespace org.fentetix.client.query
{
    public class QueryImage
    {
        private FenteTixFile myFileInfo;
        private Image myMainImage;
        private Image myThumbnail;

        public QueryImage(FenteTixFile file)
        {
            myFileInfo = file;
            myMainImage = null;
            myThumbnail = null;
        }
        public FenteTixFile FenteTixFile
        {
            get { return myFileInfo; }
        }
        public Image QueryResponseImage
        {
            set { myMainImage = value; }
            get { return myMainImage; }
        }
        public Image ThumbnailImage
        {
            set { myThumbnail = value; }
            get { return myThumbnail; }
        }
    }   
}
