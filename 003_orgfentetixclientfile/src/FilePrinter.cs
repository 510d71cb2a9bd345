using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Singleton class that encapsulates functionality for printing FenteTixFiles to printer.
    /// </summary>
    public class FilePrinter 
    {
        /// <summary> 
        /// Logging framework.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //the file to be printed
        private FenteTixFile myFile;
        //singleton instance
        private static FilePrinter mySingleton;

        /// <summary>
        /// Method which returns the single instance of FilePrinter.
        /// </summary>
        /// <returns>The single FilePrinter instance.</returns>
        public static FilePrinter GetInstance()
        {
            // The instance is created on the first call, and every later call returns that same
            // instance.
            if (mySingleton == null)
            {
                mySingleton = new FilePrinter();
            }
            return mySingleton;
        }

        /// <summary>
        /// Private constructor to allow this class to be a singleton.  Initializes myFile to null.
        /// </summary>
        private FilePrinter()
        {
            myFile = null;
        }

        /// <summary>
        /// Prints the passed file to the window-selected printer.
        /// </summary>
        /// <param name="file">the file to be printed.</param>
        public void PrintFile(FenteTixFile file)
        {
            try
            {
                // The file is stored before the null check because print_PrintPage reads it from
                // this field when the print event fires.
                myFile = file;
                if (myFile == null)
                {
                    myLog.Info("Unable to print a null file.");
                    return;
                }

                //set up a default print dialog for printing
                PrintDialog dlgSettings = new PrintDialog();
                PrintDocument doc = new PrintDocument();
                doc.PrintPage += new PrintPageEventHandler(this.print_PrintPage);
                dlgSettings.Document = doc;

                // With no installed printer, the page is rendered to an image instead of showing
                // the dialog.
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    PrintToFile();
                    return;
                }

                // Printing happens only when the user confirms with OK. Cancel leaves without
                // printing.
                DialogResult result = dlgSettings.ShowDialog();

                if (result == DialogResult.OK)
                {
                    myLog.Info("Printing file " + myFile.FileName);
                    doc.Print();
                }

            }
            catch (Exception e)
            {
                // Any failure, including one raised while drawing the page, is logged and not
                // rethrown.
                myLog.Error("PrintFile failed.", e);
            }
        }

        /// <summary>
        /// With no printer on the machine, prints the page (Letter at 100 dpi) into an image in the
        /// temporary folder and shows it in the picture viewer.
        /// </summary>
        private void PrintToFile()
        {
            FenteTixFile page = new FenteTixFile();
            // A null FileId falls back to a new Guid, so the temp file still gets a name.
            page.FileId = (myFile.FileId ?? Guid.NewGuid().ToString()) + "-print";
            page.FileName = Path.GetFileNameWithoutExtension(myFile.FileName) + "-print.png";
            string path = FileManager.GetTempFilePath(page);
            // 850x1100 is Letter (8.5x11 inches) at 100 units per inch. The 650x900 margin box
            // below leaves 100 on every side.
            using (Bitmap bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                print_PrintPage(this, new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings()));
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            myLog.Info("No printer: " + myFile.FileName + " printed to " + path);
            FileManager.OpenFile(ref page);
        }

        /// <summary>
        /// Print the passed file to the printer.
        /// </summary>
        /// <param name="sender">object that sent this event.</param>
        /// <param name="e">associated argument for this event.</param>
        private void print_PrintPage(object sender, PrintPageEventArgs e)
        {
            //print out the header - first line
            Font printFont = new Font("Arial", 20, FontStyle.Bold);
            String filename;
            // SaveFileName is preferred, and FilePath is used only when it is null or empty.
            if (myFile.SaveFileName == null || myFile.SaveFileName.Equals(String.Empty))
            {
                filename = myFile.FilePath;
            }
            else
            {
                filename = myFile.SaveFileName;
            }

            String printString = "FenteTix Image";
            float y = 100;
            float x = e.PageSettings.HardMarginX;
            float tempX, tempY = e.PageSettings.HardMarginY;

            x = e.PageBounds.Width / 2;
            y -= tempY;
            // The page Graphics origin sits at the hard margins, so they are subtracted to turn
            // page coordinates into drawing coordinates. For example, a width of 850 with a margin
            // of 25 gives a centre x of 400.
            x -= tempX = e.PageSettings.HardMarginX;

            PointF p = new PointF(x - (e.Graphics.MeasureString(printString, printFont).Width / 2), y);

            e.Graphics.DrawString(printString, printFont, Brushes.Black, p);

            //print out the image 
            y += e.Graphics.MeasureString(printString, printFont).Height + 30;

            //fit the image
            Image img = Image.FromFile(filename);
            // The image is centred on x but never starts left of the left margin.
            float imageX = x - (img.Size.Width / 2);
            if (imageX < (e.MarginBounds.X - tempX))
            {
                imageX = e.MarginBounds.X - tempX;
            }
            //Print the image and the filename
            p = new PointF(imageX, y);
            RectangleF r = ScaleImageSize(img, e, p);

            e.Graphics.DrawImage(img, r);
            // Image.FromFile keeps the file open until the image is disposed.
            img.Dispose();

            //print out the footer - file name centered below the image
            printFont = new Font("Arial", 16, FontStyle.Bold);
            y += 20;
            printString = Path.GetFileName(myFile.FileName);
            // r.Y is the y before the +20 above, so the footer sits 20 units below the bottom of
            // the image.
            p = new PointF(x - (e.Graphics.MeasureString(printString, printFont).Width / 2), r.Height + y);

            e.Graphics.DrawString(printString, printFont, Brushes.Black, p);

            //print out date of printing, at bottom right
            printFont = new Font("Arial", 10, FontStyle.Regular);
            // The date sits 100 units above the bottom edge of the page, right-aligned to the
            // right margin.
            y = e.PageBounds.Height - 100;
            printString = DateTime.Now.ToString("hh:mm:ss tt   MM/dd/yyyy");
            p = new PointF((float)(e.MarginBounds.X + e.MarginBounds.Width - tempX - e.Graphics.MeasureString(printString, printFont).Width), y);
            e.Graphics.DrawString(printString, printFont, Brushes.Black, p);
        }

        /// <summary>
        /// Scale the picture size.
        /// </summary>
        /// <param name="image">Image to be scaled.</param>
        /// <param name="e">argument associated with image.</param>
        /// <param name="point">point associated with image.</param>
        /// <returns>The new rectangle with the same aspect ratio as the original image.</returns>
        private RectangleF ScaleImageSize(Image image, PrintPageEventArgs e, PointF point)
        {

            //set up our output rectangle - the area to scale towards
            RectangleF output = new RectangleF(point.X, point.Y,
                e.MarginBounds.Width - (e.PageSettings.HardMarginX),
                e.MarginBounds.Height - 200 - (e.PageSettings.HardMarginY));

            // Images are only scaled down, and an image that fits keeps its own size. 200 units of
            // height are held back for the header and footer.
            if ((image.Size.Height > output.Height) ||
                (image.Size.Width > output.Width))
            {
                //determine width and height ratios
                float yRatio = output.Height / image.Size.Height;
                float xRatio = output.Width / image.Size.Width;

                //select the correct dimension ratio and then set the other ratio to the same fraction 
                RectangleF result;
                // The smaller ratio is the limiting side. For example, an image of 1300x900 in a
                // 650x700 area gives xRatio 0.5, so it is drawn at 650x450.
                if (xRatio <= yRatio)
                {
                    result = new RectangleF(output.X, output.Y,
                        output.Width,
                        image.Size.Height * xRatio);
                }
                else
                {
                    result = new RectangleF(output.X, output.Y,
                        image.Size.Width * yRatio,
                        output.Height);
                }

                return result;
            }
            return new RectangleF(point, image.Size);
        }
    }
}
