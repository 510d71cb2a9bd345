// Stand-in for Keyoti RapidSpell's RapidSpellAsYouType and its option enums (namespace
// Keyoti.RapidSpell): checks the words of its AYTTextBox as they are typed against a Hunspell
// dictionary (WeCantSpell.Hunspell over Debian's hunspell-en-us), has the misspelt ones
// underlined and offers suggestions, "Ignore All" and "Add" (kept in UserDictionaryFile) on a
// right-click. With no dictionary it flags nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeCantSpell.Hunspell;

namespace Keyoti.RapidSpell
{
    /// <summary>
    /// Spell-checks the text of the AYTTextBox set as TextComponent. Setting it moves the Speller
    /// link and the TextChanged handler to the new box. Each Recheck splits the text at whitespace,
    /// skips URL-like tokens if asked, and stores each failing word as an offset into the whole
    /// text (token start plus word start), which the box reads as Misspellings when it paints. The
    /// dictionary loads once, on the first check with a box set and CheckAsYouType on, so
    /// DictFilePath and UserDictionaryFile must be set before then; a missing dictionary is kept as
    /// null. On a right-click the box calls AddMenuItems, and the Ignore All and Add items rebuild
    /// the list through Recheck.
    /// </summary>
    public enum LanguageType
    {
        English
    }

    public enum SuggestionsMethodType
    {
        HashingSuggestions
    }

    public enum UnderlineStyle
    {
        Wavy
    }

    public class RapidSpellAsYouType : Component
    {
        private const string DebianDictionary = "/usr/share/hunspell/en_US.dic";
        private const int MaxSuggestions = 8;
        private static readonly Regex Word = new Regex(@"[\p{L}\p{N}]+(?:'[\p{L}\p{N}]+)*");
        private static readonly Regex Token = new Regex(@"\S+");

        private readonly HashSet<string> myIgnoredWords = new HashSet<string>();
        private readonly List<(int Start, int Length)> myMisspellings = new List<(int Start, int Length)>();
        private Lazy<WordList> myDictionary;
        private AYTTextBox myTextBox;

        public RapidSpellAsYouType()
        {
            myDictionary = new Lazy<WordList>(LoadDictionary);
        }

        /// <summary>The text box being checked; its words are checked again on every change.</summary>
        public IAYTTextBox TextComponent
        {
            get { return myTextBox; }
            set
            {
                if (myTextBox != null)
                {
                    myTextBox.TextChanged -= TextBox_TextChanged;
                    myTextBox.Speller = null;
                    myTextBox.Invalidate();
                }
                myTextBox = value as AYTTextBox;
                if (myTextBox != null)
                {
                    myTextBox.Speller = this;
                    myTextBox.TextChanged += TextBox_TextChanged;
                }
                Recheck();
            }
        }

        /// <summary>A Hunspell .dic file with its .aff beside it; otherwise Debian's en_US is used.</summary>
        public string DictFilePath { get; set; }

        /// <summary>The file the words added with "Add" are kept in, one a line.</summary>
        public string UserDictionaryFile { get; set; }

        public bool CheckAsYouType { get; set; } = true;

        public bool IgnoreURLsAndEmailAddresses { get; set; }

        public bool IgnoreWordsWithDigits { get; set; }

        public bool ShowSuggestionsContextMenu { get; set; } = true;

        public bool ShowSuggestionsWhenTextIsSelected { get; set; }

        public bool ShowAddMenuOption { get; set; } = true;

        public string AddMenuText { get; set; } = "Add";

        public string IgnoreAllMenuText { get; set; } = "Ignore All";

        public Color UnderlineColor { get; set; } = Color.Red;

        public UnderlineStyle UnderlineStyle { get; set; }

        // Options Hunspell's own checking and suggesting cover, and those for other languages and
        // dictionary kinds: kept as set.
        public bool AllowAnyCase { get; set; }

        public bool AllowMixedCase { get; set; }

        public bool CheckCompoundWords { get; set; }

        public int ConsiderationRange { get; set; }

        public bool FindCapitalizedSuggestions { get; set; }

        public LanguageType GUILanguage { get; set; }

        public bool IgnoreCapitalizedWords { get; set; }

        public bool IgnoreXML { get; set; }

        public bool IncludeUserDictionaryInSuggestions { get; set; }

        public LanguageType LanguageParser { get; set; }

        public bool LookIntoHyphenatedText { get; set; }

        public bool SeparateHyphenWords { get; set; }

        public SuggestionsMethodType SuggestionsMethod { get; set; }

        public bool SuggestSplitWords { get; set; }

        public bool UpdateAllTextBoxes { get; set; }

        public bool V2Parser { get; set; }

        /// <summary>The misspelt words of the text box, as start and length.</summary>
        internal IReadOnlyList<(int Start, int Length)> Misspellings => myMisspellings;

        private WordList LoadDictionary()
        {
            string dictionary = DictFilePath != null && File.Exists(Path.ChangeExtension(DictFilePath, ".aff")) ? DictFilePath : DebianDictionary;
            if (!File.Exists(dictionary) || !File.Exists(Path.ChangeExtension(dictionary, ".aff")))
            {
                return null;
            }
            WordList words = WordList.CreateFromFiles(dictionary);
            if (UserDictionaryFile != null && File.Exists(UserDictionaryFile))
            {
                foreach (string word in File.ReadAllLines(UserDictionaryFile).Where(line => line.Trim().Length > 0))
                {
                    words.Add(word.Trim());
                }
            }
            return words;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            Recheck();
        }

        private void Recheck()
        {
            myMisspellings.Clear();
            if (myTextBox != null && CheckAsYouType && myDictionary.Value != null)
            {
                foreach (Match token in Token.Matches(myTextBox.Text))
                {
                    if (IgnoreURLsAndEmailAddresses && (token.Value.Contains("@") || token.Value.Contains("://") || token.Value.StartsWith("www.", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    foreach (Match word in Word.Matches(token.Value))
                    {
                        if (IsMisspelt(word.Value))
                        {
                            myMisspellings.Add((token.Index + word.Index, word.Length));
                        }
                    }
                }
            }
            myTextBox?.Invalidate();
        }

        private bool IsMisspelt(string word)
        {
            if (myIgnoredWords.Contains(word) || (IgnoreWordsWithDigits && word.Any(char.IsDigit)))
            {
                return false;
            }
            return !myDictionary.Value.Check(word);
        }

        /// <summary>Adds the suggestions and the "Ignore All" and "Add" items for the misspelt word at the index.</summary>
        internal void AddMenuItems(ToolStripItemCollection items, int index)
        {
            AYTTextBox box = myTextBox;
            if (!ShowSuggestionsContextMenu || (box.SelectionLength > 0 && !ShowSuggestionsWhenTextIsSelected))
            {
                return;
            }
            foreach ((int start, int length) in myMisspellings.Where(m => index >= m.Start && index < m.Start + m.Length))
            {
                string word = box.Text.Substring(start, length);
                foreach (string suggestion in myDictionary.Value.Suggest(word).Take(MaxSuggestions))
                {
                    items.Add(suggestion, null, (s, e) =>
                    {
                        box.Select(start, length);
                        box.SelectedText = suggestion;
                    });
                }
                if (items.Count == 0)
                {
                    items.Add("(no suggestions)").Enabled = false;
                }
                items.Add(new ToolStripSeparator());
                items.Add(IgnoreAllMenuText, null, (s, e) => IgnoreAll(word));
                if (ShowAddMenuOption)
                {
                    items.Add(AddMenuText, null, (s, e) => AddWord(word));
                }
            }
        }

        private void IgnoreAll(string word)
        {
            myIgnoredWords.Add(word);
            Recheck();
        }

        private void AddWord(string word)
        {
            myDictionary.Value.Add(word);
            if (UserDictionaryFile != null)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(UserDictionaryFile)));
                    File.AppendAllText(UserDictionaryFile, word + Environment.NewLine);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // the word stays added for this session
                }
            }
            Recheck();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TextComponent = null;
            }
            base.Dispose(disposing);
        }
    }
}
