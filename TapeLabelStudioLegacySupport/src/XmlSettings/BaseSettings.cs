using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Threading.Tasks;
using System;

#nullable disable

namespace TapeLabelStudioLegacySupport.XmlSettings
{
    /// <summary>
    /// Self-referencing generic so that the static factories (Clone, FromStringAsync,
    /// FromFileAsync) can return the concrete settings type; T needs a parameterless constructor
    /// because each factory builds it with new() and then swaps in its own XmlDoc.
    /// </summary>
    [Serializable]
    public abstract class BaseSettings<T> where T : BaseSettings<T>, new()
    {
        private bool _freadonly;
        private string _unchangedInnerXml;
        /// <summary>
        /// Every instance starts with a declaration and an empty Settings element, so RootNode and
        /// GetNode work even before anything is loaded; the factories replace this document.
        /// </summary>
        protected internal XmlDocument XmlDoc = CreateBasicXmlDocument();
        private bool _suspendChangeNotification;

        protected virtual void AfterClone() { }
        public event SettingsChangedEventHandler SettingsChanged;


        /// <summary>
        /// Returns the InnerXml
        /// </summary>
        public string XMLString => XmlDoc.InnerXml;

        /// <summary>
        /// Returns Guid value for this settings
        /// </summary>
        public Guid? Guid => ReadGuid("", null, "guid");

        /// <summary>
        /// Returns the rootnode of the xmldoc
        /// </summary>
        public XmlNode RootNode => XmlDoc.DocumentElement?.SelectSingleNode("/Settings");

        /// <summary>
        /// Filename
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Is this settings object readonly
        /// </summary>
        public bool ReadOnly { get { return _freadonly; } set { _freadonly = value; } }

        /// <summary>
        /// Returns true if settings data was changed after last reading or after last save
        /// </summary>
        public bool UnsavedChanges => XMLString != _unchangedInnerXml;

        /// <summary>
        /// Suspends or resumes change notification
        /// </summary>
        public bool SuspendChangeNotification
        {
            get { return _suspendChangeNotification; }
            set
            {
                _suspendChangeNotification = value;
                // Raised even when suspending, because ChangeNotification reads the new value
                // first: setting true fires nothing, setting false fires once with this origin so
                // listeners can catch up on changes made while suspended.
                ChangeNotification(this, nameof(SuspendChangeNotification));
            }
        }

        /// <summary>
        /// Fires change notification
        /// </summary>
        public void ChangeNotification(BaseSettings<T> sender, string origin)
        {
            // Listeners receive the sender passed in, which need not be this instance; the event
            // is raised on this instance's handlers only.
            if (!SuspendChangeNotification) SettingsChanged?.Invoke(sender, origin);
        }

        /// <summary>
        /// Gets the predefined settings filename (settings.xml) located in a folder named after the assembly under the user's application data folder
        /// </summary>
        protected static string PredefinedFileName
        {
            get
            {
                // The set of invalid file name characters is put inside a regex character class,
                // and any run of them is removed from the assembly name.
                string invalidfilechars = new(Path.GetInvalidFileNameChars());
                // The appended "<>" is invalid in file names and is always stripped again by the
                // pattern, so the result is the assembly name with invalid characters removed. The
                // pattern is built at run time and the result is not cached, so every read builds
                // the regex again.
                string appfoldername = Regex.Replace(Assembly.GetExecutingAssembly().GetName().Name + "<>", $"[{invalidfilechars}]+", "", RegexOptions.Compiled);
                string targetfolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appfoldername);
                // Creating the folder on each read means callers can write to the returned path at
                // once; an existing folder is left as it is.
                Directory.CreateDirectory(targetfolder);
                return Path.Combine(targetfolder, "settings.xml");
            }
        }

        /// <summary>
        /// Creates a new settings object based on another settings object
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static T Clone(string filename, T settings)
        {
            // Works on a deep copy of the source document, so edits to the clone never reach the
            // original settings object.
            XmlDocument newdoc = (XmlDocument)settings.XmlDoc.Clone();
            T newsettings = new() { XmlDoc = newdoc, Filename = filename, _freadonly = false };
            // The baseline is taken before the new guid is written, so a fresh clone always
            // reports UnsavedChanges and a later Undo brings back the source's guid.
            newsettings._unchangedInnerXml = newsettings.XMLString;
            // Each clone gets its own identity in the "guid" attribute of the Settings element,
            // which the Guid property reads back.
            newsettings.WriteString("", System.Guid.NewGuid().ToString(), "guid");
            // Runs last, after the document, filename and guid are in place, so overrides see the
            // finished clone.
            newsettings.AfterClone();
            return newsettings;
        }

        /// <summary>
        /// Loads settings from string
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static async Task<T> FromStringAsync(string xml)
        {
            XmlDocument doc = new();
            // Input that is not XML (after trimming) is treated as compressed. When decompression
            // produces something other than XML, an empty string comes back and LoadXml throws on
            // it.
            doc.LoadXml(await DecompressIfNeededAsync(xml.Trim()));
            T settings = new() { XmlDoc = doc, Filename = string.Empty, _freadonly = false };
            // Marks the freshly loaded content as the saved state, so UnsavedChanges is false and
            // Undo returns to this text.
            settings._unchangedInnerXml = settings.XMLString;
            return settings;
        }

        /// <summary>
        /// Determines the text encoding from the byte order mark
        /// </summary>
        /// <param name="bom"></param>
        /// <returns></returns>
        private static Encoding GetEncoding(byte[] bom)
        {
            // Checks for a three-byte UTF-8 mark (EF BB BF); input with no recognised mark also
            // falls back to UTF-8 below.
            if (bom.Length >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) return Encoding.UTF8;
            if (bom.Length >= 2 && bom[0] == 0xFF && bom[1] == 0xFE) return Encoding.Unicode;
            if (bom.Length >= 2 && bom[0] == 0xFE && bom[1] == 0xFF) return Encoding.BigEndianUnicode;
            if (bom.Length >= 4 && bom[0] == 0 && bom[1] == 0 && bom[2] == 0xFE && bom[3] == 0xFF) return Encoding.UTF32;
            return Encoding.UTF8;
        }

        /// <summary>
        /// Reads the text of a file, decompressing it if needed
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static async Task<string> ReadTextFromFileAsync(string filePath)
        {
            // A missing file gives an empty string rather than an exception.
            if (!File.Exists(filePath)) return string.Empty;
            byte[] fileContent;
            using (FileStream sourceStream = new(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            {
                // The whole file is read into memory at once, and the cast to int limits the read
                // to files under 2 GB.
                fileContent = new byte[sourceStream.Length];
                await sourceStream.ReadAsync(fileContent, 0, (int)sourceStream.Length);
            }
            // The leading bytes pick the encoding; GetString keeps any byte order mark as
            // U+FEFF, so it is trimmed off before the XML test in DecompressIfNeededAsync.
            string text = GetEncoding(fileContent).GetString(fileContent).TrimStart('\uFEFF');
            return await DecompressIfNeededAsync(text);
        }

        /// <summary>
        /// Writes text as UTF-8 to a file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="text"></param>
        private static async Task WriteTextToFileAsync(string filePath, string text)
        {
            // Always written as UTF-8 without a byte order mark, which GetEncoding reads back
            // through its UTF-8 fallback.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using FileStream sourceStream = new(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true);
            await sourceStream.WriteAsync(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads settings from a specified file
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static async Task<T> FromFileAsync(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    T settings = await FromStringAsync(await ReadTextFromFileAsync(filename));
                    // FromStringAsync leaves Filename empty, so the path is set here so that later
                    // SaveAsync calls write back to this file.
                    settings.Filename = filename;
                    return settings;
                }
                else
                {
                    // A missing file is not an error: the result is an empty settings object bound
                    // to that path, so the first save creates the file.
                    T settings = new() { XmlDoc = CreateBasicXmlDocument(), Filename = filename, _freadonly = false };
                    settings._unchangedInnerXml = settings.XMLString;
                    return settings;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a decompression FormatException, is wrapped so the
                // message names the file; the original error is kept as the inner exception.
                throw new Exception("Failed to read file " + filename, e);
            }
        }

        /// <summary>
        /// Saves the settings
        /// </summary>
        /// <param name="compress">If set to true then the settings will be compressed</param>
        /// <param name="sign">Currently not used</param>
        /// <param name="privateKeyXMLString">Currently not used</param>
        public async Task SaveAsync(bool compress = false, bool sign = false, string privateKeyXMLString = null)
        {
            if (_freadonly) return;
            // A guid is only added when none exists yet, so repeated saves keep the same identity.
            if (ReadString(RootNode, string.Empty, "guid") == string.Empty) WriteString(RootNode, System.Guid.NewGuid().ToString(), "guid");
            await FlushAsync(compress, sign, privateKeyXMLString);
        }

        /// <summary>
        /// Saves bytes using a different filename than what the property points to
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="compress"></param>
        public async Task SaveAsAsync(string filename, bool compress = false)
        {
            // Filename changes before the write, so the object stays bound to the new path even if
            // the write then fails. There is no read-only check here: the guid is still written,
            // and FlushAsync skips writing the file.
            Filename = filename;
            // A saved-as copy always gets a new guid, so it is never taken for the original file.
            WriteString(RootNode, System.Guid.NewGuid().ToString(), "guid");
            await FlushAsync(compress, false, null, filename);
        }

        /// <summary>
        /// Writes bytes to filesystem.
        /// </summary>
        /// <param name="compress">True to compress, false to not compress.</param>
        /// <param name="sign">Currently not used.</param>
        /// <param name="privateKeyXMLString">Currently not used.</param>
        /// <param name="filename">Name of the output file.</param>
        /// <returns>Task</returns>
        public async Task FlushAsync(bool compress, bool sign = false, string privateKeyXMLString = null, string filename = null)
        {
            if (_freadonly) return;
            string targetfilename = filename ?? Filename;
            // Only the compressed text lands on disk; the in-memory document and the baseline stay
            // plain XML.
            string contentToSave = compress ? (await XmlDoc.InnerXml.CompressStringAsync()) : XmlDoc.InnerXml;
            await WriteTextToFileAsync(targetfilename, contentToSave);
            // The baseline is reset only after the write succeeds; if writing throws,
            // UnsavedChanges stays true.
            _unchangedInnerXml = XMLString;
            ChangeNotification(this, nameof(FlushAsync));
        }

        /// <summary>
        /// Opens Windows Explorer pointing to the folder in which the settings file is located
        /// </summary>
        public void OpenContainingFolderInExplorer()
        {
            var filepath = Path.GetDirectoryName(Filename);
            if (string.IsNullOrEmpty(filepath)) return;
            // UseShellExecute is needed to hand a folder path to the shell; without it
            // Process.Start would try to run the folder as a program.
            _ = Process.Start(new ProcessStartInfo(filepath) { UseShellExecute = true });
        }

        /// <summary>
        /// Decompresses the input if the data (after trimming left) isn't an xml file
        /// </summary>
        private static async Task<string> DecompressIfNeededAsync(string input)
        {
            // The check is case-insensitive and skips leading whitespace, so only content that
            // begins with an XML declaration counts as plain text.
            if (input.TrimStart().ToLower().StartsWith("<?xml")) return input;
            try
            {
                var decompressed = await input.DecompressStringAsync();
                // Data that decompresses but is not XML gives an empty string instead of an error.
                return decompressed.TrimStart().ToLower().StartsWith("<?xml") ? decompressed : string.Empty;
            }
            catch (Exception e)
            {
                throw new FormatException("Error decompressing file", e);
            }
        }

        /// <summary>
        /// Undoes all changes since the settings were read or last saved
        /// </summary>
        public void Undo()
        {
            // Throws if the baseline was never set, which happens on an instance built with new()
            // outside the factories. Undo runs even when the object is read-only.
            XmlDoc.LoadXml(_unchangedInnerXml);
            ChangeNotification(this, nameof(Undo));
        }

        /// <summary>
        /// Deletes all subnodes and attributes of the section
        /// </summary>
        /// <param name="section"></param>
        public void ClearSection(string section)
        {
            if (_freadonly) return;
            // An empty section means the Settings element itself; the slash is only added for a
            // real path.
            if (section.Length > 0) section = "/" + section;
            XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings" + section);
            if (node is null)
                return;
            // RemoveAll removes the node's attributes as well as its children, so clearing the
            // root also removes its guid.
            node.RemoveAll();
            ChangeNotification(this, nameof(ClearSection));
        }

        /// <summary>
        /// Creates an xmldoc with a xml declaration and a Settings element
        /// </summary>
        /// <returns></returns>
        protected static XmlDocument CreateBasicXmlDocument()
        {
            XmlDocument d = new();
            _ = d.AppendChild(d.CreateXmlDeclaration("1.0", null, null));
            _ = d.AppendChild(d.CreateElement("Settings"));
            return d;
        }

        /// <summary>
        /// Removes a section located under the Settings node, this also removes all subsections and attribues so this has to be used with caution.
        /// </summary>
        /// <param name="section"></param>
        public bool RemoveSection(string section)
        {
            if (_freadonly) return false;
            // Unlike ClearSection, an empty section gives "/Settings/", which is not a valid XPath
            // and throws.
            XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings/" + section);
            if (node != null)
            {
                node.RemoveAll();
                node.ParentNode?.RemoveChild(node);
                ChangeNotification(this, nameof(RemoveSection));
            }
            // Returns true even when the section did not exist; false only means the object is
            // read-only.
            return true;
        }

        /// <summary>
        /// Removes an attribute from the specified path
        /// </summary>
        /// <param name="section"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool RemoveValue(string section, string name)
        {
            if (_freadonly) return false;
            XmlNode root = XmlDoc.DocumentElement;
            if (section.Length > 0) section = "/" + section;
            XmlNode node;
            try
            {
                // A malformed section path counts as not found instead of throwing.
                node = root?.SelectSingleNode("/Settings" + section);
            }
            catch (Exception)
            {
                return false;
            }
            if (node is null)
                return false;
            // Removes only an attribute with no namespace; a missing attribute is not an error,
            // and the change event still fires.
            _ = ((XmlElement)node).RemoveAttributeNode(name,"");
            ChangeNotification(this, nameof(RemoveValue));
            return true;
        }

        /// <summary>
        /// This adds missing nodes to the specified path beginning at the root/Settings node
        /// </summary>
        /// <param name="section"></param>
        private void CreateSections(string section)
        {
            if (_freadonly) return;
            XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings");
            if (node == null) return;
            // Empty parts are skipped, so a leading, trailing or doubled slash is harmless. For
            // "a/b", "a" is created under Settings and then "b" under it. Each part is used both
            // as an XPath and as an element name.
            foreach (string element in section.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                node = node.SelectSingleNode(element) ?? node.AppendChild(XmlDoc.CreateElement(element));
        }

        /// <summary>
        /// Returns XmlNode located under the root/Settings node.
        /// </summary>
        /// <param name="section">If an empty string is passed then root/Settings node will be returned</param>
        /// <param name="createIfNotExists"></param>
        /// <returns></returns>
        public XmlNode GetNode(string section, bool createIfNotExists = true)
        {
            XmlNode root = XmlDoc.DocumentElement;
            XmlNode node = null;
            // Leading slashes are normalised to exactly one, so "a/b" and "/a/b" both become
            // "/Settings/a/b".
            if (section.Length > 0) section = "/" + section.TrimStart('/');
            var targetpath = "/Settings" + section;
            try
            {
                node = root?.SelectSingleNode(targetpath);
            }
            catch (Exception)
            {
                // An invalid XPath can still mean a name that CreateSections can build; when
                // creating is off, the node stays null.
                if (createIfNotExists)
                {
                    CreateSections(section);
                    node = root?.SelectSingleNode("/Settings" + section);
                }
            }
            if (node != null) return node;
            if (!createIfNotExists) return null;
            // Creates every missing level of the path, then looks it up again. The result can
            // still be null when the object is read-only, because CreateSections does nothing
            // then.
            CreateSections(section);
            node = root?.SelectSingleNode("/Settings" + section);
            return node;
        }

        #region Read

        /// <summary>
        /// Reads Color value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public Color ReadColor(string section, Color defaultValue, string attributename = null) => ReadString(section, null, attributename).ToColor(defaultValue) ?? defaultValue;

        /// <summary>
        /// Reads Color value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public Color ReadColor(XmlNode section, Color defaultValue, string attributename = null) => ReadString(section, null, attributename).ToColor(defaultValue) ?? defaultValue;

        /// <summary>
        /// Reads Color value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public Color? ReadColor(string section, Color? defaultValue = null, string attributename = null) => ReadString(section, null, attributename).ToColor(defaultValue) ?? defaultValue;

        /// <summary>
        /// Reads Color value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public Color? ReadColor(XmlNode section, Color? defaultValue = null, string attributename = null) => ReadString(section, null, attributename).ToColor(defaultValue) ?? defaultValue;

        /// <summary>
        /// Reads bool value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned (valid input = true,false,1,0)
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public bool ReadBool(string section, bool defaultValue, string attributename = null) => ReadString(section, null, attributename).ToBool(defaultValue);

        /// <summary>
        /// Reads DateTime from a XmlNode
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public DateTime ReadDateTime(string section, DateTime defaultValue, string attributename = null) => ReadString(section, null, attributename).ToDateTime(defaultValue);

        /// <summary>
        /// Reads double value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public double ReadDouble(string section, double defaultValue, string attributename = null) => ReadString(section, null, attributename).ToDouble(defaultValue);

        /// <summary>
        /// Reads Single from Settings
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public float ReadFloat(string section, float defaultValue, string attributename = null) => ReadString(section, null, attributename).ToFloat(defaultValue);

        /// <summary>
        /// Reads int value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned.
        /// If includingMin or includingMax is set then the defaultValue will be returned if readvalue is &lt; min or &gt; max
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <param name="includingMin"></param>
        /// <param name="includingMax"></param>
        /// <returns></returns>
        public int ReadInt(string section, int defaultValue, string attributename = null, int? includingMin = null, int? includingMax = null) => ReadString(section, null, attributename).ToInt(defaultValue, includingMin, includingMax);

        /// <summary>
        /// Reads int value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned.
        /// If includingMin or includingMax is set then the defaultValue will be returned if readvalue is &lt; min or &gt; max
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="includingMin"></param>
        /// <param name="includingMax"></param>
        /// <returns></returns>
        public int ReadInt(string section, int defaultValue, int? includingMin, int? includingMax = null) => ReadString(section, null, null).ToInt(defaultValue, includingMin, includingMax);

        /// <summary>
        /// Reads Long value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public long ReadLong(string section, long defaultValue, string attributename = null) => ReadString(section, null, attributename).ToLong(defaultValue);

        /// <summary>
        /// Reads Short value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public short ReadShort(string section, short defaultValue, string attributename = null) => ReadString(section, null, attributename).ToShort(defaultValue);

        /// <summary>
        /// Reads uint value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public uint ReadUInt(string section, uint defaultValue, string attributename = null) => ReadString(section, null, attributename).ToUint(defaultValue);

        /// <summary>
        /// Reads ULong value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public ulong ReadULong(string section, ulong defaultValue, string attributename = null) => ReadString(section, null, attributename).ToUlong(defaultValue);

        /// <summary>
        /// Reads UShort value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public ushort ReadUShort(string section, ushort defaultValue, string attributename = null) => ReadString(section, null, attributename).ToUshort(defaultValue);

        /// <summary>
        /// Reads decimal value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public decimal ReadDecimal(string section, decimal defaultValue, string attributename = null) => ReadString(section, null, attributename).ToDecimal(defaultValue);

        /// <summary>
        /// Reads Guid value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attributename"></param>
        /// <returns></returns>
        public Guid? ReadGuid(string section, Guid? defaultValue, string attributename = null) => ReadString(section, null, attributename).ToGuid(defaultValue) ?? defaultValue;

        /// <summary>
        /// Reads Point value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attibutename"></param>
        /// <returns></returns>
        public Point ReadPoint(string section, Point defaultValue, string attibutename = null) => ReadString(section, null, attibutename).ToPoint(defaultValue);

        /// <summary>
        /// Reads Size value from XmlNode anywhere in the settings, if it doesn't exist then the defaultValue will be returned
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="attibutename"></param>
        /// <returns></returns>
        public Size ReadSize(string section, Size defaultValue, string attibutename = null) => ReadString(section, null, attibutename).ToSize(defaultValue);

        /// <summary>
        /// Reads a value from the Settings node specified by the section parameter
        /// </summary>
        /// <param name="section">A node located under the root/Settings node</param>
        /// <param name="defaultValue">Specify a default value to return if node doesn't exists. Can also be returned if a the attribute doesn't exist</param>
        /// <param name="attributename">Specify an attribute to retrieve, if this is null or empty then the text of the node will be returned. If the attribute doesn't exist then the defaultValue will be returned</param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadString(string section, string defaultValue = null, string attributename = null, params object[] args)
        {
            XmlNode node = GetNode(section, false);
            return ReadString(node, defaultValue, attributename, false, args);
        }

        /// <summary>
        /// Reads a value from the Settings node specified by the section parameter
        /// </summary>
        /// <param name="section">A node located under the root/Settings node</param>
        /// <param name="defaultValue">Specify a default value to return if node doesn't exists. Can also be returned if a the attribute doesn't exist</param>
        /// <param name="attributename">Specify an attribute to retrieve, if this is null or empty then the text of the node will be returned. If the attribute doesn't exist then the defaultValue will be returned</param>
        /// <param name="defaultValueForEmptyString">If true then the defaultvalue will be returned if the result is an empty string (normally an empty string is returned instead of the default value)</param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadString(string section, string defaultValue, string attributename, bool defaultValueForEmptyString = false, params object[] args)
        {
            XmlNode node = GetNode(section, false);
            return ReadString(node, defaultValue, attributename, defaultValueForEmptyString, args);
        }

        /// <summary>
        /// Reads a value from the XmlNode passed
        /// </summary>
        /// <param name="section">A node located under the root/Settings node</param>
        /// <param name="defaultValue">Specify a default value to return if node doesn't exists. Can also be returned if a the attribute doesn't exist</param>
        /// <param name="attributename">Specify an attribute to retrieve, if this is null or empty then the text of the node will be returned. If the attribute doesn't exist then the defaultValue will be returned</param>
        /// <param name="defaultValueForEmptyString">If true then the defaultvalue will be returned if the result is an empty string (normally an empty string is returned instead of the default value)</param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadString(XmlNode section, string defaultValue = null, string attributename = null, bool defaultValueForEmptyString = false, params object[] args)
        {
            string result = defaultValue;
            if (section != null && attributename == null)
            {
                // An attribute name of null reads the node's text; an empty name goes to the
                // attribute lookup and only matches an attribute with an empty name.
                result = ReadText(section, defaultValue, defaultValueForEmptyString);
            }
            else
            {
                // The attribute is matched on its qualified Name, so a prefixed attribute needs
                // its prefix.
                var node = section?.Attributes?.Cast<XmlAttribute>().FirstOrDefault(item => item.Name == attributename);
                if (node != null)
                {
                    result = node.Value;
                    if (string.IsNullOrEmpty(result) && defaultValueForEmptyString) result = defaultValue;
                }
            }
            // With args, the stored value is used as a format string; a stored value containing
            // stray braces makes string.Format throw.
            return args.Length > 0 && !string.IsNullOrEmpty(result) ? string.Format(result, args) : result;
        }

        /// <summary>
        /// Reads the decoded text from the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadText(string section, string defaultValue = null, params object[] args) => ReadText(GetNode(section), defaultValue, false, args);

        /// <summary>
        /// Reads the decoded text from the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="defaultValueForEmptyString">If true then the defaultvalue will be returned if the result is an empty string (normally an empty string is returned instead of the default value)</param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadText(string section, string defaultValue, bool defaultValueForEmptyString = false, params object[] args) => ReadText(GetNode(section), defaultValue, defaultValueForEmptyString, args);

        /// <summary>
        /// Reads the decoded text from the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <param name="defaultValue"></param>
        /// <param name="defaultValueForEmptyString">If true then the defaultvalue will be returned if the result is an empty string (normally an empty string is returned instead of the default value)</param>
        /// <param name="args"></param>
        /// <returns></returns>
        public string ReadText(XmlNode section, string defaultValue = null, bool defaultValueForEmptyString = false, params object[] args)
        {
            string result = defaultValue;
            if (section != null)
            {
                // Text is decoded (InnerText); content with child elements is returned as raw
                // InnerXml.
                result = (section.SelectSingleNode("*") == null ? section.InnerText : section.InnerXml).Trim();
                // A value wrapped in CDATA is returned without the wrapper; the closing "]]>" is
                // only removed when it is at the very end.
                if (result.IndexOf("<![CDATA[", StringComparison.Ordinal) == 0)
                {
                    result = result.Remove(0, "<![CDATA[".Length);
                    if ((result.LastIndexOf("]]>", StringComparison.Ordinal)) == (result.Length - "]]>".Length)) result = result.Remove(result.Length - "]]>".Length, "]]>".Length);
                }
                // Text that is empty after trimming falls back to the untrimmed InnerXml, so
                // whitespace-only content is returned as it is.
                if (string.IsNullOrEmpty(result)) result = section.InnerXml;
            }
            if (string.IsNullOrEmpty(result) && defaultValueForEmptyString) result = defaultValue;
            if (args.Length > 0 && !string.IsNullOrEmpty(result)) result = string.Format(result, args);
            return result;
        }

        #endregion

        #region Read sections

        /// <summary>
        /// Reads all subsection XmlNode from a section
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public List<XmlNode> ReadSectionNodes(XmlNode section) => section?.ChildNodes.Cast<XmlNode>().ToList() ?? new List<XmlNode>();

        /// <summary>
        /// Reads all sections located under the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public List<XmlNode> ReadSectionNodes(string section) => ReadSectionNodes(GetNode(section, false));

        /// <summary>
        /// Reads all sections located under the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public List<string> ReadSections(string section) => ReadSectionNodes(section).Select(item => item.Name).ToList();

        /// <summary>
        /// Reads all sections located under the specified section
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public List<string> ReadSections(XmlNode section) => ReadSectionNodes(section).Select(item => item.Name).ToList();

        #endregion

        #region Write

        /// <summary>
        /// Writes the specified value to the specified XmlNode
        /// </summary>
        /// <param name="section"></param>
        /// <param name="value">The text of the XmlNode</param>
        public bool WriteText(XmlNode section, string value)
        {
            if (_freadonly) return false;
            if (value == null) value = string.Empty;
            // Comparing first means writing an unchanged value fires no event and leaves the
            // document as it was.
            if (section.InnerText != value)
            {
                section.InnerText = value;
                ChangeNotification(this, nameof(WriteText));
            }
            return true;
        }

        /// <summary>
        /// Writes the specified value to the specified XmlNode
        /// </summary>
        /// <param name="section"></param>
        /// <param name="value"></param>
        /// <param name="attributename">If this is specified then the attribute of the XmlNode will contain the value, if not the text of the XmlNode will contain the value</param>
        public bool WriteString(XmlNode section, string value, string attributename = null)
        {
            if (_freadonly) return false;
            if (value == null) value = string.Empty;
            if (attributename == null) return WriteText(section, value);
            // SetAttributeNode returns the existing attribute or creates an empty one, so the
            // comparison below always has a value to check. The cast fails if the node is not an
            // element.
            var a = ((XmlElement)section).SetAttributeNode(attributename,"");
            if (a.Value != value)
            {
                a.Value = value;
                ChangeNotification(this, nameof(WriteString));
            }
            return true;
        }

        /// <summary>
        /// Writes the specified value to the specified section, if it does not exists then it will be created
        /// </summary>
        /// <param name="section">A node located under the root/Settings node</param>
        /// <param name="value"></param>
        public bool WriteText(string section, string value) => WriteText(GetNode(section), value);

        /// <summary>
        /// Writes the specified value to the specified section, if it does not exists then it will be created
        /// </summary>
        /// <param name="section">A node located under the root/Settings node</param>
        /// <param name="value"></param>
        /// <param name="attributename">If this is specified then the attribute of the XmlNode will contain the value, if not the text of the XmlNode will contain the value</param>
        public bool WriteString(string section, string value, string attributename = null) => WriteString(GetNode(section), value, attributename);

        public bool WriteUInt(string section, uint value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteUInt(XmlNode section, uint value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteULong(string section, ulong value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteULong(XmlNode section, ulong value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteUShort(string section, ushort value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteUShort(XmlNode section, ushort value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteBool(string section, bool value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteBool(XmlNode section, bool value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        /// <summary>
        /// Stored as "A,R,G,B" decimal bytes, for example 255,255,0,0 for opaque red.
        /// </summary>
        public bool WriteColor(string section, Color value, string attributename = null) => WriteString(section, $"{value.A},{value.R},{value.G},{value.B}", attributename);
        public bool WriteColor(XmlNode section, Color value, string attributename = null) => WriteString(section, $"{value.A},{value.R},{value.G},{value.B}", attributename);

        public bool WriteDateTime(string section, DateTime value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteDateTime(XmlNode section, DateTime value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteDouble(string section, double value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteDouble(XmlNode section, double value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteFloat(string section, float value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteFloat(XmlNode section, float value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteInt(string section, int value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteInt(XmlNode section, int value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteLong(string section, long value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteLong(XmlNode section, long value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteShort(string section, short value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteShort(XmlNode section, short value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteDecimal(string section, decimal value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
        public bool WriteDecimal(XmlNode section, decimal value, string attributename = null) => WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);

        public bool WriteGuid(string section, Guid? value, string attributename = null) => WriteString(section, value?.ToString(), attributename);
        public bool WriteGuid(XmlNode section, Guid? value, string attributename = null) => WriteString(section, value?.ToString(), attributename);

        /// <summary>
        /// Point.ToString gives the "{X=..,Y=..}" form, which ReadPoint has to be able to parse
        /// back.
        /// </summary>
        public bool WritePoint(string section, Point value, string attributename = null) => WriteString(section, value.ToString(), attributename);
        public bool WritePoint(XmlNode section, Point value, string attributename = null) => WriteString(section, value.ToString(), attributename);

        /// <summary>
        /// A Size is written in Point form, so width 10 and height 20 are stored as "{X=10,Y=20}".
        /// </summary>
        public bool WriteSize(string section, Size value, string attributename = null) => WriteString(section, new Point(value).ToString(), attributename);
        public bool WriteSize(XmlNode section, Size value, string attributename = null) => WriteString(section, new Point(value).ToString(), attributename);

        #endregion

        /// <summary>
        /// The sender is typed as the base class, so handlers need a cast to reach members of T.
        /// </summary>
        public delegate void SettingsChangedEventHandler(BaseSettings<T> sender, string origin);
    }
}
