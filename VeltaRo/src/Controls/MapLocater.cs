/*
 * User control that shows a map page from an embedded HTML resource in a WebBrowser and reports
 * when the user picks a location. On load, the page text is read and assigned to the browser. When
 * the document completes, a new MapInterop becomes the page's scripting object, and the page's
 * initialize function receives the zoom, the coordinates, the selected flag and the editable flag.
 * A click that comes back through MapInterop with a parsed location updates MapLocation, marks it
 * selected and raises LocationSelected.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Web;
using System.Reflection;

namespace VeltaRo.Controls
{
    [Localizable(true)]
    public partial class MapLocater : UserControl
    {
        #region Fields

        private GeoLocation _mapLocation = GeoLocation.BritishEmbassyTokyo;
        private int _zoom = 16;
        private bool _editable = true;
        private MapInterop _mapInterop = null;
        private bool _isLocationSelected = false;

        #endregion

        #region Events

        public event EventHandler LocationSelected;

        #endregion Events

        #region Constructors

        public MapLocater()
        {
            InitializeComponent();
            this.webBrowserMap.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowserMap_DocumentCompleted);
        }

        #endregion

        #region Properties

        /// <summary>
        /// These setters only store values. The page reads them only in the initialize call after a
        /// document load, so changes made once the map is shown reach the page only on a later
        /// load.
        /// </summary>
        public GeoLocation MapLocation
        {
            get
            {
                return _mapLocation;
            }
            set
            {
                if (MapLocation != value)
                {
                    _mapLocation = value;
                }
            }
        }

        public bool IsLocationSelected
        {
            get
            {
                return _isLocationSelected;
            }
            set
            {
                if (IsLocationSelected != value)
                {
                    _isLocationSelected = value;
                }
            }
        }

        public int Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                if (Zoom != value)
                {
                    _zoom = value;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            LoadMap();
        }

        private string MapHtml
        {
            get
            {
                string s = null;
                Assembly assembly = Assembly.GetExecutingAssembly();

                // If no resource has this exact name, the stream is null and the StreamReader
                // constructor throws ArgumentNullException.
                using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream("VeltaRo.Resources.GoogleMaps.htm")))
                {
                    s = sr.ReadToEnd();
                }

                return s;
            }
        }

        private void LoadMap()
        {
            String s = MapHtml;
            // The page loads asynchronously, so the map can be scripted only from
            // DocumentCompleted.
            this.webBrowserMap.DocumentText = s;
        }

        private void OnLocationSelected()
        {
            if (LocationSelected != null)
            {
                LocationSelected(this, EventArgs.Empty);
            }
        }

        #endregion

        void webBrowserMap_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Runs after each completed load and replaces the MapInterop each time.
            _mapInterop = new MapInterop();
            _mapInterop.MapClick += new EventHandler<MapClickEventArgs>(_mapInterop_MapClick);
            webBrowserMap.ObjectForScripting = _mapInterop;
            // The argument order must match the page's initialize function: zoom, latitude,
            // longitude, selected flag, editable flag.
            webBrowserMap.Document.InvokeScript("initialize", new object[] { Zoom, MapLocation.Latitude, MapLocation.Longitude, IsLocationSelected, Editable });
        }

        public bool Editable
        {
            get
            {
                return _editable;
            }
            set
            {
                if (value != _editable)
                {
                    _editable = value;
                }
            }
        }

        private void _mapInterop_MapClick(object sender, MapClickEventArgs e)
        {
            // Clicks whose text gave no location leave the selection unchanged and raise no event.
            if (e.Location != GeoLocation.Empty)
            {
                MapLocation = e.Location;
                IsLocationSelected = true;
                OnLocationSelected();
            }
        }
    }
}
