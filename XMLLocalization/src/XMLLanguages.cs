/*
 * Collects the language files found in a directory, chooses one as Current, and applies its
 * strings to Windows Forms containers. Each container's translations sit under
 * Language/Controls/<container name>, with one section per control name. Each name is resolved to
 * a control, a context menu item or an extra object, and its Text and tooltip are then set through
 * reflection. Containers are remembered, so a later language switch can re-apply everything with
 * LoadLanguageForCachedContainers. Current must be set, by Refresh or SetDesiredLanguage, before
 * any container is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace XMLLocalization
{
    public class XMLLanguages
    {
        private readonly IList<XMLLanguageFile> _languages = new List<XMLLanguageFile>();
        /// <summary>
        /// Returns a copy, so callers can't add or remove entries in the internal list.
        /// </summary>
        public List<XMLLanguageFile> AvailableLanguageFiles => _languages.ToList();

        /// <summary>
        /// Holds the two-letter language code of the UI culture, such as "de" for de-DE, which is
        /// matched against each file's Iso6391Code.
        /// </summary>
        public string CurrentCountryCode => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
        public XMLLanguageFile Current { get; set; }
        
        public XMLLanguages(string searchDirectory, string languageFileExtension = "xml")
        {
            Refresh(searchDirectory, languageFileExtension);
        }
        
        private readonly Dictionary<
            ContainerControl, 
            Tuple<IContainer,
            ToolTip,
            Dictionary<string, object>>
        > _containerCache = new Dictionary<
            ContainerControl, 
            Tuple<IContainer,
            ToolTip,
            Dictionary<string, object>>
        >();
        
        /// <summary>
        /// Loads the selected language for all containers that were cached previously
        /// </summary>
        public void LoadLanguageForCachedContainers()
        {
            foreach (var entry in _containerCache)
                LoadLanguageForContainer(entry.Key, entry.Value.Item1, entry.Value.Item2, entry.Value.Item3);
        }

        /// <summary>
        /// Loads the selected language's translations for the given container. Will cache the given
        /// container controls. Thus, afterwards a simple call to LoadLanguageForCachedContainers() is sufficient
        /// </summary>
        public void LoadLanguageForContainer(
            ContainerControl container,
            IContainer formComponentCollection = null,
            ToolTip formToolTip = null,
            Dictionary<string, object> additionalComponents = null
        )
        {
            // Only the first call for a container is cached. Later calls with other collections,
            // tooltips or extras use them for this pass but leave the cached entry unchanged.
            if (!_containerCache.ContainsKey(container))
                _containerCache.Add(
                    container,
                    new Tuple<IContainer, ToolTip, Dictionary<string, object>>(
                        formComponentCollection,
                        formToolTip,
                        additionalComponents
                    )
                );

            // For a form named MainForm, the title is read from section
            // Language/Controls/MainForm/Text and a button named buttonOk from
            // Language/Controls/MainForm/buttonOk/Text.
            var xmlroot = $"Language/Controls/{container.Name}";
            
            container.Text = Current.GetText(xmlroot, container.Text);

            Current.ReadSections(xmlroot)
                .ForEach(controlNameToFind =>
                {
                    var obj = FindObjectInContainer(
                        controlNameToFind,
                        container,
                        formComponentCollection,
                        additionalComponents
                    );
                    
                    // Section names with no matching control, menu item or extra object are
                    // skipped silently.
                    if (obj == null)
                        return;

                    SetTextForObject(obj, Current.GetText($"{xmlroot}/{controlNameToFind}", $"No text found for {controlNameToFind}"));
                    SetToolTipForObject(obj, Current.GetTooltip($"{xmlroot}/{controlNameToFind}", string.Empty), formToolTip); // don't display anything if no tooltip is defined
                });

            // apply changes
            container.Refresh();
        }

        private static object FindObjectInContainer(
            string controlNameToFind,
            Control container,
            IContainer formComponentCollection = null,
            IReadOnlyDictionary<string, object> additionalComponents = null
        )
        {
            // Controls.Find searches all nested controls and matches names ignoring case, so this
            // filter keeps only an exact-case match.
            var obj = container.Controls.Find(controlNameToFind, true).FirstOrDefault(item => item.Name == controlNameToFind);
            if (obj != null)
                return obj;

            if (formComponentCollection?.Components != null)
            {
                // Only the top-level items of each ContextMenuStrip in the component collection
                // are searched, so nested drop-down items are not reached.
                var menuItem = formComponentCollection.Components
                    .Cast<Component>()
                    .Where(item => item is ContextMenuStrip)
                    .Cast<ContextMenuStrip>()
                    .ToList()
                    .SelectMany(item => item.Items.Cast<ToolStripItem>())
                    .FirstOrDefault(item => item.Name == controlNameToFind);

                if (menuItem != null)
                    return menuItem;
            }

            // This is the last resort for objects that are neither controls nor context menu
            // items, looked up by key in the caller's dictionary.
            return additionalComponents != null && additionalComponents.TryGetValue(controlNameToFind, out var additional)
                ? additional
                : null;
        }
        
        private static void SetTextForObject(object obj, string text)
        {
            // Reflection lets one path set Text on controls, ToolStripItems or any object with a
            // public writable Text property, and leaves other objects unchanged.
            var propInfo = obj.GetType().GetProperty("Text", BindingFlags.Public | BindingFlags.Instance);
            
            if (propInfo != null && propInfo.CanWrite)
                propInfo.SetValue(obj, text);
        }

        private static void SetToolTipForObject(object obj, string tooltip, ToolTip formToolTip)
        {
            try
            {
                // The cast fails for objects that aren't controls, and the call fails when no
                // ToolTip component was given. Either exception falls back to a public writable
                // property named ToolTip, and without one nothing is set.
                formToolTip.SetToolTip((Control) obj, tooltip);
            }
            catch (Exception)
            {
                var propInfo = obj.GetType().GetProperty("ToolTip", BindingFlags.Public | BindingFlags.Instance);
            
                if (propInfo != null && propInfo.CanWrite)
                    propInfo.SetValue(obj, tooltip);
            }
        }

        /// <summary>
        /// Picks Current in this order: the file with the given Guid, then a file matching the UI
        /// culture's language, then English.
        /// </summary>
        public void SetDesiredLanguage(Guid? languageGuid = null)
        {
            // Current is cleared first so each later step runs only while no match has been found;
            // if all three fail, Current stays null.
            Current = null;

            if (languageGuid != null)
                Current = _languages.FirstOrDefault(item => item.Guid == languageGuid);

            if (Current == null)
                Current = _languages.FirstOrDefault(item =>
                    string.Equals(item.Iso6391Code, CurrentCountryCode, StringComparison.OrdinalIgnoreCase));
            
            if (Current == null)
                Current = _languages.FirstOrDefault(item => string.Equals(item.Iso6391Code, "en", StringComparison.OrdinalIgnoreCase));
        }

        public bool Any()
        {
            return _languages.Any();
        }

        /// <summary>
        /// Files are loaded before this returns. The constructor therefore returns with the files
        /// loaded and the desired language already selected.
        /// </summary>
        public void Refresh(string searchDirectory, string languageFileExtension = "xml")
        {
            // A missing directory loads nothing but still runs the language selection below.
            if (Directory.Exists(searchDirectory))
            {
                var langFiles = Directory.GetFiles(searchDirectory, $"*.{languageFileExtension}");
                foreach (var filename in langFiles)
                {
                    try
                    {
                        // The async load runs on a thread-pool task and is waited on there, so its
                        // continuations don't need the UI thread that is blocked waiting.
                        var language = Task.Run(() => XMLLanguageFile.FromFileAsync(filename)).GetAwaiter().GetResult();
                        _languages.Add(language);
                    }
                    catch (Exception e)
                    {
                        // A file that fails to load is reported and skipped, and the remaining
                        // files are still read.
                        MessageBox.Show($"Error reading language file {filename}: {e.Message}",
                            "Your attention is required", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            // guarantee that we have something to show by trying to fall back to a default
            SetDesiredLanguage();
        }
    }
}
