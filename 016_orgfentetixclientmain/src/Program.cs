using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.messaging;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.main
{
    /// <summary>
    /// The program's start: CMCF and the settings, the sign-in, the background services, then the
    /// control center until it closes.
    /// </summary>
    public static class Program
    {
        #region logging
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Main
        /// <summary>Starts FenteTix; ends when the sign-in is cancelled or the control center closes.</summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            InitializeClient();

            using (frmLogin login = new frmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    myLog.Info("Sign-in cancelled.");
                    CMCFManager.GetInstance().Dispose();
                    return;
                }
            }

            StartServices();

            frmControlCenter controlCenter = new frmControlCenter();
            MessageManager.GetInstance().SetMainForm(controlCenter);
            Application.Run(controlCenter);
        }
        #endregion

        #region Start steps
        /// <summary>
        /// Creates CMCF (logging, Config, CMM, work item queue) and ClientConfig, and puts into the
        /// session the values the parts unbox before anyone signs in.
        /// </summary>
        public static void InitializeClient()
        {
            CMCFManager.GetInstance();
            ClientConfig.Initialize();

            Session session = Session.GetInstance();
            session.Update(Session.CLIENT_VERSION, typeof(Program).Assembly.GetName().Version.ToString());
            session.Update(Session.WINDOW_MODE, WindowMode.undocked);
            session.Update(Session.COMPASS_ENABLED, false);

            // The directory keeps its files under %LocalAppData%, which only Windows sets.
            if (Environment.GetEnvironmentVariable("LocalAppData") == null)
            {
                Environment.SetEnvironmentVariable("LocalAppData", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            }
        }

        /// <summary>
        /// Starts what runs in the background once a user is signed in: the monitors of the
        /// network, the web services, the server's time and the Jabber session, then the loads of
        /// the parts in the build. Call on the UI thread.
        /// </summary>
        public static void StartServices()
        {
            CMCFManager cmcf = CMCFManager.GetInstance();
            cmcf.MonitorNetworkStatus();
            cmcf.MonitorWebServicesStatus();
            cmcf.MonitorFentetixSystemTimeOffset();
            // Messaging follows the Jabber session before it opens, so the messages kept for the user reach it.
            MessageManager messages = MessageManager.GetInstance();
            cmcf.MonitorLoginJabber();
            // The GPS device of the settings (coreSystemConfig's Mapping), for My Location and the maps.
            LocationManager.GetInstance().ActivateGPS(Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue);

            CommonTasksManager.Initialize();
            CommonTasksManager tasks = CommonTasksManager.GetInstance();
            tasks.GetAllAgencies();
            tasks.GetAllLocations();
            tasks.GetContacts(true);

            // The directory's skill and discipline lists; its contacts follow what it adds and removes.
            DirectoryFileManager.GetInstance().GenerateDirectoryFiles();
            ContactList.getInstance().AddContactTrigger += delegate { tasks.GetContacts(true); };
            ContactList.getInstance().RemoveContactTrigger += delegate { tasks.GetContacts(true); };

            RapidSpellManager.InitializeInstance();

            // The incidents: the active and joined ones, the incident types, and the server's incident messages.
            IncidentManager.GetInstance();
            // The query results arrive while the query pane is closed too.
            QueryManager.GetInstance();

            // The alerts of new messages the user asked for.
            messages.OneToOneMessageReceived += delegate(JabberMessageEventArgs e) { AlertOnMessage(e, SoundManager.PlayOneToOneMessageReceivedSound); };
            messages.GroupChatMessageReceived += delegate(JabberMessageEventArgs e) { AlertOnMessage(e, SoundManager.PlayGroupChatMessageReceivedSound); };
            messages.IncidenChatMessageReceived += delegate(JabberMessageEventArgs e) { AlertOnMessage(e, SoundManager.PlayIncidenChatMessageReceivedSound); };
        }

        /// <summary>
        /// A new message of a chat whose alert is on: its sound, then the undocked chat flashes, or,
        /// for a docked one, the control center's Messaging button shows the alert.
        /// </summary>
        private static void AlertOnMessage(JabberMessageEventArgs e, Action playSound)
        {
            MessageManager messages = MessageManager.GetInstance();
            if (!messages.AlertOnNewMessage(e.FromEntity))
            {
                return;
            }
            playSound();
            if (!messages.IsPaneDocked(e.FromEntity))
            {
                messages.FlashUndockedMessagePane(e.FromEntity);
                return;
            }
            frmControlCenter controlCenter = WorkPaneManager.GetInstance().ControlCenterForm as frmControlCenter;
            if (controlCenter != null && controlCenter.IsHandleCreated)
            {
                controlCenter.BeginInvoke((MethodInvoker)delegate { controlCenter.ButtonGroup.TurnOnAlert(ButtonTypes.Messaging, ButtonAlertLevel.Major); });
            }
        }
        #endregion
    }
}
