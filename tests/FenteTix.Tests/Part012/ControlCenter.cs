using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using org.fentetix.client.gui;
using org.fentetix.cmcf;

namespace FenteTix.Tests.Part012
{
    /// <summary>The main window as the start will make it: a form with the control center's button group.</summary>
    class ControlCenter : Form, IControlCenter
    {
        /// <summary>
        /// Buttons not in this list count as off the main panel. That is why an alert on them also
        /// lights More.
        /// </summary>
        public readonly List<ButtonInfo> MainPanel = new List<ButtonInfo>();

        public ControlCenter()
        {
            ButtonGroup = new ButtonGroup(this);
        }

        public ButtonGroup ButtonGroup { get; }

        public bool IsOnMainButtonPanel(ButtonInfo button)
        {
            return MainPanel.Contains(button);
        }

        public double ContrCtrWidthRatio
        {
            get { return 0.2; }
        }

        /// <summary>Adds a button to the group and, if onMainPanel, to the main panel.</summary>
        public ButtonInfo AddButton(ButtonTypes type, bool onMainPanel)
        {
            // The button text is the enum name, for example "Messaging" for ButtonTypes.Messaging,
            // which ButtonGroupTests checks.
            var button = new ButtonInfo(type, type.ToString(), null);
            ButtonGroup.AddButton(button);
            if (onMainPanel)
                MainPanel.Add(button);
            // As a child control of the form, the button is disposed with the form.
            Controls.Add(button.Button);
            return button;
        }
    }

    /// <summary>
    /// A signed-in user with a settings folder of its own: a copy of the shipped settings of jsmith
    /// in a new folder, the user's settings folder until disposed.
    /// </summary>
    sealed class SignedInUser : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the folder in use
        /// before this instance replaced it. Dispose puts it back.
        /// </summary>
        readonly string myBefore = Config.UserConfigFilesLocation;

        public SignedInUser()
        {
            // Each instance gets a random folder under the temp path, so tests never share a
            // settings file.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(Application.StartupPath, "users", "jsmith", "userConfig.xml"), Path.Combine(folder, "userConfig.xml"));
            Config.UserConfigFilesLocation = folder;
        }

        public void Dispose()
        {
            Config.UserConfigFilesLocation = myBefore;
        }
    }
}
