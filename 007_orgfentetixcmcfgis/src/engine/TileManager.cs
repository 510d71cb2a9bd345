/*
 * A Windows Forms control that shows a map as a 7 by 7 grid of square tiles, lets the user pan it
 * by dragging, and zooms it on double-click. Configure builds the tiles once. LoadView then sets
 * the zoom, picks the tile column and row under the requested center, hands coordinates to every
 * tile through LoadTiles, and positions the grid with TrackTo. As the grid is dragged,
 * CheckGridLocation moves whole edge rows or columns to the opposite side, and it reloads the view
 * when the grid has left the viewport entirely. Each tile that needs new content is put on a queue
 * with a generation number, and a background render thread drains that queue. Pixel-to-coordinate
 * conversions all depend on three shared values: myGridX and myGridY, myGridLocation, and mySize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using log4net;

namespace org.fentetix.cmcf.gis.engine;
/// <summary>
/// Summary description for TileManager.
/// </summary>
public class TileManager : Control
{
    /// <summary>
    /// Logger named after the declaring type, so its output can be filtered per class.
    /// </summary>
    static readonly ILog myLog = LogManager.GetLogger(
        MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Tiles per side of the grid. The grid holds GRIDSIZE * GRIDSIZE = 49 tiles, and GRIDSIZE / 2
    /// truncated gives 3 tiles on each side of the center tile.
    /// </summary>
    private const int GRIDSIZE = 7;
    /// <summary>
    /// Default tile size in pixels, copied into myTileHeight and myTileWidth by Initialize.
    /// SetTileSize can change it later.
    /// </summary>
    private const int TILE_HEIGHT = 256;
    private const int TILE_WIDTH = 256;

    /// <summary>
    /// Raised for a click in Pan mode with the coordinates under the pointer. The tile argument is
    /// null when the point lies exactly on a tile border.
    /// </summary>
    public delegate void ClickEventHandler(
        object sender, double latitude, double longitude, Tile tile);
    public delegate void FeatureFoundEventHandler(object sender, FeatureFoundEventArgs e);
    /// <summary>
    /// Lets RefreshPanel marshal Invalidate(Rectangle) onto the UI thread with Invoke.
    /// </summary>
    public delegate void InvalidateInvoker(Rectangle rect);
    public delegate void PointerMoveEventHandler(
        object sender, double latitude, double longitude);
    /// <summary>
    /// Result of one pass of CheckGridLocationForFlip, which CheckGridLocation uses to decide
    /// whether to stop, repeat or give up.
    /// </summary>
    enum FlipReturn
    {
        NoFlip = 0,
        Flipped = 1,
        OutOfBounds = 2
    }

    /// <summary>
    /// A Windows Forms timer, so its ticks run on the UI thread. Every 300 ms it raises Animate and
    /// repaints.
    /// </summary>
    private System.Windows.Forms.Timer myAnimationTimer;
    /// <summary>
    /// myClickX and myClickY hold the screen position of the last mouse-down. They are the drag
    /// origin and are also compared in Click to tell a click from a drag. myCurrentZoomLevelIndex
    /// indexes myZoomLevelList.
    /// </summary>
    private int
        myClickX,
        myClickY,
        myCurrentZoomLevelIndex;
    /// <summary>
    /// Set by the host. DoubleClick zooms one step toward the end of the zoom list when this is
    /// true, and toward the start when it is false.
    /// </summary>
    private bool myIsShiftDown = false;
    private Image myGPSTrackerImage;
    private bool myGPSTrackerVisible;
    /// <summary>
    /// Latitude and longitude of the tile at Row 0, Col 0. Together with myGridX and myGridY it
    /// anchors every pixel-to-coordinate conversion, so every flip and reload refreshes it.
    /// </summary>
    private Location myGridLocation;
    /// <summary>
    /// Client-area pixel position of the top-left corner of the Row 0, Col 0 tile. It changes only
    /// in MoveTiles, the flips and MouseUp, not during a drag.
    /// </summary>
    private int myGridX, myGridY;
    /// <summary>
    /// myJustDoubleClicked makes the MouseUp that follows a double-click do nothing. myLockEvent is
    /// held while a drag step or a mouse-up runs, so that a MouseMove delivered re-entrantly by
    /// Application.DoEvents is ignored.
    /// </summary>
    private bool
        myJustDoubleClicked = false,
        myLockEvent;
    /// <summary>
    /// Serializes the calls of RefreshPanel(x, y, width, height).
    /// </summary>
    private Object myLock = new Object();
    private Image myMarkerImage;
    /// <summary>
    /// The MarkerLayer found in the layers passed to Configure. If there are several, the last one
    /// found wins. PanMode and Click need it in Placement mode.
    /// </summary>
    private MarkerLayer myMarkerLayer;
    /// <summary>
    /// Pixel position computed in Click so that the marker image's bottom-center sits on the
    /// clicked point.
    /// </summary>
    private int
        myMarkerLeft,
        myMarkerTop;
    private Location myMarkerLocation;
    private bool myMarkerVisible;
    /// <summary>
    /// Pan enables dragging and tile clicks. Placement makes a click set the marker.
    /// </summary>
    private MapMode myPanMode;
    /// <summary>
    /// Wakes the render thread when work is queued. Because it auto-resets, each Set releases
    /// exactly one wait.
    /// </summary>
    private AutoResetEvent myQueueEvent;
    /// <summary>
    /// Non-generic queue of TileQueueWrapper items. It is always reached through
    /// Queue.Synchronized, except for the Count check in RenderThread.
    /// </summary>
    private Queue myRenderQueue;
    /// <summary>
    /// The render thread loops while this is true. Dispose clears it and signals myQueueEvent so
    /// the thread wakes and exits.
    /// </summary>
    private bool myRenderLoop = true;
    private Thread myRenderThread;
    /// <summary>
    /// Label and bar length for the scale bar. SetupMapScale computes both and
    /// DrawScaleAndCopyright draws them.
    /// </summary>
    private string myScaleLengthString;
    private int myScalePixelLength;
    /// <summary>
    /// Degrees covered by one tile edge at the current zoom, equal to 360 / 2^zoom. It is set only
    /// by the ZoomLevel setter.
    /// </summary>
    private double mySize;
    /// <summary>
    /// Scratch values shared by the mouse handlers and GetViewPortCenter. Because they are fields,
    /// two of these methods running at once would overwrite each other's values.
    /// </summary>
    private int
        myTempDX,
        myTempDY,
        myTempI;
    private int
        myTileHeight,
        myTileWidth;
    private List<TileLayer> myTileLayers;
    private List<Tile> myTiles;
    /// <summary>
    /// Phase of the pulsing GPS ring. The ring is drawn 17 - level pixels across, so the cycle
    /// 1..16 makes it shrink from 16 to 1 pixel.
    /// </summary>
    private int myTrackerImageLevel = 0;
    /// <summary>
    /// Attributes used when drawing the GPS image. OnPaint locks this object while drawing.
    /// </summary>
    private ImageAttributes myTrackerImageAttributes;
    private Pen myTrackerPen;
    /// <summary>
    /// Thread-pool timer that advances the GPS pulse every 90 ms. It exists only while
    /// GPSTrackerVisible is true.
    /// </summary>
    private System.Threading.Timer myTrackerTimer;
    /// <summary>
    /// A quarter of the amount by which the grid exceeds the control in each direction. When less
    /// than this many pixels of grid remain beyond a viewport edge, CheckGridLocationForFlip moves
    /// the opposite row or column across.
    /// </summary>
    private int myXPadding, myYPadding;
    private int myZoomLevel;
    /// <summary>
    /// Zoom levels that double-click steps through. Only a getter is exposed, so the host fills
    /// this same list instance.
    /// </summary>
    private List<int> myZoomLevelList;

    public event MethodInvoker Animate;
    public event ClickEventHandler ClickTile;
    public event FeatureFoundEventHandler OnFeatureFound;
    public event PointerMoveEventHandler OnPointerMove;
    public event MethodInvoker ZoomLevelChanged;

    /// <summary>
    /// Initialize runs before the timers start, so the render thread and the shared placeholder
    /// image exist early. The tile list stays empty until Configure is called, and every method
    /// that indexes myTiles needs Configure to have run first.
    /// </summary>
    public TileManager()
    {
        myZoomLevelList = new List<int>();

        // Double buffering keeps the frequent Refresh calls from drag, animation and GPS ticks
        // from flickering.
        DoubleBuffered = true;

        Click += new System.EventHandler(TileManager_Click);
        DoubleClick += new System.EventHandler(TileManager_DoubleClick);
        MouseDown +=
            new MouseEventHandler(TileManager_MouseDown);
        MouseMove +=
            new MouseEventHandler(TileManager_MouseMove);
        MouseUp +=
            new MouseEventHandler(TileManager_MouseUp);
        Initialize();
        myTrackerImageAttributes = new ImageAttributes();
        myTrackerPen = new Pen(Color.LemonChiffon, 2.0f);
        myAnimationTimer = new System.Windows.Forms.Timer();
        myAnimationTimer.Tick += new EventHandler(myAnimationTimer_Tick);
        myAnimationTimer.Interval = 300;
        myAnimationTimer.Start();
    }

    /// <summary>
    /// Finalizer that disposes only the tracker timer. Everything else is released in
    /// Dispose(bool).
    /// </summary>
    ~TileManager()
    {
        if (myTrackerTimer != null)
        {
            myTrackerTimer.Dispose();
        }
    }

    public int CurrentZoomLevelIndex
    {
        get
        {
            return myCurrentZoomLevelIndex;
        }
        set
        {
            myCurrentZoomLevelIndex = value;
        }
    }

    /// <summary>
    /// Setting this to true creates a timer that fires immediately and then every 90 ms to animate
    /// the GPS ring. Setting it to false disposes that timer and sets it to null.
    /// </summary>
    public bool GPSTrackerVisible
    {
        get
        {
            return myGPSTrackerVisible;
        }
        set
        {
            myGPSTrackerVisible = value;
            if (myGPSTrackerVisible)
            {
                myTrackerTimer =
                    new System.Threading.Timer(
                        new System.Threading.TimerCallback(myTrackerTimer_Tick),
                        null,
                        0,
                        90);
            }
            else if (myTrackerTimer != null)
            {
                myTrackerTimer.Dispose();
                myTrackerTimer = null;
            }
        }
    }

    public bool IsShiftDown
    {
        get
        {
            return myIsShiftDown;
        }
        set
        {
            myIsShiftDown = value;
        }
    }

    public Location MarkerLocation
    {
        get
        {
            return myMarkerLocation;
        }
        set
        {
            myMarkerLocation = value;
        }
    }

    public bool MarkerVisible
    {
        get
        {
            return myMarkerVisible;
        }
        set
        {
            myMarkerVisible = value;
        }
    }

    /// <summary>
    /// Switching to Pan hides the marker. Switching to Placement needs a MarkerLayer from
    /// Configure, otherwise an ApplicationException is thrown. It shows that layer and the marker,
    /// and clears myMarkerLocation so the next click creates a new one.
    /// </summary>
    public MapMode PanMode
    {
        get
        {
            return myPanMode;
        }
        set
        {
            myPanMode = value;
            if (myPanMode == MapMode.Pan)
            {
                myMarkerVisible = false;
            }
            if (myPanMode == MapMode.Placement)
            {
                if (myMarkerLayer == null)
                {
                    throw new ApplicationException("No marker layer available");
                }
                myMarkerLayer.IsVisible = true;
                myMarkerVisible = true;
                myMarkerLocation = null;
            }
        }
    }

    public List<TileLayer> TileLayers
    {
        get
        {
            return myTileLayers;
        }
        set
        {
            myTileLayers = value;
        }
    }

    /// <summary>
    /// Also recomputes mySize and raises ZoomLevelChanged, on every set even when the value is
    /// unchanged.
    /// </summary>
    public int ZoomLevel
    {
        get
        {
            return myZoomLevel;
        }
        set
        {
            myZoomLevel = value;
            // sqrt(4^z) equals 2^z, so for example zoom 3 gives 360 / 8 = 45 degrees per tile and
            // zoom 0 gives one tile spanning 360 degrees.
            mySize = 360.0 / Math.Sqrt(Math.Pow(4.0, myZoomLevel));
            FireZoomLevelChanged();
        }
    }

    public List<int> ZoomLevelList
    {
        get
        {
            return myZoomLevelList;
        }
    }

    /// <summary>
    /// Disposes any existing tiles, stores the layers, finds the marker layer and builds 49 new
    /// tiles in row-major order. Each tile's list index then equals Row * GRIDSIZE + Col, which
    /// LoadTiles relies on. The tiles get the current tile size.
    /// </summary>
    public void Configure(List<TileLayer> layers)
    {
        if (myTiles.Count > 0)
        {
            for (int i = 0; i < myTiles.Count; i++)
            {
                myTiles[i].Dispose();
            }
        }
        myTiles.Clear();

        myTileLayers = layers;

        // Reset first so that a layer list without a MarkerLayer leaves this null, and PanMode
        // then refuses Placement.
        myMarkerLayer = null;
        foreach (TileLayer layer in layers)
        {
            if (layer is MarkerLayer)
            {
                myMarkerLayer = (MarkerLayer)layer;
            }
        }

        int tempIndex = 0;
        for (int row = 0; row < TileManager.GRIDSIZE; row++)
        {
            for (int col = 0; col < TileManager.GRIDSIZE; col++)
            {
                Tile tile = new Tile(this, tempIndex);
                tile.Width = myTileWidth;
                tile.Height = myTileHeight;
                tile.Row = row;
                tile.Col = col;
                tempIndex++;
                myTiles.Add(tile);
            }
        }
    }

    /// <summary>
    /// Take current view and create an image from it
    /// </summary>
    public Bitmap CopyToImage()
    {
        Bitmap myTxImage = new Bitmap(Width, Height);
        Graphics tempGraphics = null;
        try
        {
            tempGraphics = Graphics.FromImage(myTxImage);
            DrawTiles(tempGraphics, new Rectangle(0, 0, myTxImage.Width, myTxImage.Height), false);
        }
        catch (Exception e)
        {
            myLog.Error("Create image failed", e);
        }
        finally
        {
            tempGraphics.Dispose();
        }
        return myTxImage;
    } //end CopyToImage


    /// <summary>
    /// Stops the render loop and wakes the thread before tearing anything down, then stops the
    /// animation timer. It disposes all tiles and only those layers whose Parent is null or this
    /// control. Each disposal has its own empty catch, so one failure does not stop the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        myRenderLoop = false;
        myQueueEvent.Set();
        myAnimationTimer.Stop();
        myAnimationTimer.Tick -= new EventHandler(myAnimationTimer_Tick);
        try
        {
            foreach (Tile tile in myTiles)
            {
                try
                {
                    tile.Dispose();
                }
                catch
                { }
            }
            foreach (TileLayer layer in myTileLayers)
            {
                try
                {
                    if (layer.Parent == null || layer.Parent.Equals(this))
                    {
                        layer.Dispose();
                    }
                }
                catch
                { }
            }
        }
        catch
        { }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Finds the Row 0, Col 0 tile and converts half the control size plus the part of that tile
    /// hidden past the top-left edge into degrees. For example, with mySize 45, tile width 256,
    /// Left -300 and Width 800, the longitude is Longitude1 + 300*45/256 + 400*45/256, about
    /// Longitude1 + 123.05. Latitude subtracts because pixel y grows downward. Returns null when no
    /// tile is at Row 0, Col 0.
    /// </summary>
    public Location GetViewPortCenter()
    {
        myTempI = 0;
        while (myTempI < (TileManager.GRIDSIZE * TileManager.GRIDSIZE))
        {
            if (myTiles[myTempI].Row == 0 && myTiles[myTempI].Col == 0)
            {
                Tile tile = myTiles[myTempI];
                double
                    longitude,
                    latitude;

                longitude =
                    tile.Longitude1
                    + Math.Abs(tile.Left) * (mySize / myTileWidth)
                    + (Width / 2.0) * (mySize / myTileWidth);
                latitude =
                    tile.Latitude1
                    - Math.Abs(tile.Top) * (mySize / myTileHeight)
                    - (Height / 2.0) * (mySize / myTileHeight);
                Location loc = new Location();
                loc.Latitude1 = latitude;
                loc.Longitude1 = longitude;
                return loc;
            }
            myTempI++;
        }
        return null;
    }

    /// <summary>
    /// Gives the grid tile coordinates centered on tile (x, y) and queues every tile for rendering.
    /// For x = 10 and y = 4, the columns run 7..13 and the rows 1..7. Pending work is cleared first
    /// because the old requests no longer match the new coordinates. ResetTileNumbering restores
    /// the row-major mapping the loops index by.
    /// </summary>
    public void LoadTiles(int x, int y)
    {
        ClearQueue();
        int ti = 0;
        ResetTileNumbering();
        for (int i = (y - (int)((double)TileManager.GRIDSIZE / 2.0));
            i <= (y + (int)((double)TileManager.GRIDSIZE / 2.0));
            i++)
        {
            for (int j = (x - (int)((double)TileManager.GRIDSIZE / 2.0));
                j <= (x + (int)((double)TileManager.GRIDSIZE / 2.0));
                j++)
            {
                myTiles[ti].ClearImage();
                myTiles[ti].SetTile(j, i);
                // The top-left tile's coordinates become the grid anchor used by all later
                // conversions.
                if (myTiles[ti].Row == 0 && myTiles[ti].Col == 0)
                {
                    myGridLocation.Latitude1 = myTiles[ti].Latitude1;
                    myGridLocation.Longitude1 = myTiles[ti].Longitude1;
                }
                ti++;
            }
        }

        //enqueue tiles ring by ring, from the center outward:
        int
            sk = (int)((double)TileManager.GRIDSIZE / 2.0),
            sl = sk;
        // The ring loop grows a k-by-k square from the center: k = 1, 3, 5 and 7 enqueue 1, 8, 16
        // and 24 tiles, 49 in all. The nearest tiles therefore render first.
        int count = 0;
        for (int k = 1; k <= TileManager.GRIDSIZE; k += 2)
        {
            for (int i = sk; i < sk + k; i++)
            {
                for (int j = sl; j < sl + k; j++)
                {
                    // Only cells on the square's border are taken, so tiles already queued by a
                    // smaller ring are not queued again.
                    if (i == sk || j == sl || i == sk + k - 1 || j == sl + k - 1)
                    {
                        count++;
                        EnQueue(myTiles[i * TileManager.GRIDSIZE + j]);
                    }
                }
            }

            sk--;
            sl--;
        }
    } //end LoadTiles


    /// <summary>
    /// The order matters. ZoomLevel must be set first so mySize is right for GetXForLong and
    /// GetYForLat. LoadTiles sets myGridLocation, which TrackTo reads. SetupMapScale reads tile
    /// coordinates that only exist after LoadTiles. Returns the result of TrackTo.
    /// </summary>
    public bool LoadView(double centerLatitude, double centerLongitude, int zoom)
    {
        bool success = false;
        this.ZoomLevel = zoom;
        int x = this.GetXForLong(centerLongitude);
        int y = this.GetYForLat(centerLatitude);
        this.LoadTiles(x, y);
        this.PrintTileLocation();

        success = this.TrackTo(centerLatitude, centerLongitude);
        this.SetupMapScale();

        return success;
    }


    /// <summary>
    /// Inverse of PointToLocation. The degree offset from the anchor divided by mySize gives tiles,
    /// which are scaled to pixels and added to the grid origin. For example, with mySize 45, anchor
    /// latitude 45 and latitude 0: (0 - 45) / -45 = 1 tile, so Y = 256 + myGridY. It uses myGridX
    /// and myGridY, so during an uncommitted drag it follows the last committed position.
    /// </summary>
    public Point LocationToPoint(double latitude, double longitude)
    {
        return
            new Point
            {
                Y = Convert.ToInt32(
                    (latitude - myGridLocation.Latitude1) / -mySize * myTileHeight + myGridY),
                X = Convert.ToInt32(
                    (longitude - myGridLocation.Longitude1) / mySize * myTileWidth + myGridX)
            };
    }


    /// <summary>
    /// Converts a client pixel to coordinates: pixels from the grid origin, divided by tile size,
    /// times degrees per tile. Latitude decreases as y grows.
    /// </summary>
    public Location PointToLocation(Point p)
    {
        Location loc = new Location();
        loc.Latitude1 = myGridLocation.Latitude1 - (p.Y - myGridY) / ((double)myTileHeight) * mySize;
        loc.Longitude1 = myGridLocation.Longitude1 + (p.X - myGridX) / ((double)myTileWidth) * mySize;
        return loc;
    }


    /// <summary>
    /// Invoke runs Refresh on the UI thread and blocks the caller until painting is done, so it can
    /// be called from worker threads.
    /// </summary>
    public void RefreshPanel()
    {
        Invoke(new MethodInvoker(Refresh));
    }

    /// <summary>
    /// Invalidates the given area and then calls Update, both through Invoke. That region repaints
    /// before the call returns. The IsDisposed check skips the calls once the control is gone.
    /// </summary>
    public void RefreshPanel(int x, int y, int width, int height)
    {
        lock (myLock)
        {
            if (!IsDisposed)
            {
                Rectangle updateRect = new Rectangle(x, y, width, height);
                Invoke(
                    new InvalidateInvoker(this.Invalidate),
                    new Object[] { updateRect });
                Invoke(new MethodInvoker(this.Update));
            }
        }
    }

    /// <summary>
    /// Applies the new size to all 49 tiles, so Configure must have run. myXPadding and myYPadding
    /// keep their old values until the next resize.
    /// </summary>
    public void SetTileSize(int width, int height)
    {
        myTileWidth = width;
        myTileHeight = height;
        for (int ti = 0; ti < (TileManager.GRIDSIZE * TileManager.GRIDSIZE); ti++)
        {
            myTiles[ti].Width = myTileWidth;
            myTiles[ti].Height = myTileHeight;
        }
    }

    /// <summary>
    /// Computes a grid origin from the pixel offset between the anchor and the target. Half the
    /// control size is added with the sign of the anchor's longitude or latitude. When the anchor
    /// latitude is positive, dy = Height/2 - offset. When the anchor longitude is negative, dx =
    /// Width/2 - offset. MoveTiles then lays the tiles out and CheckGridLocation flips them. If the
    /// grid is out of bounds, the view is reloaded at the same zoom around the target. Errors are
    /// logged and false is returned.
    /// </summary>
    public bool TrackTo(double lat, double lon)
    {
        bool success = false;
        try
        {
            int
                dy = -Convert.ToInt32(
                    (Math.Abs(lat - myGridLocation.Latitude1) * myTileHeight / mySize)
                    + ((Math.Sign(myGridLocation.Latitude1) * Height / 2.0) - Height)),
                dx = -Convert.ToInt32(
                    (Math.Abs(lon - myGridLocation.Longitude1) * myTileWidth / mySize)
                    + (Math.Sign(myGridLocation.Longitude1) * Width / 2.0));

            this.MoveTiles(dx, dy);
            this.PrintTileLocation();
            success = this.CheckGridLocation();
            if (!success)
            {
                Location loc = new Location();
                loc.Latitude1 = lat;
                loc.Longitude1 = lon;
                this.Zoom(myZoomLevel, loc);
            }
            this.RefreshPanel();
        }
        catch (Exception e)
        {
            myLog.Error("Track to failed", e);
        }
        return success;
    }


    /// <summary>
    /// Only GeoRSSLayer instances receive the new time range. Other layers are skipped.
    /// </summary>
    public void UpdateTimeline(DateTime startTime, DateTime endTime)
    {
        foreach (TileLayer layer in myTileLayers)
        {
            if (layer is GeoRSSLayer)
            {
                ((GeoRSSLayer)layer).UpdateTimeline(startTime, endTime);
            }
        }
    }


    /// <summary>
    /// Zooms around the current viewport center, so the middle of the screen stays in place.
    /// </summary>
    public void Zoom(int zoomLevel)
    {
        Location loc = GetViewPortCenter();
        this.Zoom(zoomLevel, loc);
    }
    /// <summary>
    /// Rebuilds the whole view centered on loc at the given level, then repaints synchronously.
    /// </summary>
    public void Zoom(int zoomLevel, Location loc)
    {
        myLog.Debug("Zooming to:" + loc.Latitude1 + " " + loc.Longitude1);
        this.LoadView(loc.Latitude1, loc.Longitude1, zoomLevel);
        Refresh();
    }

    /// <summary>
    /// The invocation list is copied first, so handlers added or removed during the loop do not
    /// affect it. A handler whose target is a Control needing marshalling is run through Invoke,
    /// which blocks, unlike the other Fire methods, which post with BeginInvoke. All other handlers
    /// run on the calling thread. Each handler has its own try block, so one failing handler does
    /// not stop the rest.
    /// </summary>
    protected void FireAnimate()
    {
        try
        {
            if (this.Animate != null)
            {
                System.Delegate[] invokeList = this.Animate.GetInvocationList();
                foreach (MethodInvoker v in invokeList)
                {
                    try
                    {
                        if (v.Target is System.Windows.Forms.Control)
                        {
                            System.Windows.Forms.Control target = v.Target as System.Windows.Forms.Control;
                            if (target != null && !target.IsDisposed && target.InvokeRequired)
                            {
                                target.Invoke(v);
                                continue;
                            }
                        }
                        v();
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("Animate delegate failed.", ex);
                    }
                }
            }
        }
        catch
        { }
    } // FireAnimate


    /// <summary>
    /// Handlers on controls owned by another thread are queued with BeginInvoke, so the click does
    /// not wait for them. The coordinates are boxed into the argument array at call time.
    /// </summary>
    protected void FireClickEvent(Location loc, Tile tile)
    {
        try
        {
            if (this.ClickTile != null)
            {
                System.Delegate[] invokeList = this.ClickTile.GetInvocationList();
                foreach (ClickEventHandler v in invokeList)
                {
                    try
                    {
                        if (v.Target is System.Windows.Forms.Control)
                        {
                            System.Windows.Forms.Control target = v.Target as System.Windows.Forms.Control;
                            if (target != null && !target.IsDisposed && target.InvokeRequired)
                            {
                                target.BeginInvoke(v, new Object[] { this, loc.Latitude1, loc.Longitude1, tile });
                                continue;
                            }
                        }
                        v(this, loc.Latitude1, loc.Longitude1, tile);
                    }
                    catch (Exception ex)
                    {
                        myLog.Error("FirePointerMoveEvent delegate failed.", ex);
                    }
                }
            }
        }
        catch
        { }
    } //FireClickEvent


    /// <summary>
    /// A fresh argument object is built for each handler, so no handler sees changes another makes.
    /// GetFeature raises this first with an empty name and then with the name it finds.
    /// </summary>
    protected void FireFeatureFoundEvent(string name)
    {
        try
        {
            if (OnFeatureFound != null)
            {
                System.Delegate[] invokeList = OnFeatureFound.GetInvocationList();
                foreach (FeatureFoundEventHandler v in invokeList)
                {
                    FeatureFoundEventArgs ev = new FeatureFoundEventArgs();
                    ev.name = name;

                    try
                    {
                        if (v.Target is System.Windows.Forms.Control)
                        {
                            System.Windows.Forms.Control target = v.Target as System.Windows.Forms.Control;
                            if (target != null && !target.IsDisposed && target.InvokeRequired)
                            {
                                target.BeginInvoke(v, new Object[] { this, ev });
                                continue;
                            }
                        }
                        v(this, ev);
                    }
                    catch (Exception e)
                    {
                        myLog.Error("QueueChange delegate failed.", e);
                    }
                }
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Same marshalling rules as FireClickEvent. MouseMove calls this only when no button is
    /// pressed and a listener exists.
    /// </summary>
    protected void FirePointerMoveEvent(Location loc)
    {
        try
        {
            if (OnPointerMove != null)
            {
                System.Delegate[] invokeList = OnPointerMove.GetInvocationList();
                foreach (PointerMoveEventHandler v in invokeList)
                {
                    try
                    {
                        if (v.Target is System.Windows.Forms.Control)
                        {
                            System.Windows.Forms.Control target = v.Target as System.Windows.Forms.Control;
                            if (target != null && !target.IsDisposed && target.InvokeRequired)
                            {
                                target.BeginInvoke(v, new Object[] { this, loc.Latitude1, loc.Longitude1 });
                                continue;
                            }
                        }
                        v(this, loc.Latitude1, loc.Longitude1);
                    }
                    catch (Exception e)
                    {
                        myLog.Error("FirePointerMoveEvent delegate failed.", e);
                    }
                }
            }
        }
        catch
        { }
    } // FirePoinerMoveEvent

    /// <summary>
    /// Raised from the ZoomLevel setter. A double-click sets the zoom and then reloads the view, so
    /// it raises this twice.
    /// </summary>
    protected void FireZoomLevelChanged()
    {
        try
        {
            if (ZoomLevelChanged != null)
            {
                System.Delegate[] invokeList = ZoomLevelChanged.GetInvocationList();
                foreach (MethodInvoker v in invokeList)
                {
                    try
                    {
                        if (v.Target is System.Windows.Forms.Control)
                        {
                            System.Windows.Forms.Control target = v.Target as System.Windows.Forms.Control;
                            if (target != null && !target.IsDisposed && target.InvokeRequired)
                            {
                                target.BeginInvoke(v);
                                continue;
                            }
                        }
                        v();
                    }
                    catch (Exception e)
                    {
                        myLog.Error("FirePointerMoveEvent delegate failed.", e);
                    }
                }
            }
        }
        catch
        { }
    } // FireZoomLevelChanged

    /// <summary>
    /// Paints in layers: the tiles, then the GPS image centered in the control with the pulsing
    /// ring, then the scale bar and notice on top. The ring is offset by level/2 so it stays
    /// centered as it shrinks. Level 1 draws a 16 px ring at gpsX - 0.5, and level 16 draws a 1 px
    /// ring at gpsX + 7.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        this.DrawTiles(e.Graphics, e.ClipRectangle, true);

        if (myGPSTrackerVisible && myGPSTrackerImage != null)
        {
            // Integer division centers the image. For Width 800 and a 16 px image, gpsX = 400 - 8
            // = 392.
            int
                gpsX = Convert.ToInt32((Width / 2) - (myGPSTrackerImage.Width / 2)),
                gpsY = Convert.ToInt32((Height / 2) - (myGPSTrackerImage.Height / 2));
            lock (myTrackerImageAttributes)
            {
                e.Graphics.DrawImage(
                myGPSTrackerImage,
                new Rectangle(
                    gpsX,
                    gpsY,
                    myGPSTrackerImage.Width,
                    myGPSTrackerImage.Height),
                0,
                0,
                myGPSTrackerImage.Width,
                myGPSTrackerImage.Height,
                GraphicsUnit.Pixel,
                myTrackerImageAttributes);
            }
            e.Graphics.DrawEllipse(
                    myTrackerPen,
                    (gpsX + (myTrackerImageLevel / 2f)) - 1f,
                    (gpsY + (myTrackerImageLevel / 2f)) - 1f,
                    (float)(17 - myTrackerImageLevel),
                    (float)(17 - myTrackerImageLevel));
        }

        this.DrawScaleAndCopyright(e.Graphics);
    } // end OnPaint


    /// <summary>
    /// For Width 800 and seven tiles of 256 px, myXPadding = (1792 - 800) / 4 = 248. The value is
    /// negative when the control is wider than the grid.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
        myXPadding = ((myTileWidth * GRIDSIZE) - Width) / 4;
        myYPadding = ((myTileHeight * GRIDSIZE) - Height) / 4;
        Invalidate();
        base.OnResize(e);
    }

    /// <summary>
    /// Repeats flip passes until a pass flips nothing, which returns true. At most GRIDSIZE passes
    /// are run, and true is also returned after that. A pass reporting OutOfBounds returns false,
    /// and the callers then rebuild the view with Zoom.
    /// </summary>
    private bool CheckGridLocation()
    {
        for (int j = 0; j < GRIDSIZE; j++)
        {
            switch (CheckGridLocationForFlip())
            {
                case FlipReturn.Flipped:
                    break;
                case FlipReturn.NoFlip:
                    return true;
                case FlipReturn.OutOfBounds:
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Out of bounds means the grid origin lies past the right or bottom edge of the control, or
    /// more than a full grid width or height to the left or above. Otherwise each of the four edge
    /// tests may flip, and one pass can flip both a row and a column.
    /// </summary>
    private FlipReturn CheckGridLocationForFlip()
    {
        if (myGridX > Width
            || myGridX < -(myTileWidth * GRIDSIZE)
            || myGridY > Height
            || myGridY < -(myTileHeight * GRIDSIZE))
        {
            myLog.Debug("Moved pass edge of tiles");
            return FlipReturn.OutOfBounds;
        }

        FlipReturn ret = FlipReturn.NoFlip;

        // Fewer than myYPadding pixels of grid remain above the view, so the bottom row moves to
        // the top. For example, with padding 248 and myGridY = -200, the row moves and myGridY
        // becomes -456.
        if (myGridY > -myYPadding)
        {
            myLog.Debug("Flipping bottom row");
            this.FlipRow(GRIDSIZE - 1);
            this.PrintTileLocation();
            myLog.Debug("Done flipping bottom row " + myGridX + " " + myGridY);
            ret = FlipReturn.Flipped;
        }
        // The left side is the number of grid pixels below the view. With grid height 1792, Height
        // 600 and myGridY -1000, it is 1792 - 1600 = 192. That is below 248, so the top row moves
        // to the bottom.
        if ((myTileHeight * GRIDSIZE) - (-myGridY + this.Height) < myYPadding)
        {
            myLog.Debug("Flipping top row");
            this.FlipRow(0);
            PrintTileLocation();
            myLog.Debug("Done flipping top row " + myGridX + " " + myGridY);
            ret = FlipReturn.Flipped;
        }
        // Mirror of the row tests for columns: too little grid to the left moves the right column
        // over, and too little to the right moves the left column over.
        if (myGridX > -myXPadding)
        {
            myLog.Debug("Flipping right col");
            this.FlipCol(GRIDSIZE - 1);
            PrintTileLocation();
            myLog.Debug("Done flipping right col " + myGridX + " " + myGridY);
            ret = FlipReturn.Flipped;
        }
        if ((myTileWidth * GRIDSIZE) - (-myGridX + Width) < myXPadding)
        {
            myLog.Debug("Flipping left col");
            this.FlipCol(0);
            PrintTileLocation();
            myLog.Debug("Done flipping left col " + myGridX + " " + myGridY);
            ret = FlipReturn.Flipped;
        }

        return ret;
    }

    /// <summary>
    /// Drops every pending request. A tile already inside GetTile on the render thread is not
    /// interrupted.
    /// </summary>
    private void ClearQueue()
    {
        Queue.Synchronized(myRenderQueue).Clear();
    }


    /// <summary>
    /// Draws the scale bar 10 px from the left and 20 px above the bottom. White rectangles are
    /// drawn first and black ones 1 px inside them, giving an outlined bar with a tall left tick
    /// and a shorter right tick.
    /// </summary>
    private void DrawScaleAndCopyright(Graphics g)
    {
        int
            msX = 10,
            msY = this.Height - 20;
        g.FillRectangle(
            new SolidBrush(Color.White),
            new Rectangle(msX, msY, myScalePixelLength + 2, 4));
        g.FillRectangle(
            new SolidBrush(Color.White),
            new Rectangle(msX - 2, msY - 8, 4, 20));
        g.FillRectangle(
            new SolidBrush(Color.White),
            new Rectangle(msX + myScalePixelLength, msY - 8, 4, 12));
        g.FillRectangle(
            new SolidBrush(Color.Black),
            new Rectangle(msX + 1, msY + 1, myScalePixelLength, 2));
        g.FillRectangle(
            new SolidBrush(Color.Black),
            new Rectangle(msX - 1, msY - 7, 2, 18));
        g.FillRectangle(
            new SolidBrush(Color.Black),
            new Rectangle(msX + myScalePixelLength + 1, msY - 7, 2, 10));
        g.DrawString(
            myScaleLengthString,
            new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8),
            new SolidBrush(Color.Black),
            msX + 5,
            msY - 14);

        //draw copyright
        int
            year = 2010,
            nyear = DateTime.Now.Year;
        if (nyear > year)
        {
            year = nyear;
        }
        int
            width = Convert.ToInt32(
                g.MeasureString(
                    "Copyright " + year.ToString() + " NAVTEQ",
                    new Font(FontFamily.GenericSansSerif, 8)).Width),
            cx = Width - width;
        g.DrawString(
            "Copyright " + year.ToString() + " NAVTEQ",
            new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8),
            new SolidBrush(Color.Black),
            cx - 10,
            msY - 5);
    } // end DrawScaleAndCopyright

    /// <summary>
    /// Only tiles whose rectangle meets the clip area are drawn. One try block wraps the whole
    /// loop, so an exception skips the remaining tiles and is written to the console.
    /// </summary>
    private void DrawTiles(Graphics g, Rectangle clipRect, bool animate)
    {
        try
        {
            foreach (Tile t in myTiles)
            {
                Rectangle tileRect = new Rectangle(t.Left, t.Top, t.Width, t.Height);
                if (tileRect.IntersectsWith(clipRect))
                {
                    t.DrawTileImage(g, clipRect, animate);
                }
            }
        }
        catch (Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
    } // end DrawTiles

    /// <summary>
    /// Raising the tile's Generation under its lock makes any wrapper already queued for this tile
    /// stale. RenderThread skips a wrapper whose generation is below the tile's, so only the newest
    /// request renders. The image is cleared first so the tile shows empty until it renders.
    /// </summary>
    private void EnQueue(Tile tile)
    {
        tile.ClearImage();
        lock (tile)
        {
            tile.Generation++;
            Queue.Synchronized(myRenderQueue).Enqueue(new TileQueueWrapper(tile));
        }
        myQueueEvent.Set();
    }

    /// <summary>
    /// Moves an edge column to the other side. CheckGridLocationForFlip only calls this with 0 or
    /// GRIDSIZE - 1. For the right column, Col becomes -1, Left moves back 7 tile widths (1200 -
    /// 1792 = -592 for width 256) and X drops by 7. All columns are then shifted up by 1, so the
    /// moved column becomes column 0.
    /// </summary>
    private void FlipCol(int col)
    {
        int
            oldcol = 0,
            assigncol = 0,
            queuecol = 0;
        if (col == (GRIDSIZE - 1))
        {
            oldcol = GRIDSIZE;
            assigncol = -1;
            queuecol = 0;
            // The origin moves one tile left to match the new column 0, keeping myGridX the
            // top-left corner of the grid.
            myGridX -= myTileWidth;
        }
        if (col == 0)
        {
            oldcol = -GRIDSIZE;
            assigncol = GRIDSIZE;
            queuecol = (GRIDSIZE - 1);
            myGridX += myTileWidth;
        }

        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            Tile tile = myTiles[i];
            if (tile.Col == col)
            {
                tile.Col = assigncol;
                tile.Left = (tile.Left) - (tile.Width * oldcol);
                tile.SetTile(tile.X - oldcol, tile.Y);
            }
        }

        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            if (col == (GRIDSIZE - 1))
            {
                myTiles[i].Col += 1;
            }
            else
            {
                myTiles[i].Col -= 1;
            }
            // The tile now at Row 0, Col 0 becomes the anchor for coordinate conversion.
            if (myTiles[i].Row == 0 && myTiles[i].Col == 0)
            {
                myGridLocation.Latitude1 = myTiles[i].Latitude1;
                myGridLocation.Longitude1 = myTiles[i].Longitude1;
            }
        }

        // Only the moved column has new coordinates, so only it is queued. It is column 0 after a
        // right-to-left flip and column GRIDSIZE - 1 after a left-to-right flip.
        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            if (myTiles[i].Col == queuecol)
                EnQueue(myTiles[i]);
        }

        Refresh();
        SetupMapScale();
    } //end FlipCol

    /// <summary>
    /// Row counterpart of FlipCol. The bottom row goes above the grid with Y reduced by 7 and
    /// myGridY raised by one tile height, or the top row goes below it. Rows are then renumbered
    /// and the anchor refreshed, and the moved row is queued.
    /// </summary>
    private void FlipRow(int row)
    {
        int
            oldrow = 0,
            assignrow = 0,
            queuerow = 0;
        if (row == (GRIDSIZE - 1))
        {
            oldrow = GRIDSIZE;
            assignrow = -1;
            queuerow = 0;
            myGridY -= myTileHeight;
        }
        if (row == 0)
        {
            oldrow = -GRIDSIZE;
            assignrow = GRIDSIZE;
            queuerow = (GRIDSIZE - 1);
            myGridY += myTileHeight;
        }

        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            Tile tile = myTiles[i];
            if (tile.Row == row)
            {
                tile.Row = assignrow;
                tile.Top = (tile.Top) - (tile.Height * oldrow);
                tile.SetTile(tile.X, (tile.Y - oldrow));
            }

        }

        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            if (row == GRIDSIZE - 1)
            {
                myTiles[i].Row += 1;
            }
            else
            {
                myTiles[i].Row -= 1;
            }
            if (myTiles[i].Row == 0 && myTiles[i].Col == 0)
            {
                myGridLocation.Latitude1 = myTiles[i].Latitude1;
                myGridLocation.Longitude1 = myTiles[i].Longitude1;
            }

        }

        for (int i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            if (myTiles[i].Row == queuerow)
                EnQueue(myTiles[i]);
        }

        Refresh();
        SetupMapScale();
    }

    /// <summary>
    /// Takes an object argument, which it casts to Location. It first reports an empty name, then
    /// reports the closest feature found by GISTools, if that lookup returns a name.
    /// </summary>
    private void GetFeature(Object o)
    {
        myLog.Debug("Starting lookup of locatopn");
        this.FireFeatureFoundEvent("");

        Location loc = (Location)o;
        GISTools tools = new GISTools();

        string name = tools.GetClosestFeature(loc);
        if (name != null)
        {
            this.FireFeatureFoundEvent(name);
        }
    }


    /// <summary>
    /// Returns a new Location copied from the Row 0, Col 0 tile, or null if no tile has that
    /// position.
    /// </summary>
    private Location GetGridLatitudeLongitude()
    {
        for (int i = 0; i < TileManager.GRIDSIZE * TileManager.GRIDSIZE; i++)
        {
            if (myTiles[i].Row == 0 && myTiles[i].Col == 0)
            {
                Location loc = new Location();
                loc.Latitude1 = myTiles[i].Latitude1;
                loc.Longitude1 = myTiles[i].Longitude1;
                return loc;
            }
        }
        return null;
    }

    /// <summary>
    /// Shifts longitude into 0..360 and floors the result divided by the tile span to get a tile
    /// column. For -122.4 at 45 degrees per tile, 57.6 / 45 = 1.28, which gives column 1. On any
    /// exception the error is logged and 0 is returned.
    /// </summary>
    private int GetXForLong(double longitude)
    {
        int x = 0;
        try
        {
            longitude += 180.0;
            x = Convert.ToInt32(Math.Floor(longitude / mySize));
        }
        catch (Exception e)
        {
            myLog.Error("[TileManager][GetXForLong] "
                + e.Message
                + ". Argument longitude="
                + longitude.ToString(),
                e);
        }
        return x;
    }

    private int GetYForLat(double latitude)
    {
        // These two steps give 180 - latitude, so rows count downward from latitude 180 in tiles
        // as wide in degrees as the columns. For 37.8 at 45 degrees per tile, 142.2 / 45 = 3.16,
        // which gives row 3.
        latitude += 180.0;
        latitude = 360 - latitude;
        int y = Convert.ToInt32(Math.Floor(latitude / mySize));
        return y;
    }

    /// <summary>
    /// Builds the placeholder image that all tiles share while they render. It also loads the GPS
    /// and marker icons from the startup folder and starts the render thread. A missing icon is
    /// only logged and its image stays null. OnPaint checks for a null GPS image, but Placement
    /// clicks read the marker image's size.
    /// </summary>
    private void Initialize()
    {
        myGridLocation = new Location();
        myMarkerLocation = new Location();
        myTileHeight = TileManager.TILE_HEIGHT;
        myTileWidth = TileManager.TILE_WIDTH;
        myPanMode = MapMode.Pan;

        System.Drawing.Bitmap renderingImage = new System.Drawing.Bitmap(myTileWidth, myTileHeight);
        Graphics tempGraphics = Graphics.FromImage(renderingImage);
        tempGraphics.FillRectangle(
            new SolidBrush(Color.FromArgb(242, 239, 233)),
            new Rectangle(0, 0, myTileWidth, myTileHeight));
        int textwidth = Convert.ToInt32(
            tempGraphics.MeasureString(
                "Rendering",
                new Font(FontFamily.GenericSansSerif, 9.0f)).Width);
        // Row spacing of the placeholder text. For 256 px tiles, 256 / (int)6.4 = 256 / 6 = 42 px.
        int textheight = myTileHeight / (int)((double)myTileHeight / 40);
        for (int i = 0; i < myTileWidth; i = i + textwidth + 20)
        {
            for (int j = 0; j < myTileHeight; j = j + textheight)
            {
                tempGraphics.DrawString(
                    "Rendering",
                    new Font(FontFamily.GenericSansSerif, 9.0f),
                    new SolidBrush(Color.LightGray),
                    i,
                    j,
                    StringFormat.GenericDefault);
            }
        }
        // Stored in a static member, so every Tile shares this one placeholder.
        Tile.RenderingImage = renderingImage;
        tempGraphics.Dispose();

        myTiles = new List<Tile>();

        string gpsIconPath = System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "dot16.png");
        if (File.Exists(gpsIconPath))
        {
            myGPSTrackerImage = Image.FromFile(gpsIconPath);
        }
        else
        {
            myLog.Error("[TileManager][Initialize] ERROR: File " + gpsIconPath + " not found.");
        }
        myGPSTrackerVisible = false;

        string markerPath = System.IO.Path.Combine(Application.StartupPath, "mmedia", "images", "marker.png");
        if (File.Exists(markerPath))
        {
            myMarkerImage = Image.FromFile(markerPath);
        }
        else
        {
            myLog.Error("[TileManager][Initialize] ERROR: File " + markerPath + " not found.");
        }
        myMarkerVisible = false;


        // Starts signalled, so the first wait in RenderThread returns immediately.
        myQueueEvent = new AutoResetEvent(true);
        myRenderQueue = new Queue();
        myRenderThread = new Thread(RenderThread);
        myRenderThread.Priority = ThreadPriority.BelowNormal;
        // A background thread does not keep the process alive on exit. Below-normal priority keeps
        // rendering from competing with the UI thread.
        myRenderThread.IsBackground = true;
        myRenderThread.Start();
    }

    /// <summary>
    /// Sets the grid origin and places every tile from its Row and Col. With origin (-300, -400),
    /// the tile at Row 2, Col 3 goes to Left -300 + 768 = 468 and Top -400 + 512 = 112.
    /// </summary>
    private void MoveTiles(int x, int y)
    {
        myLog.Debug("Moving to:" + x + ", " + y);

        this.myGridX = x;
        this.myGridY = y;

        int i;
        for (i = 0; i < (GRIDSIZE * GRIDSIZE); i++)
        {
            Tile tile = myTiles[i];
            tile.Left = myGridX + (tile.Col * myTileWidth);
            tile.Top = myGridY + (tile.Row * myTileHeight);
        }
    }

    /// <summary>
    /// Uses strict comparisons, so a point exactly on a tile edge matches no tile and null is
    /// returned.
    /// </summary>
    private Tile PointToTile(Point p)
    {
        foreach (Tile tile in myTiles)
        {
            if (p.X > tile.Left && p.X < tile.Left + tile.Width
                && p.Y > tile.Top && p.Y < tile.Top + tile.Height)
            {
                return tile;
            }
        }
        return null;
    }

    /// <summary>
    /// Has an empty body, so every call to it does nothing.
    /// </summary>
    private void PrintTileLocation()
    {
    }

    /// <summary>
    /// Waits for a signal or for 10 seconds to pass, then drains the queue, calling GetTile for
    /// each request that is still current. The tiles render on this thread. Any exception is logged
    /// and the loop carries on. The thread exits once myRenderLoop is false and the next wait
    /// returns.
    /// </summary>
    private void RenderThread()
    {
        Queue q = Queue.Synchronized(myRenderQueue);

        while (myRenderLoop)
        {
            try
            {
                myQueueEvent.WaitOne(10000, true);
                while (myRenderQueue.Count > 0)
                {
                    TileQueueWrapper w = (TileQueueWrapper)q.Dequeue();
                    // A tile queued again after this wrapper was made has a higher Generation, so
                    // this older request is skipped.
                    if (w.Generation < w.Tile.Generation)
                    {
                        continue;
                    }

                    Tile tile = w.Tile;
                    tile.GetTile();
                }
            }
            catch (Exception e)
            {
                myLog.Error("Error", e);
            }
        } //end while
    } //end RenderThread

    /// <summary>
    /// Restores Row = index / GRIDSIZE and Col = index % GRIDSIZE. Flips break that mapping, and
    /// LoadTiles indexes the list as if it held.
    /// </summary>
    private void ResetTileNumbering()
    {
        int x = 0;
        for (int i = 0; i < TileManager.GRIDSIZE; i++)
        {
            for (int j = 0; j < TileManager.GRIDSIZE; j++)
            {
                myTiles[x].Row = i;
                myTiles[x].Col = j;
                x++;
            }
        }
    }

    /// <summary>
    /// Takes the length of the top edge of the first tile in the list and divides it by the tile
    /// width to get units per pixel. The distance is treated as miles, given the " mi" label and
    /// 5280 feet per mile. It finds the length 150 px would show, switching to feet below one mile,
    /// rounds that length to one significant digit, and converts it back to a bar length in pixels.
    /// </summary>
    private void SetupMapScale()
    {
        double os = GISTools.computeDistance(myTiles[0].Latitude1, myTiles[0].Longitude1,
                                           myTiles[0].Latitude1, myTiles[0].Longitude2);
        os = os / myTileWidth;
        double nr = 150.0 * os;
        if (nr < 1.0)
        {
            nr = nr * 5280.0;
            myScaleLengthString = " ft";
        }
        else
        {
            myScaleLengthString = " mi";
        }
        // pos is the power of ten of the leading digit, and Convert.ToInt32 rounds to the nearest
        // integer. For 3.7 mi: pos = 1, nrr = 4, and the bar is 4 / 0.02467 = 162 px. For 0.3 mi =
        // 1584 ft: pos = 1000 and nrr = 2000 ft.
        int pos = Convert.ToInt32(Math.Floor(Math.Log10(nr)));
        pos = Convert.ToInt32(Math.Pow(10.0, (double)pos));
        double nrr = Convert.ToInt32((nr / pos)) * pos;
        if (myScaleLengthString == " ft")
        {
            myScalePixelLength = Convert.ToInt32((nrr / os / 5280.0));
        }
        else
        {
            myScalePixelLength = Convert.ToInt32(nrr / os);
        }
        myScaleLengthString = Convert.ToInt32(nrr).ToString() + myScaleLengthString;
    } //end SetupMapScale

    /// <summary>
    /// In Placement mode this sets the marker and the marker layer to the clicked coordinates. In
    /// Pan mode it raises ClickTile only if the pointer is still at the mouse-down screen position,
    /// so releasing a drag is not reported as a click.
    /// </summary>
    private void TileManager_Click(object sender, System.EventArgs e)
    {
        //test to see if it's a drag, so the zoom doesn't mess up
        myLog.Debug("Click started");
        Point p = PointToClient(System.Windows.Forms.Control.MousePosition);

        Location loc = this.PointToLocation(p);
        if (myPanMode == MapMode.Placement)
        {
            // Centers the marker image horizontally on the point and places its bottom edge on it.
            myMarkerLeft = p.X - Convert.ToInt32(((double)myMarkerImage.Width) / 2.0);
            myMarkerTop = p.Y - Convert.ToInt32(myMarkerImage.Height);
            if (myMarkerLocation == null)
            {
                myMarkerLocation = new Location();
            }
            myMarkerLayer.SetMarker(loc.Latitude1, loc.Longitude1);
            myMarkerLocation.Latitude1 = loc.Latitude1;
            myMarkerLocation.Longitude1 = loc.Longitude1;
            Refresh();
        }
        else
        {
            Point screen = new Point();
            screen = System.Windows.Forms.Control.MousePosition;
            if (myClickX == screen.X && myClickY == screen.Y)
            {
                Tile t = PointToTile(PointToClient(screen));
                this.FireClickEvent(loc, t);
            }
        }
        myLog.Debug("Click ended");
    }


    /// <summary>
    /// Zooms one step in the zoom list around the point under the pointer, which becomes the new
    /// center. With list [2, 4, 6], index 1 and Shift held, the index becomes 2 and the zoom 6. The
    /// early returns keep the index inside the list.
    /// </summary>
    private void TileManager_DoubleClick(object sender, System.EventArgs e)
    {
        myLog.Debug("Double Clicked started");
        if ((myCurrentZoomLevelIndex == 0) && (!myIsShiftDown))
        {
            return; //don't zoom if this is zoomed all the way out
        }
        if ((myCurrentZoomLevelIndex == myZoomLevelList.Count - 1) && (myIsShiftDown))
        {
            return; //don't zoom if this is zoomed all the way in
        }
        if (myIsShiftDown)
        {
            myCurrentZoomLevelIndex += 1;
        }
        else
        {
            myCurrentZoomLevelIndex -= 1;
        }
        Point p = PointToClient(System.Windows.Forms.Control.MousePosition);
        Location loc = this.PointToLocation(p);
        ZoomLevel = this.ZoomLevelList[myCurrentZoomLevelIndex];

        Zoom(ZoomLevel, loc);
        myLog.Debug("Double Clicked ended");
        // The MouseUp that follows the double-click then returns without treating it as the end of
        // a drag.
        myJustDoubleClicked = true;
    }


    /// <summary>
    /// The screen position is stored as the drag origin, and each tile saves its position as the
    /// base for the drag offsets in MouseMove and MouseUp.
    /// </summary>
    private void TileManager_MouseDown(object sender, MouseEventArgs e)
    {
        myLog.Debug("Mouse down:" + e.X + "," + e.Y);
        Point pTemp = new System.Drawing.Point(e.X, e.Y);
        Point screen = this.PointToScreen(pTemp);
        myClickX = screen.X;
        myClickY = screen.Y;
        for (myTempI = 0; myTempI < (TileManager.GRIDSIZE * TileManager.GRIDSIZE); myTempI++)
        {
            myTiles[myTempI].SavePosition();
        }
        myLog.Debug("Done mouse down");
    }

    private void TileManager_MouseMove(object sender, MouseEventArgs e)
    {
        // During a left-button drag in Pan mode, every tile is offset from its saved position. The
        // grid origin is not touched until MouseUp. Application.DoEvents can deliver another
        // MouseMove before this one finishes, and myLockEvent makes such a nested call skip the
        // drag.
        if (((e.Button == MouseButtons.Left)) && (!myLockEvent) && (myPanMode == MapMode.Pan))
        {
            myMarkerVisible = false;
            myLockEvent = true;

            Point pTemp = new System.Drawing.Point(e.X, e.Y);
            pTemp = this.PointToScreen(pTemp);
            myTempDX = pTemp.X - myClickX;
            myTempDY = pTemp.Y - myClickY;
            for (myTempI = 0; myTempI < (TileManager.GRIDSIZE * TileManager.GRIDSIZE); myTempI++)
            {
                myTiles[myTempI].Left = myTiles[myTempI].OldLeft + myTempDX;
                myTiles[myTempI].Top = myTiles[myTempI].OldTop + myTempDY;
            }
            this.Refresh();
            Application.DoEvents();
            myLockEvent = false;
        }
        // A button value of 0 means no button is pressed, so plain pointer movement reports the
        // coordinates under the pointer.
        if (((int)e.Button == 0) && (!myLockEvent) && (this.OnPointerMove != null))
        {
            Point p = PointToClient(System.Windows.Forms.Control.MousePosition);
            this.FirePointerMoveEvent(PointToLocation(p));
        }
    }

    /// <summary>
    /// Commits a drag: the offset since mouse-down is added to the grid origin and the tiles, then
    /// edge rows or columns are flipped, or the view is reloaded around the viewport center if the
    /// grid is out of bounds. For a press at (500, 300) and release at (380, 340), myGridX goes
    /// from -300 to -420 and myGridY rises by 40.
    /// </summary>
    private void TileManager_MouseUp(object sender, MouseEventArgs e)
    {
        if (myPanMode != MapMode.Pan)
            return;
        if (myJustDoubleClicked)
        {
            myJustDoubleClicked = false;
            return;
        }
        myLog.Debug("Mouse Up:" + e.X + " " + e.Y);
        myLockEvent = true;

        Point pTemp = new System.Drawing.Point(e.X, e.Y);
        pTemp = this.PointToScreen(pTemp);
        myTempDX = pTemp.X - myClickX;
        myTempDY = pTemp.Y - myClickY;
        myGridX += myTempDX;
        myGridY += myTempDY;
        for (myTempI = 0; myTempI < (TileManager.GRIDSIZE * TileManager.GRIDSIZE); myTempI++)
        {
            myTiles[myTempI].Left = myTiles[myTempI].OldLeft + myTempDX;
            myTiles[myTempI].Top = myTiles[myTempI].OldTop + myTempDY;
        }
        this.PrintTileLocation();
        bool b = CheckGridLocation();
        if (!b)
        {
            myLog.Debug("Zooming to new location");
            Zoom(myZoomLevel, GetViewPortCenter());
        }
        myLog.Debug("Done mouse up\n");
        myLockEvent = false;
    } // end TileManager_MouseUp

    /// <summary>
    /// Runs on the UI thread: raises Animate, then repaints the whole control.
    /// </summary>
    private void myAnimationTimer_Tick(object sender, EventArgs e)
    {
        this.FireAnimate();
        Refresh();
    }


    /// <summary>
    /// Runs on a thread-pool thread, so the repaint goes through Invoke. Invoke needs a window
    /// handle, which is why nothing happens before the control is created. An exception from
    /// Invoke, for example once the control is gone, is swallowed.
    /// </summary>
    private void myTrackerTimer_Tick(object state)
    {
        if (!this.Created) return; //not yet initialized
        if (myGPSTrackerVisible)
        {
            myTrackerImageLevel++;
            // The phase wraps from 16 back to 1, so the ring's width runs from 16 px down to 1 px.
            if (myTrackerImageLevel >= 17)
            {
                myTrackerImageLevel = 1;
            }
        }
        try
        {
            Invoke(new MethodInvoker(this.Refresh));
        }
        catch
        { }
    } // end myTrackerTimer_Tick

} // end of TileManager
