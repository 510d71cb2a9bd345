// Stand-in for GMap.NET's GMapOverlay and GMapMarker (namespace GMap.NET.WindowsForms): a named
// layer of markers on a GMapControl, and the marker base with its position, tag and tooltip.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;

namespace GMap.NET.WindowsForms
{
    public enum MarkerTooltipMode
    {
        OnMouseOver
    }

    public class GMapOverlay
    {
        private bool myIsVisible = true;

        public GMapOverlay(string id)
        {
            Id = id;
            Markers = new ObservableCollection<GMapMarker>();
            Markers.CollectionChanged += Markers_CollectionChanged;
        }

        public string Id { get; }

        public ObservableCollection<GMapMarker> Markers { get; }

        /// <summary>Whether the overlay's markers are drawn (GMap.NET's own spelling).</summary>
        public bool IsVisibile
        {
            get { return myIsVisible; }
            set
            {
                myIsVisible = value;
                Control?.Invalidate();
            }
        }

        /// <summary>The map the overlay was added to.</summary>
        internal GMapControl Control { get; set; }

        public void Clear()
        {
            Markers.Clear();
        }

        private void Markers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (GMapMarker marker in e.NewItems)
                {
                    marker.Overlay = this;
                }
            }
            Control?.Invalidate();
        }
    }

    public abstract class GMapMarker
    {
        private PointLatLng myPosition;

        protected GMapMarker(PointLatLng position)
        {
            myPosition = position;
        }

        public PointLatLng Position
        {
            get { return myPosition; }
            set
            {
                myPosition = value;
                Overlay?.Control?.Invalidate();
            }
        }

        public GMapOverlay Overlay { get; internal set; }

        public object Tag { get; set; }

        public string ToolTipText { get; set; }

        public MarkerTooltipMode ToolTipMode { get; set; }

        /// <summary>The area the marker covers when its position is at the given point of the map.</summary>
        internal abstract Rectangle GetBounds(Point local);

        internal abstract void Draw(Graphics g, Rectangle bounds);
    }
}
