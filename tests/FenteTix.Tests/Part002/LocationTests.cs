/*
 * Checks how the location manager picks the user's position and names the region at given
 * coordinates, and how the AVL manager tracks vehicles from positions a second user sends. A
 * nested subclass raises LocationUpdate directly, so GPS handling is tried without a receiver.
 * Locations are loaded into the Session first through Server.Locations.
 */
using System;
using System.Threading;
using org.fentetix.client.common;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.gis.gps;
using Xunit;
using MapLocation = org.fentetix.cmcf.gis.engine.Location;

namespace FenteTix.Tests.Part002
{
    [Collection("CMCF")]
    public class LocationManagerTests
    {
        /// <summary>A LocationManager of its own, fed fixes as the GPS receiver would feed them.</summary>
        class Receiver : LocationManager
        {
            /// <summary>
            /// The fix is built with longitude before latitude, the reverse of this method's
            /// parameters.
            /// </summary>
            public void Fix(double lat, double lon, int satellites)
            {
                LocationUpdate(this, new LocationUpdateEventArgs(new Location(lon, lat, satellites)));
            }
        }

        [Fact]
        public void WhereAmIComesFromGpsElseTheCountyElseTheState()
        {
            Server.Locations();
            var manager = new Receiver();
            Session session = Session.GetInstance();

            // With no GPS fix yet, the county named by the Session's current location id gives the
            // position.
            session[Session.CURRENT_LOCATION_ID] = "MD-MONTGOMERY";
            MapLocation county = manager.GetUsersCurrentLocation();
            Assert.Equal(39.2, county.Latitude1, 6);
            Assert.Equal(-77.25, county.Longitude1, 6);

            // Arlington is not in the county shapefile: the centre of Virginia.
            session[Session.CURRENT_LOCATION_ID] = "VA-ARLINGTON";
            Assert.Equal(37.484167, manager.GetUsersCurrentLocation().Latitude1, 6);

            // A fix from 2 satellites (or an RMC sentence) is not accurate enough; one from 5 is.
            manager.Fix(38.9, -77.0, 2);
            Assert.Equal(37.484167, manager.GetUsersCurrentLocation().Latitude1, 6);
            // Five satellites is enough, so this fix replaces the county and state fallback.
            manager.Fix(38.95, -77.1, 5);
            Assert.Equal(38.95, manager.GetUsersCurrentLocation().Latitude1, 6);
        }

        [Fact]
        public void RegionIsTheLocationAtTheCoordinates()
        {
            Server.Locations();
            LocationManager manager = LocationManager.GetInstance();
            // Coordinates may be given as strings or doubles. A point outside every loaded
            // location gives an empty string, and so does text that is not a number.
            Assert.Equal("VA-FAIRFAX", manager.GetRegionByCoordinates("38.8", "-77.3"));
            Assert.Equal("", manager.GetRegionByCoordinates(40.5, -75.0));
            Assert.Equal("", manager.GetRegionByCoordinates("north", "-77.3"));
        }
    }

    [Collection("CMCF")]
    public class AVLManagerTests
    {
        [Fact]
        public void VehiclesFollowThePositionsTheServerSends()
        {
            // The shipped system settings leave AVL off.
            Assert.False(AVLManager.isAVLActive());

            Server.SignedIn();
            AVLManager avl = AVLManager.GetInstance();
            CMMController agarcia = Server.Other("agarcia");
            try
            {
                // Generation grows with position updates. The loop waits up to ten seconds for it
                // to rise by two, one per sendLocation, polling every 20 ms.
                int generation = avl.Generation;
                agarcia.sendLocation("MCFRS-E1", "-77.03", "38.99", "MCFRS", "F", "Engine 1");
                agarcia.sendLocation("MCFRS-E1", "-77.02", "38.99", "MCFRS", "F", "Engine 1");
                DateTime end = DateTime.Now.AddSeconds(10);
                while (avl.Generation < generation + 2 && DateTime.Now < end)
                    Thread.Sleep(20);

                // The lookup uses the second position sent, and only one entry with this id
                // remains, so the vehicle moved rather than being added twice.
                Vehicle engine = avl.FindCloseVehicle(38.99, -77.02, 0.001);
                Assert.Equal("MCFRS-E1", engine.VehicleID);
                Assert.Equal(1, avl.Vehicles.FindAll(v => v.VehicleID == "MCFRS-E1").Count);
                // A point far from any vehicle gives null.
                Assert.Null(avl.FindCloseVehicle(39.5, -77.02, 0.001));
            }
            finally
            {
                agarcia.Dispose();
            }
        }
    }
}
