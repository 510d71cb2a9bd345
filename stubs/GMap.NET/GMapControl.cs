// Stand-in for GMap.NET's GMapControl (namespace GMap.NET.WindowsForms): a UserControl that shows
// the Web-Mercator tiles of the provider's tile source around Position at Zoom, draws the markers
// of its overlays, raises OnMarkerClick for a clicked marker, shows marker tooltips, pans by
// dragging and zooms with the mouse wheel.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET.WindowsForms
{
    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    public enum HelperLineOptions
    {
        DontShow
    }

    public enum ScaleModes
    {
        Integer
    }

    public class GMapControl : UserControl
    {
        private const int TileSize = 256;
        private const double MaxLatitude = 85.05112878;
        private const int MaxTilesKept = 256;

        private readonly Dictionary<string, Image> myTiles = new Dictionary<string, Image>();
        private readonly ToolTip myToolTip = new ToolTip();
        private PointLatLng myPosition;
        private double myZoom;
        private GMapProvider myMapProvider = OpenStreetMapProvider.Instance;
        private GMapMarker myHoveredMarker;
        private Point myDragStart;
        private PointF myDragStartCenter;
        private bool myDragging;
        private bool myDragged;

        public GMapControl()
        {
            DoubleBuffered = true;
            Overlays = new ObservableCollection<GMapOverlay>();
            Overlays.CollectionChanged += Overlays_CollectionChanged;
        }

        public event MarkerClick OnMarkerClick;

        public ObservableCollection<GMapOverlay> Overlays { get; }

        public int MinZoom { get; set; }

        public int MaxZoom { get; set; } = 22;

        /// <summary>The zoom level, kept between MinZoom and MaxZoom.</summary>
        public double Zoom
        {
            get { return myZoom; }
            set
            {
                myZoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
                Invalidate();
            }
        }

        /// <summary>The point shown at the centre of the control.</summary>
        public PointLatLng Position
        {
            get { return myPosition; }
            set
            {
                myPosition = value;
                Invalidate();
            }
        }

        public GMapProvider MapProvider
        {
            get { return myMapProvider; }
            set
            {
                myMapProvider = value;
                Invalidate();
            }
        }

        public bool CanDragMap { get; set; } = true;

        public MouseButtons DragButton { get; set; } = MouseButtons.Left;

        public MouseWheelZoomType MouseWheelZoomType { get; set; }

        /// <summary>The colour of a tile that is not (or not yet) fetched.</summary>
        public Color EmptyTileColor { get; set; } = Color.Navy;

        public bool MarkersEnabled { get; set; } = true;

        public bool ShowTileGridLines { get; set; }

        /// <summary>
        /// Bearing is only stored: the stub always draws the map unrotated, while GMap.NET rotates
        /// the map by this angle.
        /// </summary>
        public float Bearing { get; set; }

        /// <summary>
        /// GrayScaleMode and NegativeMode are only stored: tiles are drawn in their own colours,
        /// whereas GMap.NET renders them in grey scale or as a negative when these are set.
        /// </summary>
        public bool GrayScaleMode { get; set; }

        public bool NegativeMode { get; set; }

        public HelperLineOptions HelperLineOption { get; set; }

        public int LevelsKeepInMemmory { get; set; }

        public bool PolygonsEnabled { get; set; }

        public bool RoutesEnabled { get; set; }

        public int RetryLoadTile { get; set; }

        public ScaleModes ScaleMode { get; set; }

        public Color SelectedAreaFillColor { get; set; }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            PointF center = ToPixel(myPosition);
            return FromPixel(new PointF(center.X + x - Width / 2f, center.Y + y - Height / 2f));
        }

        private Point FromLatLngToLocal(PointLatLng point)
        {
            PointF pixel = ToPixel(point);
            PointF center = ToPixel(myPosition);
            return new Point((int)Math.Round(pixel.X - center.X + Width / 2f), (int)Math.Round(pixel.Y - center.Y + Height / 2f));
        }

        /// <summary>The Web-Mercator pixel of a point at the current zoom.</summary>
        private PointF ToPixel(PointLatLng point)
        {
            double size = TileSize * Math.Pow(2, myZoom);
            double lat = Math.Max(-MaxLatitude, Math.Min(MaxLatitude, point.Lat)) * Math.PI / 180;
            double x = (point.Lng + 180) / 360 * size;
            double y = (1 - Math.Log(Math.Tan(lat) + 1 / Math.Cos(lat)) / Math.PI) / 2 * size;
            return new PointF((float)x, (float)y);
        }

        private PointLatLng FromPixel(PointF pixel)
        {
            double size = TileSize * Math.Pow(2, myZoom);
            double lng = pixel.X / size * 360 - 180;
            double lat = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * pixel.Y / size))) * 180 / Math.PI;
            return new PointLatLng(lat, lng);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int level = (int)Math.Round(myZoom);
            int tiles = 1 << level;
            double tileSize = TileSize * Math.Pow(2, myZoom - level);
            PointF center = ToPixel(myPosition);
            double left = center.X - Width / 2.0;
            double top = center.Y - Height / 2.0;
            int firstRow = Math.Max(0, (int)Math.Floor(top / tileSize));
            int lastRow = Math.Min(tiles - 1, (int)Math.Floor((top + Height) / tileSize));
            for (int column = (int)Math.Floor(left / tileSize); column <= (int)Math.Floor((left + Width) / tileSize); column++)
            {
                for (int row = firstRow; row <= lastRow; row++)
                {
                    RectangleF area = new RectangleF((float)(column * tileSize - left), (float)(row * tileSize - top), (float)tileSize, (float)tileSize);
                    Image tile = GetTile(level, (column % tiles + tiles) % tiles, row);
                    if (tile != null)
                    {
                        e.Graphics.DrawImage(tile, area);
                    }
                    else
                    {
                        using (Brush empty = new SolidBrush(EmptyTileColor))
                            e.Graphics.FillRectangle(empty, area);
                    }
                    if (ShowTileGridLines)
                    {
                        e.Graphics.DrawRectangle(Pens.Gray, area.X, area.Y, area.Width, area.Height);
                    }
                }
            }
            if (MarkersEnabled)
            {
                foreach (GMapMarker marker in VisibleMarkers())
                {
                    marker.Draw(e.Graphics, marker.GetBounds(FromLatLngToLocal(marker.Position)));
                }
            }
        }

        /// <summary>The tile, or null while it is being fetched or when it can't be fetched.</summary>
        private Image GetTile(int level, int column, int row)
        {
            string url = GMapProvider.TileUrl.Replace("{z}", level.ToString()).Replace("{x}", column.ToString()).Replace("{y}", row.ToString());
            Image tile;
            if (myTiles.TryGetValue(url, out tile))
            {
                return tile;
            }
            if (myTiles.Count >= MaxTilesKept)
            {
                foreach (Image kept in myTiles.Values)
                {
                    kept?.Dispose();
                }
                myTiles.Clear();
            }
            // The null entry marks a tile already requested, so a later paint does not start a
            // second fetch. A fetch that fails leaves the entry null, and that tile is not
            // requested again until the cache is cleared. RetryLoadTile is never consulted,
            // whereas GMap.NET retries a failed tile that many times.
            myTiles[url] = null;
            Task.Run(() =>
            {
                Image fetched = FetchTile(url);
                if (fetched == null)
                {
                    return;
                }
                try
                {
                    BeginInvoke((MethodInvoker)delegate
                    {
                        myTiles[url] = fetched;
                        Invalidate();
                    });
                }
                catch (InvalidOperationException)
                {
                    fetched.Dispose(); // the map is closed
                }
            });
            return null;
        }

        private static Image FetchTile(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                // Only a tile URL on the local machine is downloaded. Any other host gives null,
                // and the tile is painted in EmptyTileColor; GMap.NET downloads tiles from the
                // provider's servers and caches them as GMaps.Instance.Mode says.
                if (!uri.IsLoopback)
                {
                    return null;
                }
                using (WebClient web = new WebClient())
                using (MemoryStream data = new MemoryStream(web.DownloadData(uri)))
                using (Image image = Image.FromStream(data))
                {
                    return new Bitmap(image);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The markers of the visible overlays, in drawing order (the topmost last).</summary>
        private IEnumerable<GMapMarker> VisibleMarkers()
        {
            return Overlays.Distinct().Where(overlay => overlay.IsVisibile).SelectMany(overlay => overlay.Markers);
        }

        private GMapMarker MarkerAt(Point local)
        {
            if (!MarkersEnabled)
            {
                return null;
            }
            return VisibleMarkers().LastOrDefault(marker => marker.GetBounds(FromLatLngToLocal(marker.Position)).Contains(local));
        }

        /// <summary>Raises OnMarkerClick for the topmost marker clicked; the end of a drag is no click.</summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (myDragged)
            {
                return;
            }
            GMapMarker marker = MarkerAt(e.Location);
            if (marker != null)
            {
                OnMarkerClick?.Invoke(marker, e);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            myDragged = false;
            if (CanDragMap && e.Button == DragButton)
            {
                myDragging = true;
                myDragStart = e.Location;
                myDragStartCenter = ToPixel(myPosition);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            myDragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (myDragging && CanDragMap && e.Location != myDragStart)
            {
                myDragged = true;
                Position = FromPixel(new PointF(myDragStartCenter.X - (e.X - myDragStart.X), myDragStartCenter.Y - (e.Y - myDragStart.Y)));
            }
            else
            {
                GMapMarker marker = MarkerAt(e.Location);
                if (marker != myHoveredMarker)
                {
                    myHoveredMarker = marker;
                    if (marker != null && !string.IsNullOrEmpty(marker.ToolTipText))
                    {
                        myToolTip.Show(marker.ToolTipText, this, e.X + 12, e.Y + 12);
                    }
                    else
                    {
                        myToolTip.Hide(this);
                    }
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            myHoveredMarker = null;
            myToolTip.Hide(this);
            base.OnMouseLeave(e);
        }

        /// <summary>Zooms by one level a notch, keeping the point under the mouse at the centre.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Position = FromLocalToLatLng(e.X, e.Y);
            Zoom = Math.Round(myZoom) + Math.Sign(e.Delta);
            base.OnMouseWheel(e);
        }

        private void Overlays_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (GMapOverlay overlay in e.NewItems)
                {
                    overlay.Control = this;
                }
            }
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myToolTip.Dispose();
                foreach (Image tile in myTiles.Values)
                {
                    tile?.Dispose();
                }
                myTiles.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
