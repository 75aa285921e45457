using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Display texts of the selected language pack (CommonAttributes.SelectedLanguagePack: 0
    /// English, 1 Traditional Chinese, 2 Japanese, 3 Russian). A pack is the text of the
    /// resources ToolLocale_XX, ToolLocaleAdv_XX and UILocale_XX, one entry a line:
    /// <c>SET.key=text</c>, where SET is the set name a page asks for and key is a control name or
    /// a message key; <c>\n</c>, <c>\t</c> and <c>\\</c> in the text are escapes, and blank lines
    /// and lines starting with # are skipped. A key missing from the selected pack is looked up in
    /// the English pack, and then the caller's own text is kept.
    /// </summary>
    public static class ToolDisplayLanguage
    {
        private const int LANGUAGE_EN = 0;
        private const int LANGUAGE_TW = 1;
        private const int LANGUAGE_JP = 2;
        private const int LANGUAGE_RU = 3;

        private static readonly object sync = new object();
        private static Dictionary<string, string> englishTexts;
        private static Dictionary<string, string> selectedTexts;
        private static int selectedPack = -1;

        /// <summary>
        /// The text of set.key, or def when no pack has it. With args, the text is a composite
        /// format string ({0}, {1}...) filled with them.
        /// </summary>
        public static string getDisplayText(string set, string key, string def, params object[] args)
        {
            string text = findText(set, key) ?? def;
            if (text != null && args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(CultureInfo.CurrentCulture, text, args);
                }
                catch (FormatException)
                {
                    // A translation with broken placeholders is shown as it is.
                }
            }
            return text;
        }

        /// <summary>
        /// Gives root and every control, tool strip item and menu item below it the text found
        /// under its Name in set; those without an entry keep their text.
        /// </summary>
        public static void roundDisplayTextByName(Control root, string set)
        {
            if (root == null) return;
            applyText(root, set);
            ToolStrip strip = root as ToolStrip;
            if (strip != null)
            {
                foreach (ToolStripItem item in strip.Items)
                    roundItem(item, set);
            }
            foreach (Control child in root.Controls)
                roundDisplayTextByName(child, set);
        }

        private static void roundItem(ToolStripItem item, string set)
        {
            if (!string.IsNullOrEmpty(item.Name))
            {
                string text = findText(set, item.Name);
                if (text != null) item.Text = text;
            }
            ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
            if (dropDown != null)
            {
                foreach (ToolStripItem sub in dropDown.DropDownItems)
                    roundItem(sub, set);
            }
        }

        private static void applyText(Control ctrl, string set)
        {
            if (string.IsNullOrEmpty(ctrl.Name)) return;
            string text = findText(set, ctrl.Name);
            if (text != null) ctrl.Text = text;
        }

        /// <summary>
        /// Replaces each value of texts, in place, by the entry of set under its key; values
        /// without an entry stay.
        /// </summary>
        public static void roundDisplayTextOfSets(Dictionary<string, string> texts, string set)
        {
            if (texts == null) return;
            foreach (string key in new List<string>(texts.Keys))
            {
                string text = findText(set, key);
                if (text != null) texts[key] = text;
            }
        }

        /// <summary>
        /// Looks set.key up in the selected pack, then in the English one; null when neither has
        /// it.
        /// </summary>
        private static string findText(string set, string key)
        {
            if (set == null || key == null) return null;
            string id = set + "." + key;
            string text;
            lock (sync)
            {
                loadPacks();
                if (selectedTexts.TryGetValue(id, out text)) return text;
                if (englishTexts.TryGetValue(id, out text)) return text;
            }
            return null;
        }

        /// <summary>
        /// Parses the packs once, and the selected one again after the language has changed.
        /// </summary>
        private static void loadPacks()
        {
            if (englishTexts == null)
                englishTexts = parsePack(LANGUAGE_EN);
            int pack = CommonAttributes.SelectedLanguagePack;
            if (selectedTexts == null || selectedPack != pack)
            {
                selectedTexts = pack == LANGUAGE_EN ? englishTexts : parsePack(pack);
                selectedPack = pack;
            }
        }

        private static Dictionary<string, string> parsePack(int pack)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string resource in packResources(pack))
                parseLocaleText(resource, texts);
            return texts;
        }

        /// <summary>
        /// The resource texts of a pack, tool texts first; an unknown pack number has none.
        /// </summary>
        private static string[] packResources(int pack)
        {
            switch (pack)
            {
                case LANGUAGE_EN:
                    return new string[] { Properties.Resources.ToolLocale_EN, Properties.Resources.ToolLocaleAdv_EN, Properties.Resources.UILocale_EN };
                case LANGUAGE_TW:
                    return new string[] { Properties.Resources.ToolLocale_TW, Properties.Resources.ToolLocaleAdv_TW, Properties.Resources.UILocale_TW };
                case LANGUAGE_JP:
                    return new string[] { Properties.Resources.ToolLocale_JP, Properties.Resources.ToolLocaleAdv_JP, Properties.Resources.UILocale_JP };
                case LANGUAGE_RU:
                    return new string[] { Properties.Resources.ToolLocale_RU, Properties.Resources.ToolLocaleAdv_RU, Properties.Resources.UILocale_RU };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// Adds the <c>SET.key=text</c> lines of localeText to texts. The first entry of an id
        /// wins, so an id repeated in a later resource of the pack does not replace it. Lines
        /// without a dot before the '=' are skipped.
        /// </summary>
        private static void parseLocaleText(string localeText, Dictionary<string, string> texts)
        {
            if (string.IsNullOrEmpty(localeText)) return;
            using (StringReader reader = new StringReader(localeText))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string trimmed = line.TrimStart();
                    if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                    int eq = trimmed.IndexOf('=');
                    if (eq <= 0) continue;
                    string id = trimmed.Substring(0, eq).Trim();
                    int dot = id.IndexOf('.');
                    if (dot <= 0 || dot == id.Length - 1) continue;
                    id = id.Substring(0, dot).Trim() + "." + id.Substring(dot + 1).Trim();
                    if (!texts.ContainsKey(id))
                        texts[id] = unescape(trimmed.Substring(eq + 1).Trim());
                }
            }
        }

        private static string unescape(string s)
        {
            if (s.IndexOf('\\') < 0) return s;
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    switch (s[i + 1])
                    {
                        case 'n':
                            // The default texts break lines with CR LF, as text boxes need.
                            sb.Append('\r');
                            c = '\n';
                            i++;
                            break;
                        case 't':
                            c = '\t';
                            i++;
                            break;
                        case '\\':
                            i++;
                            break;
                    }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
