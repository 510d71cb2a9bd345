/*
 * Tracks a group of ButtonInfo buttons and a set of the button type IDs they hold, and keeps the
 * group acting like radio buttons by raising every button of another type when one is pressed.
 * Alerts are raised or cleared by type, and they are copied onto More buttons when a matching
 * button sits off the main button panel, as reported by the control center. The static
 * ButtonInfo.ButtonLabelType is set from the gui/buttonLabel setting when the group is built and
 * again whenever that setting changes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;

namespace org.fentetix.client.gui {
    public class ButtonGroup {
        public ButtonGroup(IControlCenter controlCenter) {
            try {
                myControlCenter   = controlCenter;
                myButtonList      = new ArrayList();
                myButtonTypes     = new Hashtable();

                // Settings are read before the handler is attached, so the label type is already
                // set when the constructor returns. Any exception in setup is logged and not
                // rethrown.
                LoadSettings();

                Config.SettingChanged += new Config.SettingChangeEventHandler(Config_OnSettingChange);
            } catch (Exception ex) {
                myLog.Error("Error initilizing ButtonGroup", ex);
            }
        }

        private void LoadSettings() {
            // Defaults to "Both". "Icon" maps to ButtonLabel.Image, and any unrecognized value
            // leaves the static ButtonLabelType as it was. Because the property is static, the
            // choice applies to every ButtonInfo.
            string str = Config.GetStringValue("gui", "buttonLabel", SettingType.Both, "Both");
            switch (str) {
            case "Both" :
                ButtonInfo.ButtonLabelType = ButtonLabel.Both;
                break;
            case "Text" :
                ButtonInfo.ButtonLabelType = ButtonLabel.Text;
                break;
            case "Icon" :
                ButtonInfo.ButtonLabelType = ButtonLabel.Image;
                break;
            }
        }

        public ArrayList ButtonList {
            get {
                return myButtonList;
            }
        }

        public void AddButton(ButtonInfo button) {
            myButtonList.Add(button);
            // The same ID may appear on several buttons in the list, but myButtonTypes works as a
            // set keyed by ID with null values, so each type is stored once.
            if(!myButtonTypes.Contains(button.ID))
                myButtonTypes.Add(button.ID, null);
        }

        public void RemoveButton(ButtonInfo button) {
            if (myButtonList.Contains(button)) {
                myButtonList.Remove(button);
                // The type key is dropped only when no remaining button shares the ID. For
                // example, with two buttons of type X, removing one still leaves X in
                // ContainedTypes.
                bool hasType = false;
                foreach(ButtonInfo execButton in myButtonList) {
                    if(execButton.ID == button.ID)
                        hasType = true;
                }
                if(!hasType && myButtonTypes.Contains(button.ID))
                    myButtonTypes.Remove(button.ID);
            }
        }
        public bool ContainsType(ButtonTypes typeID) {
            return myButtonTypes.Contains(typeID);
        }

        public ButtonTypes[] ContainedTypes {
            get {
                // Returns a new array each time, so callers get a snapshot; its order follows
                // Hashtable enumeration.
                ButtonTypes[] rtnList = new ButtonTypes[myButtonTypes.Count];
                myButtonTypes.Keys.CopyTo(rtnList, 0);
                return rtnList;
            }
        }
        public void ButtonDown(ButtonInfo button) {
            // Buttons that share the pressed button's ID are left as they are, and only buttons of
            // other types that are down get raised.
            button.ButtonDown();

            foreach(ButtonInfo execButton in myButtonList) {
                if(!execButton.ID.Equals(button.ID) && !execButton.IsUp) {
                    execButton.ButtonUp();
                }
            }
        }

        public void TurnOnAlert(ButtonTypes buttonForm, ButtonAlertLevel level) {
            TurnOnAlert(buttonForm, level, false);
        }

        public void TurnOnAlert(ButtonTypes buttonForm, Color color) {
            TurnOnAlert(buttonForm, color, false);
        }

        public void TurnOnFlashingAlert(ButtonTypes buttonForm, ButtonAlertLevel level) {
            TurnOnAlert(buttonForm, level, true);
        }

        public void TurnOnFlashingAlert(ButtonTypes buttonForm, Color color) {
            TurnOnAlert(buttonForm, color, true);
        }

        public void TurnOffAlert(ButtonTypes buttonForm) {
            // Set when any matching button is off the main button panel. In that case every More
            // button is cleared as well.
            bool secondPass = false;
            foreach(ButtonInfo button in myButtonList) {
                if (button.ID == buttonForm) {
                    if(!myControlCenter.IsOnMainButtonPanel(button)) secondPass = true;
                    button.TurnOffAlert();
                }
            }
            if(secondPass) {
                foreach(ButtonInfo button in myButtonList) {
                    if(button.ID == ButtonTypes.More) {
                        button.TurnOffAlert();
                    }
                }
            }
       }

        public void TurnOnAlert(ButtonTypes buttonForm, ButtonAlertLevel level, bool flashing) 
        {
            // The second pass forwards the alert to a More button only if that More button is on
            // the main panel, unless level is None, which is forwarded to every More button.
            bool secondPass = false;
            foreach(ButtonInfo button in myButtonList) {
                if (button.ID == buttonForm) {
                    if(!myControlCenter.IsOnMainButtonPanel(button)) secondPass = true;
                    button.TurnOnAlert(level, flashing);
                }
            }
            if(secondPass) {
                foreach(ButtonInfo button in myButtonList) {
                    if(button.ID == ButtonTypes.More && (myControlCenter.IsOnMainButtonPanel(button) || level == ButtonAlertLevel.None)) {
                        button.TurnOnAlert(level, flashing);
                    }
                }
            }
        }
        public void TurnOnAlert(ButtonTypes buttonForm, Color color, bool flashing) 
        {
            bool secondPass = false;
            foreach(ButtonInfo button in myButtonList) {
                if (button.ID == buttonForm) {
                    if(!myControlCenter.IsOnMainButtonPanel(button)) secondPass = true;
                    button.TurnOnAlert(color, flashing);
                }
            }
            if(secondPass) {
                foreach(ButtonInfo button in myButtonList) {
                    // Unlike the level overload, there is no None case here, so only More buttons
                    // on the main panel receive the color.
                    if(button.ID == ButtonTypes.More && myControlCenter.IsOnMainButtonPanel(button)) {
                        button.TurnOnAlert(color, flashing);
                    }
                }
            }
        }

        private void Config_OnSettingChange(object sender, SettingChangeEventArgs e)
        {
            try {
                // Uses the same value mapping as LoadSettings. Errors are logged so that an
                // exception does not escape the event raise.
                if(Config.CheckEvent(e, "gui", "buttonLabel")) {
                    switch(e.settingValue) {
                    case "Both" :
                        ButtonInfo.ButtonLabelType = ButtonLabel.Both;
                        break;
                    case "Text" :
                        ButtonInfo.ButtonLabelType = ButtonLabel.Text;
                        break;
                    case "Icon" :
                        ButtonInfo.ButtonLabelType = ButtonLabel.Image;
                        break;
                    }
                }
            } catch (Exception ex) {
                myLog.Error("Error handling setting change event", ex);
            }
        }
        private ArrayList myButtonList;
        /// <summary>
        /// Keys are ButtonTypes values that stay in step with myButtonList through AddButton and
        /// RemoveButton; the values are always null.
        /// </summary>
        private Hashtable myButtonTypes;

        private IControlCenter myControlCenter;

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    }
}
