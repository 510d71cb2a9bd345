/*
 * Requests the capabilities document from a WFS server and turns the name of each FeatureType
 * entry into a RemoteWFSLayer. The server URL is read from configuration and falls back to a local
 * default when unset or blank. The XML is loaded from the HTTPPoller's FileName after Get. Any
 * exception is written to the console, and whatever layers were gathered before it are returned.
 */
using System;
using System.Collections.Generic;
using IO = System.IO;
using System.Xml;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using System.Xml.XPath;
using System.Xml.Schema;

namespace org.fentetix.client.gui.GIS.wfs
{
    /// <summary>
    /// Represents the wfs getcapabilites call
    /// </summary>
    public class WFSGetCapabilities
    {
        public List<RemoteWFSLayer> GetCapabilities()
        {
            List<RemoteWFSLayer> listWFS = new List<RemoteWFSLayer>();

            try
            {
                string server = Config.ReadConfigInfo("coreSystemConfig", "wfsServer", SettingType.SYSTEM_PARAM);
                // A null setting becomes empty and whitespace is trimmed, so both reach the
                // default below.
                server = server == null ? string.Empty : server.Trim();
                if (server == string.Empty)
                    server = "http://127.0.0.1:8080/geoserver/wfs";
                HTTPPoller http = new HTTPPoller(server + "?request=getcapabilities");
                http.Get();
            
                XmlDocument dom = new XmlDocument();
                dom.XmlResolver = null;
                dom.Load(http.FileName);

                XmlNamespaceManager ns = new XmlNamespaceManager(dom.NameTable);
                ns.AddNamespace("wfs","http://www.opengis.net/wfs");

                XmlNode features = dom.SelectSingleNode("/wfs:WFS_Capabilities/wfs:FeatureTypeList",ns);

                foreach (XmlNode feature in features.ChildNodes)
                {
                    // Only FeatureType elements become layers; other child nodes, such as
                    // whitespace or comments, are skipped.
                    if (feature.Name != "FeatureType")
                        continue ;

                    RemoteWFSLayer wfslayer = new RemoteWFSLayer();
                    wfslayer.FullLayerName = feature.SelectSingleNode("wfs:Name",ns).InnerText;

                    listWFS.Add(wfslayer) ;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return listWFS;
        }

    }
}
