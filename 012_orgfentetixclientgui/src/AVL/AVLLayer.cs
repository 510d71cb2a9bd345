/*
 * Draws AVL vehicles on map tiles. Render paints a blue dot and the vehicle id for each vehicle
 * inside the tile being drawn. A forms timer reads AVLManager's generation every two seconds and
 * asks the map window to redraw only when the generation has changed. The layer owns its timer and
 * font and frees both in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using org.fentetix.client.common;
using org.fentetix.cmcf.gis.engine;

namespace org.fentetix.client.gui.AVL
{
    /// <summary>
    /// Map layer of the vehicles the AVL (automatic vehicle location) reports: a dot and the
    /// vehicle's id at each vehicle's position, redrawn when the vehicles move.
    /// </summary>
    public class AVLLayer : TileLayer
    {
        #region Private Member Variables
        private const int DOT_SIZE = 8;
        private const int REFRESH_INTERVAL = 2000;
        private MapWindow myMapWindow;
        private System.Windows.Forms.Timer myRefreshTimer;
        /// <summary>
        /// Starting at -1 makes the first tick that sees any other generation refresh the map.
        /// </summary>
        private int myShownGeneration = -1;
        private Font myFont;
        #endregion

        #region Constructors
        public AVLLayer(MapWindow mapWindow, String name)
            : base(name)
        {
            myImagedBased = false;
            myMapWindow = mapWindow;
            myFont = new Font(FontFamily.GenericSansSerif, 8F);
            myRefreshTimer = new System.Windows.Forms.Timer();
            myRefreshTimer.Interval = REFRESH_INTERVAL;
            myRefreshTimer.Tick += new EventHandler(myRefreshTimer_Tick);
            myRefreshTimer.Start();
        }
        #endregion

        #region Overrides
        public override void Render(TileLayerImage tli, Tile tile, Graphics g, bool animate)
        {
            List<Vehicle> vehicles = AVLManager.GetInstance().Vehicles;
            // The shared vehicle list is read while holding the list's own lock.
            lock (vehicles)
            {
                foreach (Vehicle vehicle in vehicles)
                {
                    // The bounds test treats Latitude1 as the tile's top edge and Longitude1 as
                    // its left edge. The comparisons are strict, so a vehicle exactly on an edge
                    // is drawn by no tile.
                    if (vehicle.Latitude < tile.Latitude1 && vehicle.Latitude > tile.Latitude2 &&
                        vehicle.Longitude > tile.Longitude1 && vehicle.Longitude < tile.Longitude2)
                    {
                        // Position is linear within the tile. With Left 0, Width 256, Longitude1
                        // 10 and Longitude2 11, a longitude of 10.5 gives x = 128. y runs the same
                        // way, down from Latitude1.
                        int x = tile.Left + (int)((vehicle.Longitude - tile.Longitude1) / (tile.Longitude2 - tile.Longitude1) * tile.Width);
                        int y = tile.Top + (int)((tile.Latitude1 - vehicle.Latitude) / (tile.Latitude1 - tile.Latitude2) * tile.Height);
                        // The dot is centred on the point, and the id is written to its upper
                        // right.
                        g.FillEllipse(Brushes.Blue, x - DOT_SIZE / 2, y - DOT_SIZE / 2, DOT_SIZE, DOT_SIZE);
                        g.DrawString(vehicle.VehicleID, myFont, Brushes.Black, x + DOT_SIZE, y - DOT_SIZE);
                    }
                }
            }
        }

        public override void Dispose()
        {
            myRefreshTimer.Stop();
            myRefreshTimer.Dispose();
            myFont.Dispose();
            base.Dispose();
        }
        #endregion

        #region Private Methods
        private void myRefreshTimer_Tick(object sender, EventArgs e)
        {
            int generation = AVLManager.GetInstance().Generation;
            if (generation != myShownGeneration)
            {
                myShownGeneration = generation;
                myMapWindow.RefreshMap();
            }
        }
        #endregion
    }
}
