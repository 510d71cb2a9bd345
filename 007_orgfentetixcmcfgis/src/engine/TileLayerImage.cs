using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms; //needed just to find the Application.StartupPath
using System.Collections;

namespace org.fentetix.cmcf.gis.engine
{
    /// <summary>
    /// TileLayerImage is the class that deals with assembly of images
    /// that the TileManager requires
    /// </summary>
    public class TileLayerImage : IDisposable
    {
        private TileLayer myLayer;
        internal TileLayer Layer
        {
            get { return myLayer; }
            set { myLayer = value; }
        }

        private Tile myTile;

        /// <summary>
        /// Held while myImage is drawn or disposed.
        /// </summary>
        public object ImageSyncRoot = new object();
        private Image myImage = null;
        private ArrayList myPointHelper;

        public ArrayList PointsHelperList
        {
            get { return myPointHelper; }
            set { myPointHelper = value; }
        }

        private bool myIsTileDirty = true;
        public bool IsTileDirty
        {
            get { return myIsTileDirty; }
            set { myIsTileDirty = value; }
        }

        int myPointsGeneration = -1;
        public int PointsGeneration
        {
            get { return myPointsGeneration; }
            set { myPointsGeneration = value; }
        }

        /// <summary>
        /// Draws the layer image of the tile, or lets the tile layer render itself
        /// when it is not image based
        /// </summary>
        /// <param name="g">Graphics object to draw on</param>
        /// <param name="animate">If should animate the layer or not</param>
        /// <param name="layerNumber">Index of the layer within the tile</param>
        public void DrawImage(Graphics g, bool animate, int layerNumber)
        {
            if (myLayer.ImagedBased)
            {
                if (Image != null && !IsTileDirty)
                {
                    lock (ImageSyncRoot)
                    {
                        // The source rectangle starts at Gutter, so only the tile-sized centre of
                        // the larger image is drawn.
                        g.DrawImage(Image, new Rectangle(myTile.Left, myTile.Top, myTile.Width, myTile.Height),
                            myLayer.Gutter, myLayer.Gutter, myTile.Width, myTile.Height, GraphicsUnit.Pixel);
                    }
                }
                // Only layer 0 draws the placeholder, so stacked layers don't paint it repeatedly.
                if (layerNumber==0 && (Image == null || IsTileDirty))
                {
                    using (Image renderingImage = (Image)Tile.RenderingImage.Clone())
                    {
                        g.DrawImage(renderingImage, myTile.Left, myTile.Top);
                    }
                }
            }
            else
            {
                myLayer.Render(this, myTile, g, animate);
            }
        }

        /// <summary>
        /// Lets the tile layer render itself on the given graphics area
        /// </summary>
        /// <param name="g">Graphics area for rendering</param>
        /// <param name="animate">If tile layer should animate during rendering</param>
        public void Render(Graphics g, bool animate)
        {
            myLayer.Render(this, myTile, g, animate);
        }

        /// <summary>
        /// Accessor to the TileLayerImage's rendered image. Image can be larger than a tile
        /// by the layer gutter.
        /// </summary>
        public Image Image
        {
            get { return myImage; }
            // Disposes the previous image without taking ImageSyncRoot. Don't assign an image that
            // is still used elsewhere.
            set
            {
                if (myImage != null)
                {
                    myImage.Dispose();
                    myImage = null;
                }
                myImage = value;
            }
        }
      
        public TileLayerImage(Tile tile, TileLayer tileLayer)
        {
            if (tileLayer.FiresUpdate)
            {
                // Dispose unsubscribes under the same FiresUpdate test, so the flag must not
                // change in between.
                tileLayer.OnUpdateLayer += new TileLayer.UpdateLayerEventHandler(tileLayer_OnUpdateLayer);
            }

            myPointHelper = new ArrayList();
            myPointsGeneration = 0;
            myTile = tile;
            myLayer = tileLayer;
        }

        private void tileLayer_OnUpdateLayer(object sender)
        {
            // Animated layers are not re-rendered here, but the tile is reassembled either way.
            if (!myLayer.Animation)
            {
                Render(myTile);
            }
            myTile.AssembleImage();
        }

        /// <summary>
        /// Basically a call to tileLayer.Render - for an image based tile layer
        /// </summary>
        /// <param name="tile">Tile to render</param>
        public void Render(Tile tile)
        {
            myLayer.Render(this, tile);
            // Clearing the flag lets DrawImage use Image instead of the placeholder.
            IsTileDirty = false;
        }

        #region IDisposable Members

        public void Dispose()
        {
            lock (ImageSyncRoot)
            {
                if (myImage != null)
                {
                    myImage.Dispose();
                    myImage = null;
                }
            }

            if (myLayer.FiresUpdate)
            {
                myLayer.OnUpdateLayer -= new TileLayer.UpdateLayerEventHandler(tileLayer_OnUpdateLayer);
            }
        }

        #endregion
    }
}
