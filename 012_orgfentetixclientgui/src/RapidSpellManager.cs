/*
 * Keeps one shared RapidSpellAsYouType checker, configured once in the private constructor, and
 * points it at one text box at a time. InitializeInstance builds the instance and GetInstance
 * hands it out, throwing until that has happened. SetSpellerTarget moves the checker onto a box,
 * and RemoveSpellerTarget detaches it only from the box it currently serves. Failures while
 * building or retargeting are logged, not rethrown, so callers never see them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Security;

using Microsoft.Win32;

using log4net;
using Keyoti.RapidSpell;
using org.fentetix.cmcf;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Manages access to instances of the RapidSpell API.
    /// </summary>
    public class RapidSpellManager
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger (MethodBase.GetCurrentMethod (). DeclaringType);
        /// <summary>
        /// Set only by InitializeInstance; each call builds a new manager and replaces any earlier
        /// one.
        /// </summary>
        private static RapidSpellManager myInstance = null;
        private static Object syncLock= new Object ();
        private RapidSpellAsYouType myRapidSpellAsYouType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the instance of this class. This method must be called on
        /// a form thread before GetInstance() can be called.  This restriction is
        /// due to the constructor of RapidSpellAsYouType which must be called on the
        /// application's form thread.
        /// </summary>
        public static void InitializeInstance()
        {
            myInstance = new RapidSpellManager();
        }

        /// <summary>
        /// Gets a reference to the instance of this class.
        /// </summary>
        /// <returns>The instance of this class.</returns>
        public static RapidSpellManager GetInstance()
        {
            // A null instance means InitializeInstance has not run yet, so this fails loudly
            // instead of returning null.
            if (myInstance == null)
            {
                throw new Exception ("RapidSpellManager.InitializeInstance() must be called on a form thread before RapidSpellManager.GetInstance() can be called.");
            }

            return myInstance;
        }

        private RapidSpellManager()
        {
            try
            {
                // If this constructor throws, the field stays null; later target calls then fail
                // inside their own try blocks and are only logged.
                myRapidSpellAsYouType = new RapidSpellAsYouType ();
                //Set Speller properties
                myRapidSpellAsYouType.AddMenuText = "Add";
                myRapidSpellAsYouType.AllowAnyCase = false;
                myRapidSpellAsYouType.AllowMixedCase = false;
                myRapidSpellAsYouType.CheckAsYouType = true;
                myRapidSpellAsYouType.CheckCompoundWords = false;
                myRapidSpellAsYouType.ConsiderationRange = 500;
                myRapidSpellAsYouType.FindCapitalizedSuggestions = false;
                myRapidSpellAsYouType.GUILanguage = LanguageType.English;
                myRapidSpellAsYouType.IgnoreAllMenuText = "Ignore All";
                myRapidSpellAsYouType.IgnoreCapitalizedWords = false;
                myRapidSpellAsYouType.IgnoreURLsAndEmailAddresses = true;
                myRapidSpellAsYouType.IgnoreWordsWithDigits = true;
                myRapidSpellAsYouType.IgnoreXML = false;
                myRapidSpellAsYouType.IncludeUserDictionaryInSuggestions = false;
                myRapidSpellAsYouType.LanguageParser = LanguageType.English;
                myRapidSpellAsYouType.LookIntoHyphenatedText = true;
                myRapidSpellAsYouType.SeparateHyphenWords = false;
                myRapidSpellAsYouType.ShowAddMenuOption = true;
                myRapidSpellAsYouType.ShowSuggestionsContextMenu = true;
                myRapidSpellAsYouType.ShowSuggestionsWhenTextIsSelected = false;
                myRapidSpellAsYouType.SuggestionsMethod = SuggestionsMethodType.HashingSuggestions;
                myRapidSpellAsYouType.SuggestSplitWords = true;
                // Starts with no text box attached; SetSpellerTarget assigns one later.
                myRapidSpellAsYouType.TextComponent = null;
                myRapidSpellAsYouType.UnderlineColor = Color.FromArgb (255, 45, 45);
                myRapidSpellAsYouType.UnderlineStyle = UnderlineStyle.Wavy;
                myRapidSpellAsYouType.UpdateAllTextBoxes = true;
                myRapidSpellAsYouType.V2Parser = true;

                // Resolved against the application's startup folder, not the current working
                // directory.
                string dictionaryFile = Path.Combine (Application.StartupPath, @"data\us-english-v2-whole.dict");

                // The dictionary path is only assigned when the file is present; otherwise the
                // property keeps whatever value the library already holds.
                if (File.Exists (dictionaryFile))
                {
                    myRapidSpellAsYouType.DictFilePath = dictionaryFile;
                }
                // Assigned without an existence check, unlike the main dictionary above.
                myRapidSpellAsYouType.UserDictionaryFile = Path.Combine (Application.StartupPath, @"configSettings\userDictionary.dict");
            }
            catch (Exception ex)
            {
                // The manager is still created after a failure, so GetInstance succeeds even when
                // the checker is unusable.
                myLog.Error (ex.Message, ex);
            }
        }
        #endregion

        #region Public Methods
        public void SetSpellerTarget(IAYTTextBox targetTextBox)
        {
            try
            {
                // Skips the assignment when the box is already the target or has been disposed, so
                // a disposed box is never attached.
                if (myRapidSpellAsYouType.TextComponent == targetTextBox || targetTextBox.IsDisposed) { return; }
                {
                    myRapidSpellAsYouType.TextComponent = targetTextBox;
                }
            }
            catch (Exception ex)
            {
                myLog.Error (ex.Message, ex);
            }
        }

        /// <summary>
        /// Intended to be called when a box no longer needs checking.
        /// </summary>
        public void RemoveSpellerTarget(IAYTTextBox targetTextBox)
        {
            try
            {
                // Clears the target only if this box still holds it; a box released after another
                // box took over leaves the newer target attached.
                if (myRapidSpellAsYouType.TextComponent == targetTextBox)
                {
                    myRapidSpellAsYouType.TextComponent = null;
                }
            }
            catch (Exception ex)
            {
                myLog.Error (ex.Message, ex);
            }
        }

        #endregion
    }
}
