/*
 * Exposes one language file's metadata and localized strings, all read through the inherited
 * ReadString with a fallback text, and passes text through CleanupText before use. ShowMessage
 * combines a section's Text and Title into a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using XMLSettings;

namespace XMLLocalization
{
    
    public class XMLLanguageFile : BaseSettings<XMLLanguageFile>
    {
        /// <summary>
        /// Without a Name entry, the file name minus its extension is used, so "de.xml" gives "de".
        /// </summary>
        public string Name => ReadString("Language", Path.GetFileNameWithoutExtension(Filename), "Name");
        /// <summary>
        /// The code is lowercased so it lines up with the UI culture's two-letter code, and a file
        /// without this entry counts as English.
        /// </summary>
        public string Iso6391Code => ReadString("Language", "en", "ISO639-1Code").ToLower();
        public string Author => ReadString("Language", null, "Author");
        public string Version => ReadString("Language", null, "Version");

        public DialogResult ShowMessage(string section, string defaulttext, string defaulttitle,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            params object[] textargs)
        {
            var text = GetText(section, defaulttext, textargs).CleanupText();
            
            var windowtitle = ReadString(section, defaulttitle, "Title");
            
            return MessageBox.Show(text, windowtitle, buttons, icon);
        }

        public string GetText(string section, string defaulttext, params object[] args)
        {
            return ReadString($"{section}/Text", defaulttext, null, args).CleanupText();
        }
        
        public string GetTooltip(string section, string defaulttext, params object[] args)
        {
            return ReadString($"{section}/ToolTip", defaulttext, null, args).CleanupText();
        }
    }
}
