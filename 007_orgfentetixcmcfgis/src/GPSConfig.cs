/*
 * Carries the setup options returned for one device type: choices, default value and value kind.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace org.fentetix.cmcf.gis
{
    public class GPSConfig
    {
        public List<String> Devices;
        public String DefaultValue;
        public GPSConfigValueTypes.GPSValueTypes gpsValueTypes;
    }
}
