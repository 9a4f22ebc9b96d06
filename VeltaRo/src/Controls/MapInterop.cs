/*
 * Bridges the map page's script to .NET: the WebBrowser exposes MapInterop to page script as
 * window.external, and RaiseMapClick turns a latitude/longitude string into a MapClick event
 * carrying the parsed GeoLocation.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace VeltaRo.Controls
{
    [ComVisible(true)]
    public class MapInterop
    {
        public event EventHandler<MapClickEventArgs> MapClick;

        public void RaiseMapClick(string latLng)
        {
            OnMapClick(latLng);
        }

        private void OnMapClick(string latLng)
        {
            if (MapClick != null)
            {
                MapClick(this, new MapClickEventArgs(latLng));
            }
        }
    }


    public class MapClickEventArgs : EventArgs
    {
        public GeoLocation Location = GeoLocation.Empty;

        public MapClickEventArgs(string latLng)
        {
            // MapLocater ignores a Location equal to GeoLocation.Empty.
            GeoLocation.TryParse(latLng, out Location);
        }
    }
}
