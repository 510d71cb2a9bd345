/*
 * Keeps an index of rendered tile files in one directory, keyed by tile key, with a running byte
 * total that bounds disk use. The index is loaded from <prefix>.cache at construction and written
 * back from the finalizer. On a miss, callers take a file name from GetNewEntry, write that file,
 * then call AddToCache to record its size and time. A timer evicts the least recently used files
 * once the total passes the maximum, and Purge deletes everything. Dictionary access is locked on
 * myCache.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace org.fentetix.cmcf.gis.engine
{
    class TileCache
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private string myDirectory;
        public string CacheDirectory
        {
            get { return myDirectory; }
        }
        private string myPrefix;
        private string mySuffix;
        private System.Timers.Timer myPurgeTimer;
        private bool myPurging = false;

        private SerializableDictionary<string, CacheEntry> myCache;
        /// <summary>
        /// Running sum of FileSize over the indexed entries; it is compared with myMaximumCacheSize
        /// to decide when to purge.
        /// </summary>
        private Int64 myCacheSize = 0;
        /// <summary>
        /// Limit of 200,000,000 bytes. A purge deletes files until the total drops below 90% of
        /// this, which is 180,000,000.
        /// </summary>
        private Int64 myMaximumCacheSize = 200000000;//200MB
        /// <summary>
        /// Stamped on new entries; GetTile rejects entries whose version is lower than this.
        /// </summary>
        private Int64 myVersion;

        public TileCache(string directory, string prefix, string suffix, Int64 version)
        {
            myVersion = version;

            myDirectory = directory;
            myPrefix = prefix;
            mySuffix = suffix;

            myCache = new SerializableDictionary<string, CacheEntry>();

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // If the saved index cannot be read, the error is logged and the index file is
            // deleted, so the next save writes a new one.
            if (File.Exists(myDirectory + @"\" + myPrefix + ".cache"))
            {
                XmlReader xr = null;
                try
                {
                    xr = XmlReader.Create(myDirectory + @"\" + myPrefix + ".cache");
                    myCache.ReadXml(xr);
                    xr.Close();
                    foreach (KeyValuePair<string,CacheEntry> pair in myCache)
                    {
                        myCacheSize += pair.Value.FileSize;
                    }
                }
                catch (Exception e)
                {
                    if (xr != null)
                    {
                        xr.Close();
                    }
                    myLog.Error("Tile cache load error", e);
                    File.Delete(myDirectory + @"\" + myPrefix + ".cache");
                }
            }

            // The first tick comes after one minute; the handler then sets the interval to eight
            // minutes for all later ticks.
            myPurgeTimer  = new System.Timers.Timer(1000*60);
            myPurgeTimer.Elapsed += new System.Timers.ElapsedEventHandler(myPurgeTimer_Elapsed);

            myPurgeTimer.Start();
        }

        private void mySyncTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Orders entries by LastUsed, oldest first, so the purge loop removes the least recently
        /// used files first.
        /// </summary>
        private int CompareEntryTimes(CacheEntry x, CacheEntry y)
        {
            if (x.LastUsed < y.LastUsed)
                return -1;
            if (x.LastUsed == y.LastUsed)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Example: at 210,000,000 bytes, files are deleted oldest first until the total drops
        /// below 180,000,000. myPurging stops a second tick from starting a purge while one is
        /// still running.
        /// </summary>
        private void myPurgeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Back to 8 minutes
            if (myPurgeTimer.Interval != 1000*60*8)
            {
                myPurgeTimer.Interval = 1000*60*8;
            }

            if (myCacheSize > myMaximumCacheSize && !myPurging)
            {
                myPurging = true;
                myLog.Debug("Purging tile cache");
                //Remove oldest entries until the cache is below 90% of its maximum
                List<CacheEntry> cacheList = new List<CacheEntry>();
                lock (myCache)
                {
                    // Copies the entries under the lock so that sorting and file deletion can run
                    // without holding it.
                    CacheEntry[] cacheEntries = new CacheEntry[myCache.Count];
                    myCache.Values.CopyTo(cacheEntries, 0);

                    cacheList.InsertRange(0, cacheEntries);
                }

                cacheList.Sort(CompareEntryTimes);

                int i = 0;
                do
                {
                    // If deleting a file throws, its entry stays in the index and the total stays
                    // the same, and the loop moves on to the next entry.
                    try
                    {
                        File.Delete(myDirectory + @"\" + cacheList[i].FileName);
                        lock (myCache)
                        {
                            myCache.Remove(cacheList[i].Key);
                        }
                        myCacheSize -= cacheList[i].FileSize;
                    }
                    catch (Exception)
                    {
                    }
                    if (myCacheSize < myMaximumCacheSize * 0.9)
                    {
                        break;
                    }
                    i++;
                } while (i < cacheList.Count);
                myPurging = false;
            }
        }

        /// <summary>
        /// Stops the timer and writes the index to &lt;prefix&gt;.cache so that the next
        /// constructor can reload it; failures are logged.
        /// </summary>
        ~TileCache()
        {
            myPurgeTimer.Stop();

            try
            {
                XmlWriter xw = XmlWriter.Create(myDirectory + @"\" + myPrefix + ".cache");
                lock (myCache)
                {
                    myCache.WriteXml(xw);
                }
                xw.Close();
            }
            catch (Exception e)
            {
                myLog.Error("Failed saving tile cache", e);
            }
        }

        /// <summary>
        /// Stamps LastUsed and adds the file's size on disk to the total. Dictionary.Add throws if
        /// the key is already present.
        /// </summary>
        public void AddToCache(CacheEntry entry)
        {
            entry.LastUsed = DateTime.Now;

            FileInfo fi = new FileInfo(myDirectory + @"\" + entry.FileName);
            entry.FileSize = fi.Length;
            myCacheSize += entry.FileSize;

            lock (myCache)
            {
                myCache.Add(entry.Key, entry);
            }
        }

        /// <summary>
        /// Returns the entry only if its version is current and its file exists, and refreshes
        /// LastUsed so the purge keeps it longer. An outdated or file-less entry is removed, its
        /// size subtracted, and null is returned.
        /// </summary>
        public CacheEntry GetTile(string key)
        {
            CacheEntry entry = null;
            lock (myCache)
            {
                if (myCache.ContainsKey(key))
                {
                    entry = myCache[key];
                }
            }
            if (entry != null)
            {
                if (entry.Version < myVersion)
                {
                    myLog.Debug("Old tile, deleting entry:" + entry.FileName);
                    lock (myCache)
                    {
                        myCache.Remove(key);
                        myCacheSize -= entry.FileSize;
                    }
                    return null;
                }
                else
                {
                    if (!File.Exists(myDirectory + @"\" + entry.FileName))
                    {
                        myLog.Debug("File missing, deleting entry:" + entry.FileName);
                        lock (myCache)
                        {
                            myCache.Remove(key);
                            myCacheSize -= entry.FileSize;
                        }
                        return null;
                    }
                    else
                    {
                        entry.LastUsed = DateTime.Now;
                        return entry;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The entry is not indexed until AddToCache runs; the file name is the prefix, key and
        /// suffix, for example "MapnikBase_3_5_10_256_256.png".
        /// </summary>
        public CacheEntry GetNewEntry(string key)
        {
            CacheEntry entry = new CacheEntry();
            entry.Key = key;
            entry.FileName = myPrefix + "_" + key + "." + mySuffix;
            entry.Version = myVersion;

            return entry;
        }

        /// <summary>
        /// Deletes the whole directory, including the .cache index file, recreates it empty and
        /// clears the index and total. If the delete fails, the error is logged and the index is
        /// left as it was.
        /// </summary>
        public void Purge()
        {
            try
            {
                Directory.Delete(myDirectory, true);
                Directory.CreateDirectory(myDirectory);

                lock (myCache)
                {
                    myCache.Clear();
                    myCacheSize = 0;
                }
                myLog.Debug("Tile cache purged");
            }
            catch (Exception e)
            {
                myLog.Error("Purge failed:", e);
            }
        }
    }
}
