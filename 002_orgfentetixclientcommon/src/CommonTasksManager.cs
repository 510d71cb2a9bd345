using System; 
using System.Collections.Generic; 
using System.Linq; 
using org.fentetix.client.common;

namespace org.fentetix.client.common 
{ 
    public class CommonTasksManager 
    { 
        /// <summary>
        /// Only the two interval setters take this lock.
        /// </summary>
        private object myLockObject = new object(); 
        public delegate void AgenciesRefreshedEventHandler(object sender, EventArgs e); 
        public delegate void ContactsRefreshedEventHandler(object sender, ContactsEventArgs e); 
        public delegate void ContactsRefreshFailedEventHandler(object sender, EventArgs e);

        public delegate TResult Func<T1,TResult>(T1 arg1);

        public delegate void LocationsRefreshedEventHandler (object sender, EventArgs e); 
        public event AgenciesRefreshedEventHandler AgenciesRefreshed; 
        public event LocationsRefreshedEventHandler LocationsRefreshed; 
        public event ContactsRefreshedEventHandler ContactsRefreshed; 
        public event ContactsRefreshFailedEventHandler ContactsRefreshFailed;

        private static CommonTasksManager myCtmInstance = null; 
        private workItems.WIGetAllAgencies myWiGetAllAgencies = null; 
        private workItems.WIGetAllLocations myWiGetAllLocations = null; 
        private uint myGetAllAgenciesRetryInterval = 3600; 
        private uint myLocationsRefreshInterval = 3600; 
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private CommonTasksManager() 
        { 
            // The config values are divided by 1000 before use: 3600000 gives 3600. A negative
            // value makes Convert.ToUInt32 throw OverflowException, and no instance is created.
            // The 3600 field initialisers are always overwritten here.
            myGetAllAgenciesRetryInterval =  
                Convert.ToUInt32( 
                    ClientConfig.GetInstance().AgenciesRefresh / 1000); 
            myLocationsRefreshInterval =  
                Convert.ToUInt32( 
                    ClientConfig.GetInstance().LocationsRefresh / 1000); 
        }

        #region TYPE CONVERSION UTILITY METHODS

        /// <summary> 
        /// Safely tries to convert a string.  
        /// If the string is null or the conversion fails, 
        /// this method returns a 0 value. 
        /// </summary> 
        /// <param name="sStringToConvert"></param> 
        /// <returns></returns> 
        public static float ToFloat(string sStringToConvert) 
        { 
            return ToFloat(sStringToConvert, 0); 
        } 
        public static float ToFloat(string sStringToConvert, float fDefaultValue) 
        { 
            return ToFloat(sStringToConvert, fDefaultValue, false); 
        } 

        /// <summary> 
        /// Safely tries to convert a string to a float. 
        /// If the value cannot be converted, it will return a  
        /// default value based on the following rules 
        ///  
        /// 1)  If a default value is not supplied, and  
        ///     bThrowOnError is false (default), method will 
        ///     return a 0. 
        ///     
        /// 2)  If a default value is supplied and  
        ///     bThrowOnError is false (default), method will 
        ///     return the value supplied by the fDefaultValue param. 
        ///  
        /// 3)  If bThrowOnError is true, an exception will be 
        ///     thrown by this method 
        /// </summary> 
        /// <param name="sStringToConvert">string that you want to convert to float</param> 
        /// <param name="fDefaultValue">if conversion fails, the value returned by default</param> 
        /// <param name="bThrowOnError">pass a true to return an exception,  otherwise, method will return a default value</param> 
        /// <returns></returns> 
        public static float ToFloat(string sStringToConvert, 
                                    float fDefaultValue, 
                                    bool bThrowOnError) 
        { 
            float iSuccess = 0f; 
            try 
            { 
                // TryParse uses the current culture, so "1,5" and "1.5" can parse differently on
                // different machines. A null input simply returns false and does not throw.
                if (!float.TryParse(sStringToConvert, out iSuccess)) 
                { 
                    if (bThrowOnError) 
                    { 
                        throw new FormatException(sStringToConvert + " could not be converted to Float"); 
                    } 
                    else 
                    { 
                        // Conversion failed...so,  
                        // check the default value 
                        if (fDefaultValue != 0f) 
                        { 
                            iSuccess = fDefaultValue; 
                        } 
                    } 
                } 
            } 
            catch (Exception ex) 
            { 
                // This catch also catches the FormatException thrown above, so it is logged before
                // it leaves the method.
                myLog.Error("[ToFloat] thrown the following error - " + ex.Message); 
                if (bThrowOnError) throw ex; 
            } 
            return iSuccess; 
        }

        /// <summary> 
        /// Safely tries to convert a string to a int. 
        /// If the string is null or the conversion fails, 
        /// this method returns a 0 value. 
        /// </summary> 
        /// <param name="sStringToConvert"></param> 
        /// <returns></returns> 
        public static int ToInt(string sStringToConvert) 
        { 
            return ToInt(sStringToConvert, 0); 
        } 
        public static int ToInt(string sStringToConvert, int iDefaultValue) 
        { 
            return ToInt(sStringToConvert, iDefaultValue, false); 
        } 

        /// <summary> 
        /// Safely tries to convert a string to a int. 
        /// If the value cannot be converted, it will return a  
        /// default value based on the following rules 
        ///  
        /// 1)  If a default value is not supplied, and  
        ///     bThrowOnError is false (default), method will 
        ///     return a 0. 
        ///     
        /// 2)  If a default value is supplied and  
        ///     bThrowOnError is false (default), method will 
        ///     return the value supplied by the iDefaultValue param. 
        ///  
        /// 3)  If bThrowOnError is true, an exception will be 
        ///     thrown by this method 
        /// </summary> 
        /// <param name="sStringToConvert">string that you want to convert to int</param> 
        /// <param name="iDefaultValue">if conversion fails, the value returned by default</param> 
        /// <param name="bThrowOnError">pass a true to return an exception,  otherwise, method will return a default value</param> 
        /// <returns></returns> 
        public static int ToInt(string sStringToConvert,  
                                int iDefaultValue,  
                                bool bThrowOnError)  
        { 
            int iSuccess = 0; 
            try 
            { 
                // A value out of int range fails here just like bad text: "3000000000" gives the
                // default.
                if (!int.TryParse(sStringToConvert, out iSuccess)) 
                { 
                    if (bThrowOnError) 
                    { 
                        throw new FormatException(sStringToConvert +  
                                " could not be converted to Int"); 
                    } 
                    else 
                    { 
                        // Conversion failed...so,  
                        // check the default value 
                        if (iDefaultValue != 0) 
                        { 
                            iSuccess = iDefaultValue; 
                        } 
                    } 
                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("[ToInt] thrown the following error - " + ex.Message); 
                if (bThrowOnError) throw ex; 
            } 
            return iSuccess; 
        }

        public static string TrimALL(string sTargetString, params string[] sStringToRemove) 
        { 
            foreach (string s in sStringToRemove) 
            { 
                // Patterns are removed in the order given, one pass each, so a removal can create
                // new matches for later patterns. "aabb" with "ab" becomes "ab". A null target, or
                // a null or empty pattern, throws.
                sTargetString = sTargetString.Replace(s, string.Empty); 
            } 
            return sTargetString; 
        }

        /// <summary> 
        /// Returns true/false depending on if the string can convert to a decimal format (123.35) 
        /// </summary> 
        /// <param name="sStringToCheck"></param> 
        /// <returns></returns> 
        public static bool IsNumeric(string sStringToCheck) 
        { 
            // By default, assume the string is not a number. 
            bool bIsNumeric = false; 
            try 
            { 
                // If the string is null, report invalid and return 
                float result = 0f; 
                // Accepts whatever float.TryParse takes in the current culture, including
                // exponents and thousands separators, so "1e3" counts as numeric.
                bIsNumeric = float.TryParse(sStringToCheck, out result); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("[IsNumeric] thrown the following error - " + ex.Message); 
            } 
            return bIsNumeric; 
        } //IsNumeric

        public static bool IsDateTime(string sStringToCheck) 
        { 
            // By default, assume the string is not a DateTime 
            bool bIsDateTime = false; 
            try 
            { 
                // If the string is null, report invalid and return 
                DateTime result; 
                // Parsed with the current culture, so the same text can pass on one machine and
                // fail on another.
                bIsDateTime = DateTime.TryParse(sStringToCheck, out result); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("[IsDateTime] thrown the following error:", ex); 
            } 
            return bIsDateTime; 
        } //IsDateTime


        #endregion Type conversion utilities method

        #region XML UTILITY METHODS

        /// <summary> 
        ///  
        /// Safely format an XML string to a human readable string,  
        /// if passed string is not valid XML, method will return the same 
        /// string that was passed to it. 
        ///  
        /// << Overloaded Method >> 
        ///  
        /// </summary> 
        /// <param name="sRawXml">String of XML that needs to be formatted</param> 
        /// <returns>formatted XML string</returns> 

        public string FormatXml(string sRawXml) 
        { 
            return FormatXml(sRawXml, false); 
        } 

        /// <summary> 
        ///  
        /// Safely format an XML string to a human readable string,  
        /// if passed string is not valid XML... 
        ///  
        /// If you pass false into bThrowError method, this method will return the exact string 
        /// that was originally passed into it. 
        ///  
        /// if you pass true, method will intercept any errors and re-throw. 
        ///  
        /// << Overloaded Method >> 
        ///  
        /// </summary> 
        /// <param name="sRawXml">String of XML that needs to be formatted</param> 
        /// <returns>formatted XML string</returns> 
         public string FormatXml(string sRawXml,  
                                bool bThrowOnError) 
        { 
            string sFormattedXml = sRawXml; 
            try 
            { 
                System.Xml.XmlDocument xd =  
                    new System.Xml.XmlDocument(); 
                // With no resolver, external DTDs and entities are not fetched while loading.
                xd.XmlResolver = null; 
                // Only text whose first character is "<" is parsed. Leading whitespace or other
                // text is returned unchanged. A null input throws inside the try and comes back as
                // null unless bThrowOnError is set.
                if (sRawXml.StartsWith("<")) 
                { 
                    xd.LoadXml(sRawXml);

                    System.IO.StringWriter sw =  
                        new System.IO.StringWriter(); 
                    System.Xml.XmlTextWriter xtw =  
                        new System.Xml.XmlTextWriter(sw); 
                    xtw.Formatting =  
                        System.Xml.Formatting.Indented; 
                    xd.Save(xtw); 
                    sFormattedXml = sw.ToString(); 
                }// Valid XML 
            } 
            catch 
            { 
                if (bThrowOnError) 
                { 
                    throw; 
                } 
            } 
            return sFormattedXml; 
        } 
        #endregion XML Helper methods

        public uint AgenciesRefreshInterval 
        { 
            get 
            { 
                return myGetAllAgenciesRetryInterval; 
            } 
            set 
            { 
                // Pushes the new value into the live work item so the change takes effect without
                // creating a new one.
                lock(myLockObject) 
                { 
                    myGetAllAgenciesRetryInterval = value; 
                    if (myWiGetAllAgencies != null) 
                    { 
                        myWiGetAllAgencies.RetryInterval = myGetAllAgenciesRetryInterval; 
                    } 
                } 
            } 
        } 

        public uint LocationsRefreshInterval 
        { 
            get 
            { 
                return myLocationsRefreshInterval; 
            } 
            set 
            { 
                // Same as AgenciesRefreshInterval: the live locations work item gets the new value
                // at once.
                lock(myLockObject) 
                { 
                    myLocationsRefreshInterval = value; 
                    if (myWiGetAllLocations != null) 
                    { 
                        myWiGetAllLocations.RetryInterval = myLocationsRefreshInterval; 
                    } 
                } 
            } 
        }

        public static CommonTasksManager GetInstance() 
        { 
            // The instance is created on first call and never replaced. Config is read only at
            // that point, and after that only UpdateConfig or the setters change the intervals.
            if (myCtmInstance == null) 
            { 
                myCtmInstance = new CommonTasksManager(); 
            } 
            return myCtmInstance; 
        } 

        /// <summary>
        /// Forces the instance, and with it the config read, to happen before any other call.
        /// </summary>
        public static void Initialize() 
        { 
            GetInstance(); 
        }

        public void GetAllLocations() 
        { 
            myLog.Debug("}}}}}}}}}}}}}}}}}}}}}}}}}}}Requesting all locations"); 
            try 
            { 
                if (myWiGetAllLocations == null) 
                { 
                    // The work item is created and queued only on the first call. Later calls
                    // reuse it.
                    myWiGetAllLocations =  
                        new workItems.WIGetAllLocations(4, true,  
                        myLocationsRefreshInterval); 
                    // Both handlers are attached before AddWorkItem, so they are already in place
                    // when the work item completes or fails.
                    myWiGetAllLocations.OnWorkItemComplete +=  
                        new cmcf.dwm.WorkItem.WorkItemCompleteEventHandler( 
                        this.myWiGetAllLocations_OnWorkItemComplete);

                    myWiGetAllLocations.OnWorkItemFailed += 
                        new cmcf.dwm.WorkItem.WorkItemFailedEventHandler( 
                        this.myWiGetAllLocations_OnWorkItemFailed); 

                    cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( 
                                 myWiGetAllLocations); 
                } 
                else 
                { 
                    // A second call made while the interval is already 0 must not copy that 0 into
                    // myLocationsRefreshInterval. Otherwise the completion and failure handlers
                    // would later restore 0 instead of the configured interval.
                    if (myWiGetAllLocations.RetryInterval != 0) 
                        myLocationsRefreshInterval =  
                            myWiGetAllLocations.RetryInterval; 
                    // The existing work item is not queued again; this call only sets its
                    // RetryInterval to 0. The nonzero value saved above is what the handlers write
                    // back.
                    myWiGetAllLocations.RetryInterval = 0; 
                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetAllLocations failed.", ex); 
            } 
        }

        private void myWiGetAllLocations_OnWorkItemFailed(object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
            // The failure path restores the interval as well, so a failed run also leaves the work
            // item at the saved nonzero value.
            if (myWiGetAllLocations.RetryInterval == 0) 
            { 
                myWiGetAllLocations.RetryInterval = myLocationsRefreshInterval; 
            } 
            myLog.Error("wiGetAllLocations_OnWorkItemFailed failed.", e.Exception); 
        }

        /// <summary> 
        /// Draws a string in the middle of a control in the graphics g. The graphics and control have not to be the same, because the size values are just used. 
        /// For every DrawString command the graphics, target control, font and brush has to be set. 
        /// </summary> 
        /// <param name="g">The graphics the string should be drawn in</param> 
        /// <param name="targetControl">The control that is used to determine the center position</param> 
        /// <param name="sStringToDraw">The string to draw in g</param> 
        /// <param name="brushToUse">the brush to use for drawing</param> 
        public static void DrawString(System.Drawing.Graphics g, 
                                      System.Windows.Forms.Control targetControl, 
                                      string sStringToDraw, 
                                      System.Drawing.Brush brushToUse) 
        { 
            //Default font is the font of the targetControl 
            System.Drawing.Font fontToDrawWith = targetControl.Font; 
            //Now just call the overloaded method 
            DrawString(g, targetControl, sStringToDraw, fontToDrawWith, brushToUse); 
        } 

        /// <summary> 
        /// Draws a string in the middle of a control in the graphics g. The graphics and control have not to be the same, because the size values are just used. 
        /// For every DrawString command the graphics, target control, font and brush has to be set. 
        /// </summary> 
        /// <param name="g">The graphics the string should be drawn in</param> 
        /// <param name="targetControl">The control that is used to determine the center position</param> 
        /// <param name="sStringToDraw">The string to draw in g</param> 
        /// <param name="fontToDrawWith">The font which is used to draw sStringToDraw</param> 
        /// <param name="brushToUse">the brush to use for drawing</param> 
        public static void DrawString(System.Drawing.Graphics g, 
                                      System.Windows.Forms.Control targetControl, 
                                      string sStringToDraw, 
                                      System.Drawing.Font fontToDrawWith, 
                                      System.Drawing.Brush brushToUse) 
        { 
            //measure the string to get the space it will take (when using this font) 
            System.Drawing.SizeF stringSize =  
                g.MeasureString(sStringToDraw, fontToDrawWith); 
            //now determine the x and y value to draw the string centered at the control 
            //(center x width is taken from target control) 
            int iDrawStringX =  
                (targetControl.Width / 2) - 
                ((int)stringSize.Width / 2); 
            // Integer halves of both sizes. For a control 101 wide and a string 40.7 wide: 101/2 -
            // 40/2 = 50 - 20 = 30. A string larger than the control gets a negative position.
            int iDrawStringY =  
                (targetControl.Height / 2) - 
                ((int)stringSize.Height / 2); 
            //call the overloaded method 
            DrawString(g, targetControl, sStringToDraw, fontToDrawWith, 
                       brushToUse, iDrawStringX, iDrawStringY); 
        } 

        /// <summary> 
        /// Draws a string in the graphics g, using the font fontToDrawWith. The brush is used for filling the letters. 
        /// The string is draw with its upper left corner at the point given as iDrawStringX, iDrawStringY. 
        /// For every DrawString command the graphics, target control, font and brush has to be set. 
        /// </summary> 
        /// <param name="g">The graphics the string should be drawn in</param> 
        /// <param name="targetControl">The control that is used to determine the center position</param> 
        ///<param name="sStringToDraw">The string to draw in g</param> 
        /// <param name="brushToUse">the brush to use for drawing</param> 
        public static void DrawString(System.Drawing.Graphics g, 
                                      System.Windows.Forms.Control targetControl, 
                                      string sStringToDraw, 
                                      System.Drawing.Font fontToDrawWith, 
                                      System.Drawing.Brush brushToUse, 
                                      int iDrawStringX, 
                                      int iDrawStringY) 
        { 
            //simply draw the text 
            g.DrawString(sStringToDraw, 
                         fontToDrawWith, 
                         brushToUse, 
                         iDrawStringX, 
                         iDrawStringY); 
        }

        /// <summary>
        /// Returns a 'bold' version of the font passed in.
        /// </summary>
        public static System.Drawing.Font BoldFont(System.Drawing.Font targetFont)
        {
            if (targetFont != null) 
            { 
                System.Drawing.FontStyle fs = targetFont.Style; 
                // Null or already-bold fonts come back as the same instance. Only otherwise is a
                // new Font created, and the caller then owns it and must dispose it.
                if ((fs & System.Drawing.FontStyle.Bold) == 0) 
                { 
                    fs = fs | System.Drawing.FontStyle.Bold; 
                    targetFont = new System.Drawing.Font(targetFont, fs); 
                }
            } 
            return targetFont; 
        }
        

        private void myWiGetAllLocations_OnWorkItemComplete(object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
                try 
                { 
                    // Put the saved interval back before anything else, so that an exception
                    // further down cannot leave the work item at 0.
                    if (myWiGetAllLocations.RetryInterval == 0) 
                    { 
                        myWiGetAllLocations.RetryInterval = myLocationsRefreshInterval; 
                    }

                    if (e.Result != null) 
                    { 
                        // The type test is exact, so a subclass of ArrayList or Hashtable is
                        // ignored. LocationsRefreshed is still raised with the session left
                        // unchanged, and the same happens for a null result.
                        if (e.Result.GetType() == 
                                typeof(System.Collections.ArrayList)) 
                        { 
                            System.Collections.ArrayList locations =  
                                new System.Collections.ArrayList(); 
                            locations = (System.Collections.ArrayList)e.Result; 
                            // An ArrayList result is stored as is. GetLocation and
                            // GetGroupedByStateLocations return nothing from it, because they only
                            // read a Hashtable.
                            Session.GetInstance().Update( 
                                "org.fentetix.client.allLocations", locations); 
                        } 
                        if (e.Result.GetType() ==  
                                 typeof(System.Collections.Hashtable)) 
                        { 
                            System.Collections.Hashtable HtGeminiLocations = 
                                (System.Collections.Hashtable)e.Result; 
                            // An empty result table makes GetAllAvailableStates read the session's
                            // previous locations instead. It returns an empty table when the
                            // session has none.
                            System.Collections.Hashtable HtAvailableStates = 
                                GetAllAvailableStates(HtGeminiLocations); 
                            //wrap them in the gemini location object 
                            foreach (ws.SearchAPI.Location loc in  
                                                    HtAvailableStates.Values) 
                            { 
                                // Hashtable.Add throws on a duplicate key. If the result already
                                // holds a key equal to a state entry's locationId (for example
                                // "XX_WA"), the catch logs it. Then the session keeps its old
                                // value and LocationsRefreshed is not raised.
                                HtGeminiLocations.Add(loc.locationId, loc); 
                            } 

                            Session.GetInstance().Update( 
                                "org.fentetix.client.allLocations", 
                                HtGeminiLocations); 

                        } 
                    } 

                    myLog.Debug("{{{{{{{{{{{{{{{{{{{{{{{{{{{{{{Got locations back."); 
                    OnLocationsRefreshed(); 
                } 
                catch (Exception ex) 
                {
                    myLog.Error("wiGetAllLocations_OnWorkItemComplete failed.", ex); 
                } 
        }

        public static ws.SearchAPI.Location GetLocation(string locationId) 
        { 
            try 
            { 
                if (GetAllLocationsFromSession().GetType() ==  
                           typeof(System.Collections.Hashtable)) 
                { 
                    System.Collections.Hashtable htLocations =  
                        (System.Collections.Hashtable) 
                            GetAllLocationsFromSession(); 
                    // Lookup is by the table's key. Null is returned when the key is absent, when
                    // the session holds an ArrayList, or when locations are not loaded yet (that
                    // last case is logged).
                    ws.SearchAPI.Location loc = 
                        (ws.SearchAPI.Location) 
                            System.Collections.Hashtable 
                                .Synchronized(htLocations)[locationId]; 
                    return loc; 
                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetLocation failed.", ex); 
            } 
            return null; 
        }

        public static ws.SearchAPI.Location GetSearchAPILocationByFIPS64Location( 
                                      cmcf.gis.FIPS64Location fipsLocation)
        {
            ws.SearchAPI.Location targetLocation = null;
            // The argument is changed in place: code and quandrant on the caller's object are
            // replaced. Quadrant text is trimmed and compared case-insensitively. Any other
            // quadrant value leaves the code unchanged.
            if(fipsLocation.code == "11001" &&
                fipsLocation.quandrant != null)
            {
                switch(fipsLocation.quandrant.ToUpper().Trim())
                {
                    case "SW" : fipsLocation.code = "11013";
                                fipsLocation.quandrant = null;
                                break;

                            
                    case "SE" : fipsLocation.code = "11012";
                                fipsLocation.quandrant = null;
                                break;
                                
                    case "NW" : fipsLocation.code = "11011";
                                fipsLocation.quandrant = null;
                                break;
                                
                    case "NE" : fipsLocation.code = "11010";
                                fipsLocation.quandrant = null;
                                break;
               }
            }

            // There is no try here. Missing session locations throw NullReferenceException in the
            // loop, and an ArrayList in the session throws InvalidCastException.
            Object locations = Session.GetInstance().Get("org.fentetix.client.allLocations"); 
            System.Collections.Hashtable gemLocations =  
                                       (System.Collections.Hashtable)locations; 
            // The first match in Hashtable enumeration order is returned, and that order is not
            // defined. Null is returned when no fipsCode matches.
            foreach (System.Collections.DictionaryEntry o in gemLocations)
            {
                if (o.Value is ws.SearchAPI.Location)
                {
                    ws.SearchAPI.Location loc = (ws.SearchAPI.Location)o.Value;
                    if(loc.fipsCode == fipsLocation.code)
                    {
                        targetLocation = loc;
                        break;
                    }
                }
            }
            return targetLocation;
        }


        #region COMBOBOX HELPER METHODS
        public static ListItem[] GetGroupedByStateLocationsListItemArray() 
        { 
            ListItem[] locationsList = new ListItem[0]; 
            try 
            { 
                System.Collections.ArrayList locations =  
                                    GetGroupedByStateLocations(); 
                // On any failure the empty array made above is returned, not a partial one.
                locationsList = new ListItem[locations.Count]; 
                int counter=0; 
                foreach (ws.SearchAPI.Location loc in locations) 
                { 
                    locationsList[counter] =  
                        new ListItem(loc.locationName, loc.locationId); 
                    counter++; 
                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetGroupedByStateLocationsListIemtArray " + 
                                "failed.", ex); 
            } 
            return locationsList; 
        }

        public static ListItem[] GetLocationListItemArrayForState(string stateID) 
        { 
            ListItem[] locationList = new ListItem[0]; 
            try 
            { 
                System.Collections.ArrayList locations =  
                                        GetGroupedByStateLocations(); 
                System.Collections.ArrayList locationListAsArray =  
                                        new System.Collections.ArrayList(); 
                //sort locations to get locations for the right state. 
                foreach (ws.SearchAPI.Location loc in locations) 
                { 
                    // This drops the state's header entry, so only real locations for stateID are
                    // listed, in the order given by GetGroupedByStateLocations.
                    if (loc.stateId == stateID && 
                                loc.locationId != "XX_" + stateID) 
                    { 
                        locationListAsArray.Add( 
                            new ListItem(loc.locationName, loc.locationId)); 
                    } 
                } 
                locationList = new ListItem[locationListAsArray.Count]; 
                locationListAsArray.CopyTo(locationList); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetGroupedByStateLocationsListIemtArray " + 
                                "failed.", ex); 
            } 
            return locationList; 
        }

        /// <summary> 
        /// Returns a sorted array of locations. Grouped by state. 
        /// Use with Location Combo 
        /// </summary> 
        /// <returns></returns> 
        public static System.Collections.ArrayList GetGroupedByStateLocations() 
        { 
            System.Collections.ArrayList locations = 
                                new System.Collections.ArrayList(); 
            try 
            { 
                if (GetAllLocationsFromSession().GetType() ==  
                              typeof(System.Collections.Hashtable)) 
                { 
                    System.Collections.Hashtable resultHt =  
                        (System.Collections.Hashtable) 
                            GetAllLocationsFromSession(); 
                    // The states come out in Hashtable enumeration order. Only the locations
                    // within each state are sorted, by LocationComparer.
                    System.Collections.Hashtable stateArray =  
                        GetAllAvailableStates(); 
                    //this loop will add the state as a location,  
                    //then will retrieve all locationChatRooms within  
                    //this state 

                    foreach (ws.SearchAPI.Location stateLocation in  
                                            stateArray.Values) 
                    { 
                        // Result layout: each state entry comes first, followed by that state's
                        // locations. The whole table is scanned once per state.
                        locations.Add(stateLocation); 
                        System.Collections.ArrayList locationsInState =  
                                            new System.Collections.ArrayList(); 
                        foreach (ws.SearchAPI.Location loc in  
                                            resultHt.Values) 
                        { 
                            // This skips the state's own "XX_" entry if it is already in the
                            // table, since that entry was added just before this inner loop.
                            if (loc.stateId == stateLocation.stateId &&  
                                loc.locationId != stateLocation.locationId) 
                            { 
                                locationsInState.Add(loc); 
                            } 
                        } 
                        locationsInState.Sort(new LocationComparer()); 
                        locations.AddRange(locationsInState); 
                    } 

                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetGroupedByStateLocations failed.", ex); 
            } 
            return locations; 
        } 
        #endregion

        #region HELPER METHODS 

        private static object GetAllLocationsFromSession() 
        { 
            // Throws rather than returning null, so callers must be prepared to catch. Every
            // caller in this class wraps it in try/catch, except the FIPS lookup, which reads the
            // session directly.
            object resultObj = Session.GetInstance()["org.fentetix.client.allLocations"]; 
            if (resultObj == null) 
            { 
                throw new Exception("Locations not available. GetAllLocations has to finish first."); 
            } 
            return resultObj; 
        } 

        /// <summary> 
        /// Uses the locations in the current session variable to get 
        /// all available state locations  
        /// (XX_WA = state locationChatRoom for Washington) 
        /// </summary> 
        /// <returns></returns> 
        public static System.Collections.Hashtable GetAllAvailableStates() 
        { 
            return GetAllAvailableStates(null); 
        } 

        /// <summary> 
        /// Uses the locations in the incoming hashtable   
        /// to get all available state locations  
        /// (XX_WA = state locationChatRoom for Washington) 
        /// </summary> 
        /// <returns></returns> 
        private static System.Collections.Hashtable GetAllAvailableStates( 
             System.Collections.Hashtable locations) 
        { 
            System.Collections.Hashtable results =  
                new System.Collections.Hashtable(); 
            try 
            {
                System.Collections.Hashtable locationsToUse = null;
                // A null or empty argument means the session's locations are used. If the session
                // has none, the exception is logged and an empty table is returned.
                if(locations == null || locations.Count == 0)
                    locationsToUse = (System.Collections.Hashtable)
                                                GetAllLocationsFromSession();
                else
                    locationsToUse = locations;
                                
                
                string sLastState = string.Empty; 
                foreach (ws.SearchAPI.Location loc in locationsToUse.Values) 
                { 
                    // sLastState only skips a run of locations with the same stateId. The
                    // Hashtable gives no grouping, so one state can reappear later, and the
                    // Contains check below removes those repeats. A first location whose stateId
                    // equals the empty start value is skipped.
                    if (sLastState != loc.stateId) 
                    { 
                        sLastState = loc.stateId; 
                        ws.SearchAPI.Location stateLocation =  
                                    new ws.SearchAPI.Location(); 
                        //This type of locationid establishes a local saved 
                        //agency locationChatRoom 
                        stateLocation.locationId = 
                                "XX_" + sLastState; 
                        stateLocation.locationName = 
                                "....." + sLastState + "....."; 
                        stateLocation.stateId = sLastState; 
                        // The state entry takes its stateName from the first location seen for
                        // that state. Results are keyed by stateId, while the entry's own
                        // locationId is "XX_" plus the state. A null stateId makes the Hashtable
                        // call throw, and the catch then returns the states gathered so far.
                        stateLocation.stateName = loc.stateName;                         if(!results.Contains(stateLocation.stateId)) 
                        { 
                            results.Add(stateLocation.stateId, 
                                        stateLocation); 
                        } 
                    } 
                } 
            } 
            catch(Exception ex) 
            {
                myLog.Error("GetAllAvailableStates failed.", ex);
            }
            return results; 
        }

        #endregion

        #region EVENTS
        
        private void OnLocationsRefreshed() 
        { 
            if (LocationsRefreshed != null) 
            { 
                EventArgs e = new EventArgs(); 
                // The invocation list is copied, so handlers added or removed during dispatch do
                // not affect this round. Each handler has its own try, so one failing handler does
                // not stop the rest.
                Delegate[] evnts = LocationsRefreshed.GetInvocationList(); 
                foreach (LocationsRefreshedEventHandler target in evnts) 
                { 
                    try 
                    { 
                        if (target.Target is System.Windows.Forms.Control) 
                        { 
                            System.Windows.Forms.Control targetControl =  
                                target.Target as System.Windows.Forms.Control; 
                            // Control.Invoke blocks until the UI thread has run the handler. A
                            // disposed control, or a call already on the UI thread, runs the
                            // handler directly on the current thread.
                            if (!targetControl.IsDisposed &&  
                                    targetControl.InvokeRequired) 
                            {        
                                targetControl.Invoke(target, 
                                    new object[] {this, e}); 
                            } 
                            else 
                            { 
                                target.Invoke(this, e); 
                            } 
                        } 
                        else 
                        { 
                             target.Invoke(this, e); 
                        } 
                    } 
                    catch (Exception ex) 
                    { 
                        myLog.Warn("An OnLocationsRefereshed delegate failed.", ex); 
                    } 
                } 
            } 
        }

        public void GetContacts(bool refreshRoster) 
        { 
            try 
            { 
                // The contact list is emptied before the request is queued. Readers see an empty
                // table until completion, and it stays empty if the request fails.
                Session.GetInstance().Update( 
                    "org.fentetix.client.myContactList",  
                    new System.Collections.Hashtable()); 

                myLog.Debug("++++++++++++++++++++++++++Retrieving contacts..."); 
                if (refreshRoster) 
                { 
                    // A roster work item is queued only on request, and it is queued ahead of the
                    // contacts work item. It has no handlers, so its outcome is not observed here.
                    workItems.WIGetJabberRoster rosterWI =  
                        new workItems.WIGetJabberRoster( 
                               cmcf.CMCFManager.GetInstance().CMM, 
                               5, 
                               2, 
                               2); 
                    cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( 
                                                                    rosterWI); 
                } 
                // A new work item is created and queued on every call; unlike locations and
                // agencies, none is kept for reuse.
                workItems.WIGetContacts wiget =  
                    new workItems.WIGetContacts( 
                      cmcf.CMCFManager.GetInstance().CMM, 5, 4, 5); 
                wiget.OnWorkItemComplete +=  
                    new cmcf.dwm.WorkItem.WorkItemCompleteEventHandler( 
                            this.wiGetContacts_OnWorkItemComplete); 
                wiget.OnWorkItemFailed += 
                    new cmcf.dwm.WorkItem.WorkItemFailedEventHandler( 
                            this.wiGetContacts_OnWorkItemFailed); 
                cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiget); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetContacts failed.", ex); 
            } 
        }

        private void wiGetContacts_OnWorkItemComplete( 
             object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
            try 
            { 
                // A result of another type makes this cast throw before either step. A null result
                // stores an empty table and still raises ContactsRefreshed with null.
                UpdateContactsSessionVariable( 
                    (ws.ProfileAPI.UserActiveProfile[])e.Result); 
                OnContactsRefreshed((ws.ProfileAPI.UserActiveProfile[])e.Result); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("wiGetContacts_OnWorkItemComplete failed.", ex); 
            } 
        } 

        /// <summary> 
        /// Update's Gemini's session variable for contacts. This should be called 
        /// after GetContacts is run and get contacts complete. This way, session can 
        /// be updated internally without having to create a WI. 
        ///  
        /// Also, you need this to be synchronized. 
        /// </summary> 
        /// <param name="contacts"></param> 
        private void UpdateContactsSessionVariable(ws.ProfileAPI.UserActiveProfile[] contacts) 
        { 
            try 
            { 
                if(contacts == null) 
                { 
                    Session.GetInstance().Update( 
                        "org.fentetix.client.myContactList",  
                        new System.Collections.Hashtable());    
                    return; 
                } 
         
                System.Collections.Hashtable myContactList =  
                    new System.Collections.Hashtable();

                // A duplicate userId makes Hashtable.Add throw. The exception is only logged at
                // Debug level, the session keeps the empty table set by GetContacts, and the
                // caller still raises ContactsRefreshed.
                foreach (ws.ProfileAPI.UserActiveProfile oUserActiveProfile in contacts) 
                { 
                    //This Section is for supplementing roster availability with presence manager availability status. 
                    ContactProfile userProfile = null; 
                    // The current user is marked Online directly. Every other contact costs one
                    // presence lookup, made in order on the calling thread.
                    if (oUserActiveProfile.user.userId == cmcf.CMCFManager.GetInstance().CMM.Username) 
                    { 
                        //This profile belongs to the current user. No need to pull presence for the current user. 
                        userProfile = new ContactProfile(oUserActiveProfile, cmcf.cmm.ContactOnlineStatus.Online); 
                    } 
                    else 
                    { 
                        // JID is userId, "@", then JabberServerName, for example "abc" and "srv"
                        // give "abc@srv".
                        System.String JID = oUserActiveProfile.user.userId + "@" + cmcf.CMCFManager.GetInstance().CMM.JabberServerName; 
                        cmcf.cmm.ContactOnlineStatus status = cmcf.CMCFManager.GetInstance().CMM.JabberCheckContactPresenceInPresenceManager(JID, false); 
                        userProfile = new ContactProfile(oUserActiveProfile, status); 
                    } 
                    //End of section 
                    myContactList.Add(oUserActiveProfile.user.userId, userProfile); 
                }

                Session.GetInstance().Update("org.fentetix.client.myContactList", myContactList); 
                myContactList = null; 
            } 
            catch (Exception ex) 
            { 
                myLog.Debug("UpdateContactsSessionVariable failed.", ex); 
            } 
        } 

        private void wiGetContacts_OnWorkItemFailed( 
            object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
            myLog.Error("get contacts failed\r\n " + e.ErrorDescr); 
            OnContactsRefreshFailed(); 
        }

        private void OnContactsRefreshed(ws.ProfileAPI.UserActiveProfile[] contacts) 
        { 
            if (ContactsRefreshed != null) 
            { 
                ContactsEventArgs e = new ContactsEventArgs(contacts); 
                // Same dispatch rules as OnLocationsRefreshed; every handler receives the same
                // ContactsEventArgs.
                Delegate[] evnts = ContactsRefreshed.GetInvocationList(); 
                foreach (ContactsRefreshedEventHandler target in evnts) 
                { 
                    try 
                    { 
                        if (target.Target is System.Windows.Forms.Control) 
                        { 
                            System.Windows.Forms.Control targetControl =  
                                target.Target as System.Windows.Forms.Control; 
                            if (targetControl != null && !targetControl.IsDisposed &&  
                                        targetControl.InvokeRequired) 
                            { 
                                targetControl.Invoke(target,  
                                        new object[] {this, e}); 
                            } 
                            else 
                            { 
                                target.Invoke(this, e); 
                            } 
                        } 
                        else 
                        { 
                             target.Invoke(this, e); 
                        } 
                    } 
                    catch (Exception ex) 
                    { 
                        myLog.Warn("OnContactsRefreshed delegate failed.", ex); 
                    } 
                } 
            } 
        }

        private void OnAgenciesRefreshed() 
        { 
            if (AgenciesRefreshed != null) 
            { 
                EventArgs e = new EventArgs(); 
                Delegate[] evnts = AgenciesRefreshed.GetInvocationList(); 
                foreach (AgenciesRefreshedEventHandler target in evnts) 
                { 
                    try 
                    { 
                        if (target.Target is System.Windows.Forms.Control) 
                        { 
                            System.Windows.Forms.Control targetControl =  
                                target.Target as System.Windows.Forms.Control; 
                            if (targetControl != null && !targetControl.IsDisposed && 
                                        targetControl.InvokeRequired) 
                            { 
                                targetControl.Invoke(target, 
                                    new object[] {this, e}); 
                            } 
                            else 
                            { 
                                target.Invoke(this, e); 
                            } 
                        } 
                        else 
                        { 
                             target.Invoke(this, e); 
                        } 
                    } 
                    catch (Exception ex) 
                    { 
                        myLog.Error("OnAgenciesRefreshed delegate failed.", ex); 
                    } 
                } 
            } 
        }

        private void OnContactsRefreshFailed() 
        { 
            if (ContactsRefreshFailed != null) 
            { 
                EventArgs e = new EventArgs(); 
                Delegate[] evnts = ContactsRefreshFailed.GetInvocationList(); 
                foreach (ContactsRefreshFailedEventHandler target in evnts) 
                { 
                    try 
                    { 
                        // The same UI-thread marshalling is used for the failure event.
                        if (target.Target is System.Windows.Forms.Control) 
                        { 
                            System.Windows.Forms.Control targetControl =  
                                target.Target as System.Windows.Forms.Control; 
                            if (!targetControl.IsDisposed &&  
                                        targetControl.InvokeRequired) 
                            { 
                                targetControl.Invoke(target,  
                                    new object[] {this, e}); 
                            } 
                            else 
                            { 
                                target.Invoke(this, e); 
                            } 
                        } 
                        else 
                        { 
                             target.Invoke(this, e); 
                        } 
                    } 
                    catch (Exception ex) 
                    { 
                        myLog.Warn("An OnLocationsRefereshed delegate failed.", ex); 
                    } 
                } 
            } 
        } 
        #endregion

        //Property:  User Security Level - Returns the Security level of the current sesssion user. 
        public static SecurityLevel UserSecurityLevel
        {
            get
            {
                SecurityLevel AccessLevel = SecurityLevel.User; 
                System.Collections.ArrayList UserRoles = (System.Collections.ArrayList)Session.GetInstance()["org.fentetix.client.query.userRoles"]; 
                // A missing userRoles entry throws NullReferenceException out of this getter, and
                // a non-string element throws InvalidCastException. Roles are compared after
                // trimming and upper-casing, and null roles are skipped.
                foreach (string role in UserRoles) 
                { 
                    if (null != role) 
                    { 
                        string normalizedRoleName = role.Trim().ToUpper(); 
                        // System Administrator wins at once, whatever other roles follow.
                        if (normalizedRoleName == "SYSTEM ADMINISTRATOR") 
                        { 
                            return  SecurityLevel.System; 
                        } 

                        if (normalizedRoleName == "AGENCY SUPERVISOR") 
                        { 
                            AccessLevel = SecurityLevel.AgencySupervisor; 
                        } 

                        if (normalizedRoleName == "AGENCY ADMINISTRATOR") 
                        { 
                            // A supervisor role already seen is never lowered by a later
                            // administrator role. With roles "Agency Administrator" and "Agency
                            // Supervisor" in either order, the result is AgencySupervisor.
                            if (AccessLevel < SecurityLevel.AgencySupervisor) 
                            { 
                                AccessLevel = SecurityLevel.Agency; 
                            } 
                        } 
                    }

                }
                return AccessLevel;
            }
        }

        public void GetAllAgencies() 
        { 
            try 
            { 
                if (myWiGetAllAgencies == null) 
                { 
                    // Created and queued once, like the locations work item, with the handlers
                    // attached before queueing.
                    myWiGetAllAgencies =  
                        new workItems.WIGetAllAgencies(4, true,  
                        myGetAllAgenciesRetryInterval); 
                    myWiGetAllAgencies.OnWorkItemComplete +=  
                        new cmcf.dwm.WorkItem.WorkItemCompleteEventHandler( 
                        this.myWiGetAllAgencies_OnWorkItemComplete); 
                    myWiGetAllAgencies.OnWorkItemFailed +=  
                        new cmcf.dwm.WorkItem.WorkItemFailedEventHandler( 
                        this.myWiGetAllAgencies_OnWorkItemFailed); 
                    cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( 
                        myWiGetAllAgencies); 
                } 
                else 
                { 
                    // Same rule as for locations: a repeated call while the interval is 0 keeps
                    // the previously saved value.
                    if (myWiGetAllAgencies.RetryInterval != 0) 
                        myGetAllAgenciesRetryInterval =  
                                myWiGetAllAgencies.RetryInterval; 
                    // Only RetryInterval changes here; the work item and its handlers stay as
                    // first registered.
                    myWiGetAllAgencies.RetryInterval = 0; 
                } 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("GetAllAgencies failed.", ex); 
            } 
        }

        private void myWiGetAllAgencies_OnWorkItemComplete( 
                object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
            try 
            { 
                // Restored first so that a failing cast or session update below does not leave the
                // interval at 0.
                if (myWiGetAllAgencies.RetryInterval == 0) 
                { 
                    myWiGetAllAgencies.RetryInterval = 
                                myGetAllAgenciesRetryInterval; 
                } 

                // A result of another type throws here, so the session is not updated and no event
                // is raised. A null result is stored as null.
                ws.SearchAPI.Agency[] agencies =  
                    (ws.SearchAPI.Agency[])e.Result; 
                Session.GetInstance().Update( 
                    "org.fentetix.client.allAgenciesList", agencies); 
                OnAgenciesRefreshed(); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("wiGetAllAgencies_OnWorkItemComplete failed.", ex); 
            } 
        }

        private void myWiGetAllAgencies_OnWorkItemFailed(object sender, cmcf.dwm.WorkItemEventArgs e) 
        { 
            try 
            { 
                // Restored before the NoFault check, so the early return also leaves a nonzero
                // interval.
                if (myWiGetAllAgencies.RetryInterval == 0) 
                { 
                    myWiGetAllAgencies.RetryInterval = myGetAllAgenciesRetryInterval; 
                } 

                // If e.Exception is not a WorkItemException, this cast throws and the catch below
                // logs it as a handler failure. A NoFault code returns without logging anything.
                if (((cmcf.dwm.WorkItemException)e.Exception).ErrorCode == cmcf.dwm.WorkItemErrorCode.NoFault) 
                { 
                    return; 
                } 
                myLog.Error("GetAllAgencies failed.\r\n" + e.ErrorDescr); 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("wiGetAllAgencies_OnWorkItemFailed failed. ", ex); 
            } 
        }

        /// <summary> 
        /// This method will refresh the client configuration params with 
        /// the core server configuration params. This mawhere needs 
        /// to be called if changes are made with the configuration in the 
        /// core system. Currently, this is called when the new cfg file is sent 
        /// to the client. Changes are effictive immediately... no need to log off. 
        /// </summary> 
        public void UpdateConfig() 
        { 
            try 
            { 
                // Config is reloaded from the core system first, so both values below come from
                // the fresh config.
                ClientConfig.GetInstance().GetCurrentCoreSystemConfig(); 
                uint newLocationsConfig =  
                    Convert.ToUInt32( 
                        ClientConfig.GetInstance().LocationsRefresh / 1000); 
                // The new values go through the properties, which also push them into any live
                // work item, so no work item has to be recreated. If the locations value throws,
                // the agencies value is not updated.
                this.LocationsRefreshInterval = newLocationsConfig; 
                newLocationsConfig =  
                    Convert.ToUInt32( 
                        ClientConfig.GetInstance().AgenciesRefresh / 1000); 
                this.AgenciesRefreshInterval = newLocationsConfig; 
            } 
            catch (Exception ex) 
            { 
                myLog.Error("UpdateConfig failed.", ex); 
            } 
        }
    } 
} 
