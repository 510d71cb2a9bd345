/*
 * Keeps a single shared in-memory list of vehicles and their latest coordinates, plus a counter
 * that grows whenever positions change. The private constructor subscribes to location events from
 * the CMM controller, and each event with a non-empty ID is passed to handleVehicle, which updates
 * or adds a vehicle under a lock on the list. FindCloseVehicle reads the same list under that
 * lock. A separate demo path fills the list with random vehicles and moves them on a one-second
 * timer.
 */
using System;
using System.Collections.Generic;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.gis.gps;

namespace org.fentetix.client.common
{
    public class AVLManager
    {
        /// <summary>
        /// Shared with callers through Vehicles, which hands out the list itself, not a copy.
        /// </summary>
        private List<Vehicle> myVehicles;
        public List<Vehicle> Vehicles { get { return myVehicles; } }

        /// <summary>
        /// Incremented on every handleVehicle call and every demo tick, so a caller can compare it
        /// with an earlier value to tell whether to redraw.
        /// </summary>
        private int myGeneration;
        public int Generation { get { return myGeneration; } }

        public static AVLManager GetInstance()
        {
            if (myInstance == null)
                myInstance = new AVLManager();

            return myInstance;
        }

        /**
         * Checks if the AVL is active in the systems configuration.
         */
        public static bool isAVLActive()
        {
            String avl = Config.ReadConfigInfo("coreSystemConfig", "avl", SettingType.SYSTEM_PARAM);
            // Only the exact string "true" enables AVL; "True", "1" or a missing setting all give
            // false.
            if (avl == null || avl != "true")
                return false;
            return true;
        }

        private AVLManager()
        {
            myVehicles = new List<Vehicle>();
            setUpLocationHandler();
        }

        protected void setUpLocationHandler()
        {
            // Any exception here is swallowed, so the manager is still created with an empty list
            // but receives no live updates.
            try
            {
                CMMController cmm = CMCFManager.GetInstance().CMM;
                cmm.Location += new LocationEventHandler(cmm_Location);
            }
            catch (Exception)
            {
            }
        }

        void cmm_Location(object sender, LocationUpdateEventArgs e)
        {
            Location loc = e.Location;
            if (loc != null)
            {
                // Updates without an ID are dropped, since the ID is the only key used to match
                // vehicles.
                if (loc.Id != null && loc.Id != "")
                {
                    handleVehicle(loc.Id, loc.getLatitude(), loc.getLontitude());
                }

            }
        }

        public void handleVehicle(String id, double latitude, double longitude)
        {
            lock (myVehicles)
            {
                // Bumped before the search, so both updates and additions change the generation.
                myGeneration++;
                foreach (Vehicle v in myVehicles)
                {
                    // Linear search by ID; only the first matching vehicle is updated.
                    if (v.VehicleID == id)
                    {
                        v.Latitude = latitude;
                        v.Longitude = longitude;
                        // Coordinates are set before UpdateSpeed and SavePosition run, so both see
                        // the new position.
                        v.UpdateSpeed();
                        v.SavePosition();
                        return;
                    }
                }

                //did not find vehicle, add it
                Vehicle vehicle = new Vehicle();
                vehicle.VehicleID = id;
                vehicle.Latitude = latitude;
                vehicle.Longitude = longitude;
                myVehicles.Add(vehicle);
            }
        }

        /// <summary>
        /// Returns the first vehicle in list order inside a square of half-width boxSize degrees,
        /// not the nearest one. For example, with a vehicle at (39.0, -76.9), a query at (39.01,
        /// -76.89) and a boxSize of 0.02, both differences are 0.01, so it matches. Edges count as
        /// inside, and a negative boxSize matches nothing.
        /// </summary>
        public Vehicle FindCloseVehicle(double latitude, double longitude,
            double boxSize)
        {
            double distance;
            lock (myVehicles)
            {
                for (int index = 0; index < myVehicles.Count; index++)
                {
                    Vehicle vehicle = myVehicles[index];
                    distance = Math.Abs(vehicle.Latitude - latitude);
                    if (distance > boxSize)
                        continue;
                    distance = Math.Abs(vehicle.Longitude - longitude);
                    if (distance > boxSize)
                        continue;
                    return vehicle;
                }
            }
            return null;
        }

        private Random myRandom;
        private System.Timers.Timer myDemoTimer;
        private void SetupDemo()
        {
            myRandom = new Random();
            for (int index = 0; index < 100; index++)
            {
                Vehicle vehicle = new Vehicle();
                // One sign is used for both offsets, so each vehicle lands either north-east or
                // south-west of the centre point.
                int sign = myRandom.Next(2);
                if (sign == 0)
                    sign = -1;
                vehicle.Latitude = 39.006154 + (sign * 0.5 * myRandom.NextDouble());
                vehicle.Longitude = -76.892902 + (sign * 0.9 * myRandom.NextDouble());
                vehicle.VehicleSpeed = myRandom.Next(100);
                vehicle.VehicleID = "MSP #" + index.ToString();
                myVehicles.Add(vehicle);
            }
            myDemoTimer = new System.Timers.Timer();
            myDemoTimer.Interval = 1000;
            myDemoTimer.Elapsed += new System.Timers.ElapsedEventHandler(
                myDemoTimer_Elapsed);
            myDemoTimer.Start();
        }

        private void myDemoTimer_Elapsed(object sender,
            System.Timers.ElapsedEventArgs e)
        {
            DemoMove();
        }

        private void DemoMove()
        {
            int direction;
            // Picks between 5 and Count-2 moves, for example 5 to 98 with 100 vehicles.
            // Random.Next throws if the list holds fewer than six vehicles.
            int numberToMove = myRandom.Next(5, myVehicles.Count - 1);
            int vehicleIndex;
            for (int i = 0; i < numberToMove; i++)
            {
                // Indices may repeat, so one vehicle can move several times in a tick.
                vehicleIndex = myRandom.Next(myVehicles.Count);
                direction = myRandom.Next(4);
                switch (direction)
                {
                    case 0:
                        myVehicles[vehicleIndex].Longitude += (0.002 * myRandom.NextDouble());
                        break;
                    case 1:
                        myVehicles[vehicleIndex].Longitude -= (0.002 * myRandom.NextDouble());
                        break;
                    case 2:
                        myVehicles[vehicleIndex].Latitude += (0.002 * myRandom.NextDouble());
                        break;
                    case 3:
                        myVehicles[vehicleIndex].Latitude -= (0.002 * myRandom.NextDouble());
                        break;
                    default:
                        break;
                }
                // Directions 0 and 1 shift longitude and raise speed, while 2 and 3 shift latitude
                // and lower it. Speed is then clamped to 0–100.
                if (direction > 1)
                {
                    myVehicles[vehicleIndex].VehicleSpeed -= 10.0 * myRandom.NextDouble();
                }
                else
                {
                    myVehicles[vehicleIndex].VehicleSpeed += 10.0 * myRandom.NextDouble();
                }
                if (myVehicles[vehicleIndex].VehicleSpeed < 0.0)
                {
                    myVehicles[vehicleIndex].VehicleSpeed = 0.0;
                }
                if (myVehicles[vehicleIndex].VehicleSpeed > 100.0)
                {
                    myVehicles[vehicleIndex].VehicleSpeed = 100.0;
                }
            }
            myGeneration++;
        }

        private static AVLManager myInstance = null;
    }
}
