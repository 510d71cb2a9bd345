/*
 * Tracks the state of one numbered phone line from IAX call-state events. ParseLineState receives
 * an event together with the number of the selected line. Each line updates its selected flag from
 * that number, but only the line whose number matches the event also updates its remote name and
 * PhoneLineState. While a non-free line has a remote name but no full name, it queues a profile
 * lookup on the shared work-item queue, and the completion handler fills in the full name. Changes
 * are announced through LineStateChanged.
 */
using System;
using System.Linq;
using log4net;
using System.Reflection;
using org.fentetix.voip;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;

namespace org.fentetix.client.voip.controls
{
    public enum PhoneLineState
    {
        Calling,
        Ringing,
        Live,
        Busy,
        Free
    }

    public class PhoneLine
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void LineStateChangedDelegate(PhoneLine line);
        public event LineStateChangedDelegate LineStateChanged;

        private int myLineNumber;
        private string myRemoteFullname = null;
        private bool mySelected;
        /// <summary>
        /// Set when an incoming start first moves the line into Ringing; it stays set until
        /// ResetNewIncomingCallFlag is called.
        /// </summary>
        private bool myNewIncomingCall = false;

        private string myRemoteName;

        /// <summary>
        /// Cleared whenever an available event frees the line; otherwise it is changed only through
        /// IsMyConferenceLine.
        /// </summary>
        private bool myMyConferenceLine = false;

        private PhoneLineState myLineState = PhoneLineState.Free;

        public PhoneLine(int lineNo)
        {
            myLineNumber = lineNo;
        }

        public bool Selected
        {
            get { return mySelected; }
        }

        /// <summary>
        /// True for any unselected line that is not free, so an unselected ringing or calling line
        /// also reports on hold.
        /// </summary>
        public bool OnHold
        {
            get 
            {
                return ((!mySelected) && 
                    (myLineState != PhoneLineState.Free)); 
            }
        }

        /// <summary>
        /// Same condition as OnHold: an unselected line that is not free.
        /// </summary>
        public bool CanBePickedUp
        {
            get
            {
                return OnHold;
            }
        }

        public bool CanBeHungUp
        {
            get
            {
                return (myLineState != PhoneLineState.Free);
            }
        }

        public bool Talking
        {
            get { return mySelected && myLineState == PhoneLineState.Live; }
        }

        public PhoneLineState LineState
        {
            get { return myLineState; }
        }

        public int LineNo
        {
            get { return myLineNumber; }
        }

        public string RemoteName
        {
            get { return myRemoteName; }
        }

        public string RemoteFullname
        {
            get 
            {
                return myRemoteFullname;
            }
        }

        public void ParseLineState(int lineNo, IAX_CallState lineState, 
            int selectedLine, string remoteName)
        {
            lock (this)
            {
                // Runs for every event whatever its line number, because the selected number can
                // change without this line's own state changing.
                if (mySelected != (selectedLine == myLineNumber))
                {
                    mySelected = selectedLine == myLineNumber;
                    if (LineStateChanged != null)
                    {
                        LineStateChanged(this);
                    }
                }

                if (lineNo == myLineNumber)
                {

                    // BEGIN BLIND REMOTE NAME PARSING.
                    if (remoteName.IndexOf('/') >= 0)
                    {
                        try
                        {
                            string[] remoteNameTokens = remoteName.Split(new char[] { '/' });
                            remoteName = remoteNameTokens[1];
                        }
                        catch (Exception e)
                        {
                            myLog.Warn("Failed to parse out remote name.", e);
                        }
                    }
                    // END BLIND REMOTE NAME PARSING.
                    myRemoteName = remoteName;
                    // Stays false if none of the recognized flags or the exact available value
                    // appears, which triggers the warning below.
                    bool wasOK = false;
                    // The tests run in order and each one can overwrite the state, so when several
                    // flags are set, the STARTED test decides over TALKING and RINGINGREMOTE.
                    if ((lineState & IAX_CallState.IAX_STATE_TALKING) != 0)
                    {
                        myLineState = PhoneLineState.Live;
                        wasOK = true;
                    }

                    if ((lineState & IAX_CallState.IAX_STATE_RINGINGREMOTE) != 0)
                    {
                        myLineState = PhoneLineState.Busy;
                        wasOK = true;
                    }

                    if ((lineState & IAX_CallState.IAX_STATE_STARTED) != 0)
                    {
                        if ((lineState & IAX_CallState.IAX_STATE_OUTGOING) != 0)
                        {
                            myLineState = PhoneLineState.Calling;
                        }
                        else
                        {
                            // The new-call flag is raised only on entering Ringing; repeated start
                            // events for a line that is already ringing leave it alone.
                            if (myLineState != PhoneLineState.Ringing)
                            {
                                myNewIncomingCall = true;
                                myLineState = PhoneLineState.Ringing;
                            }
                        }
                        wasOK = true;
                    }

                    // Available is matched by equality rather than as a bit, so it applies only
                    // when no other flag is set; it also clears the conference marker and the full
                    // name.
                    if (lineState == IAX_CallState.IAX_STATE_AVAILABLE)
                    {
                        myLineState = PhoneLineState.Free;
                        myMyConferenceLine = false;
                        wasOK = true;
                        myRemoteFullname = null;
                    }
                    else if ((myRemoteFullname == null) && (remoteName != null) && (remoteName != string.Empty))
                    {
                        // A lookup is queued on every such event while the full name is still
                        // null, until a completion stores one.
                        WIGetUserSearchProfile getProfile = new WIGetUserSearchProfile(remoteName, string.Empty, 5u, 0u, 0u);

                        getProfile.OnWorkItemComplete +=getProfile_OnWorkItemComplete;
                        getProfile.OnWorkItemFailed += getProfile_OnWorkItemFailed;
                        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getProfile);
                    }

                    if (!wasOK)
                    {
                        myLog.Warn("Failed to gain information from line state event.  Line state = " + lineState.ToString());
                    }

                    // Raised for the matching line on every event even if nothing changed, and
                    // possibly right after the selection notice above.
                    if (LineStateChanged != null)
                    {
                        LineStateChanged(this);
                    }
                }
            }
        }

        void getProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Debug("Failed to get user profile for remote VOIP user.", e.Exception);
            // Leaving the full name null lets the next state event queue another lookup.
            myRemoteFullname = null;
        }

        void getProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                ProfileWrapper profile = (ProfileWrapper)e.Result;
                // Stored as last name, comma, first name; for example Smith and Ann give "Smith,
                // Ann".
                myRemoteFullname = profile.Profile.user.lastName + ", " + profile.Profile.user.firstName;
                if (LineStateChanged != null)
                {
                    LineStateChanged(this);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("An exception of some type.", ex);
            }
        }

        public bool NewIncomingCallDetected
        {
            get { return myNewIncomingCall; }
        }

        /// <summary>
        /// The consumer of NewIncomingCallDetected clears the flag here once it has handled the
        /// call.
        /// </summary>
        public void ResetNewIncomingCallFlag()
        {
            myNewIncomingCall = false;
        }

        /// <summary>
        /// Frees the line locally without a call-state event. The remote name becomes empty rather
        /// than null, while the selection and the conference marker are kept.
        /// </summary>
        public void SetFree()
        {
            myLineState = PhoneLineState.Free;
            myRemoteName = string.Empty;
            myRemoteFullname = null;
            if (LineStateChanged != null)
            {
                LineStateChanged(this);
            }
        }

        public bool IsMyConferenceLine
        {
            get { return myMyConferenceLine; }
            set { myMyConferenceLine = value; }
        }
    }
}
