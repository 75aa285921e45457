using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace mivanor.agv4.uipages.simpleui.util
{
    /// <summary>
    /// Texts of the simple UI's language pack (the resource UILocale_XX of the language that
    /// ConfigurationFile.getDisplayLanguage names), one entry a line: <c>key=text</c>. A text
    /// that holds a list keeps its entries separated by ';'. Keys missing from the pack keep the
    /// caller's own text.
    /// </summary>
    public static class DisplayLanguage
    {
        private static readonly object sync = new object();
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>
        /// Replaces the loaded texts by the <c>key=text</c> lines of packText; blank lines and
        /// lines starting with # are skipped.
        /// </summary>
        public static void loadLanguagePack(string packText)
        {
            Dictionary<string, string> nw = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(packText))
            {
                using (StringReader reader = new StringReader(packText))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string trimmed = line.Trim();
                        if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                        int eq = trimmed.IndexOf('=');
                        if (eq <= 0) continue;
                        string key = trimmed.Substring(0, eq).Trim();
                        if (!nw.ContainsKey(key))
                            nw[key] = trimmed.Substring(eq + 1).Trim().Replace("\\n", "\r\n");
                    }
                }
            }
            lock (sync)
            {
                texts = nw;
            }
        }

        /// <summary>
        /// The text of key, or def when the pack has none. The last argument is not used.
        /// </summary>
        public static string getDisplayText(string key, string def, object unused = null)
        {
            string text;
            lock (sync)
            {
                if (key != null && texts.TryGetValue(key, out text)) return text;
            }
            return def;
        }

        /// <summary>
        /// Gives root and every control below it whose Tag is a key of the pack the text of that
        /// key; others keep their text.
        /// </summary>
        public static void roundDisplayTextByTag(Control root)
        {
            if (root == null) return;
            string key = root.Tag as string;
            if (!string.IsNullOrEmpty(key))
            {
                string text = getDisplayText(key, null);
                if (text != null) root.Text = text;
            }
            foreach (Control child in root.Controls)
                roundDisplayTextByTag(child);
        }

        /// <summary>
        /// Replaces the entries of arr, in place, by the ';'-separated entries of key's text;
        /// entries the text does not reach keep their value.
        /// </summary>
        public static void setDisplayText(string[] arr, string key)
        {
            if (arr == null) return;
            string text = getDisplayText(key, null);
            if (text == null) return;
            string[] parts = text.Split(';');
            for (int i = 0; i < arr.Length && i < parts.Length; i++)
                arr[i] = parts[i];
        }
    }
}
