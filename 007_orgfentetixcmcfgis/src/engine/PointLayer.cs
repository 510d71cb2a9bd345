/*
 * Draws map data points as marker images onto a padded tile bitmap and passes clicks on points to
 * subscribers. Render asks the subclass's LoadPoints to reload when the tile's point generation
 * differs from the layer's or the tile is dirty, then redraws every point under the tile image
 * lock. FireMapPointClicked calls each handler separately, posting to a control's UI thread where
 * needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.cmcf.gis.engine
{
    public abstract class PointLayer : TileLayer
    {

        #region Member Variables

        protected List<MapDataPoint> myPoints;
        /// <summary>
        /// Compared with each tile image's PointsGeneration in Render; a mismatch makes that tile
        /// reload its points.
        /// </summary>
        protected int myDataGeneration = 0;
        protected Image myMarkerImage;
        protected bool myIsTimeline = false;
        protected DateTime myTimelineStart;
        protected DateTime myTimelineStop;
        #endregion

        public delegate void MapPointClickedEventHandler(object sender, MapGDIPoint mapPoint);
        public event MapPointClickedEventHandler MapPointClicked;

        /// <summary>
        /// Render casts every item of tli.PointsHelperList to MapGDIPoint after this call, so any
        /// other item type there fails the cast.
        /// </summary>
        protected abstract void LoadPoints(TileLayerImage tli,Tile tile);

        public abstract void CloseUIElements();
        public PointLayer(String name): base(name)
        {
            myPoints = new List<MapDataPoint>();
            myImagedBased = true;
            // Fallback marker for points that carry no MarkerImage; if the file cannot be loaded,
            // the Bitmap constructor throws and the layer is not created.
            myMarkerImage = new Bitmap(System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "redpin.png"));
            myGutter = 50;
        }

        public override void Render(TileLayerImage tli, Tile tile)
        {
            MapGDIPoint m;
            Graphics g;
            Image markerImage;
            if (tli.PointsGeneration != myDataGeneration || tli.IsTileDirty)
            {
                LoadPoints(tli, tile);
            }
            lock (tli.ImageSyncRoot)
            {
                if (tli.Image == null)
                {
                    // The bitmap is padded by Gutter on every side, e.g. a 256x256 tile with
                    // Gutter 50 gives 356x356, so markers near tile edges still fit.
                    tli.Image = new Bitmap(tile.Width + (2 * this.Gutter), tile.Height + (2 * this.Gutter));
                }
                g = Graphics.FromImage(tli.Image);
                // Bitmaps are reused between renders, so old markers must be wiped first.
                g.Clear(Color.Transparent);
                for (int i = 0; i < tli.PointsHelperList.Count; i++)
                {
                    m = (MapGDIPoint)tli.PointsHelperList[i];
                    if (m.MarkerImage == null)
                    {
                        markerImage = myMarkerImage;
                    }
                    else
                    {
                        markerImage = m.MarkerImage;
                    }
                    // Centres the marker on the point, shifted by the gutter: a point at (10,20)
                    // with a 32x32 marker and Gutter 50 draws at (44,54).
                    g.DrawImage(markerImage,
                        new Rectangle(
                            Convert.ToInt32(m.GDIPoint.X + this.Gutter - markerImage.Width / 2.0),
                            Convert.ToInt32(m.GDIPoint.Y + this.Gutter - markerImage.Height / 2.0),
                            markerImage.Width,
                            markerImage.Height),
                        0,
                        0,
                        markerImage.Width,
                        markerImage.Height,
                        GraphicsUnit.Pixel
                        );
                }
                g.Dispose();
            }
        }

        protected void FireMapPointClicked(MapGDIPoint mapPoint)
        {
            try
            {
                if (MapPointClicked != null)
                {
                    // Calls handlers one by one so an exception in one is logged and the rest
                    // still run.
                    foreach (MapPointClickedEventHandler eh in MapPointClicked.GetInvocationList())
                    {
                        try
                        {
                            if (eh.Target is System.Windows.Forms.Control)
                            {
                                var ctrl = eh.Target as System.Windows.Forms.Control;
                                if (ctrl != null && (!ctrl.IsDisposed && ctrl.InvokeRequired))
                                {
                                    // Posts the call to the control's own thread without waiting;
                                    // continue stops it from also running directly here.
                                    ctrl.BeginInvoke(eh, new object[] { this, mapPoint });
                                    continue;
                                }
                            }
                            eh(this, mapPoint);
                        }
                        catch (Exception eee)
                        {
                            myLog.Error("MapPointClickedEventHandler delegate failed.", eee);
                        }
                    }
                }
            }
            catch
            {
            }
        }


        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            // This overload throws on every call; only the two-argument Render draws.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
