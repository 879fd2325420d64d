/*
 * Keeps application settings in an in-memory XmlDocument whose root element is Settings, with
 * sections as nested elements and values as element text or attributes. Static factories build a
 * derived instance from a file, a string, a URL or another instance, and each records the loaded
 * XML as the baseline that UnsavedChanges and Undo compare against and that FlushAsync resets.
 * Typed Read methods pass through ReadString or ReadText and convert the text. Typed Write methods
 * format their value and pass it to WriteString or WriteText. The writing and removing methods
 * return early when ReadOnly is set, and edits are reported through ChangeNotification, which
 * raises SettingsChanged unless notifications are suspended.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Permissions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;

namespace XMLSettings
{
	/// <summary>
	/// T is the concrete settings class deriving from this one; the new() constraint lets the
	/// static factories construct it and return it typed.
	/// </summary>
	[Serializable]
	public abstract class BaseSettings<T> where T : BaseSettings<T>, new()
	{
		/// <summary>
		/// Handlers receive the instance and a short origin string naming the member that raised
		/// the notification, such as "WriteString" or "Undo".
		/// </summary>
		public delegate void SettingsChangedEventHandler(BaseSettings<T> sender, string origin);

		/// <summary>
		/// Backing field of ReadOnly; every factory resets it to false on the instance it returns.
		/// </summary>
		private bool _freadonly;
		/// <summary>
		/// Snapshot of InnerXml taken at load, clone or flush; UnsavedChanges compares against it
		/// and Undo reloads it.
		/// </summary>
		private string _unchangedInnerXml;
		private bool _suspendChangeNotification;

		/// <summary>
		/// Each instance starts with an XML declaration and an empty Settings element; the
		/// factories replace this with the loaded or cloned document.
		/// </summary>
		protected internal XmlDocument XmlDoc = CreateBasicXmlDocument();

		protected BaseSettings()
		{
		}

		public event SettingsChangedEventHandler SettingsChanged;

		/// <summary>
		/// Hook for derived classes, run after Clone has swapped in the copied document and after
		/// Undo has reloaded the baseline, so state built from the XML can be rebuilt.
		/// </summary>
		protected virtual void AfterClone()
		{
		}

		public string XMLString => XmlDoc.InnerXml;
		/// <summary>
		/// An empty section path resolves to the Settings root, so this reads the guid attribute on
		/// that element; null when the attribute is absent or ToGuid yields no value.
		/// </summary>
		public Guid? Guid => ReadGuid("", null, "guid");

		/// <summary>
		/// Absolute XPath, so this is null when the document element is not named Settings.
		/// </summary>
		public XmlNode RootNode => XmlDoc.DocumentElement?.SelectSingleNode("/Settings");

		public string Filename { get; private set; }

		public bool ReadOnly
		{
			get { return _freadonly; }
			set { _freadonly = value; }
		}

		/// <summary>
		/// Compares the whole serialized XML, so any textual difference counts, and restoring
		/// identical text makes it false again.
		/// </summary>
		public bool UnsavedChanges => XMLString != _unchangedInnerXml;

		public bool SuspendChangeNotification
		{
			get { return _suspendChangeNotification; }
			// The event is raised after the flag is stored, so turning suspension on raises
			// nothing, while turning it off raises one event with origin
			// "SuspendChangeNotification" that lets listeners catch up after a batch of edits.
			set
			{
				_suspendChangeNotification = value;
				ChangeNotification(this, "SuspendChangeNotification");
			}
		}

		/// <summary>
		/// Events raised while suspended are dropped, not queued for later.
		/// </summary>
		public void ChangeNotification(BaseSettings<T> sender, string origin)
		{
			if (!SuspendChangeNotification) SettingsChanged?.Invoke(sender, origin);
		}

		/// <summary>
		/// Builds a per-application path under the roaming application-data folder and creates that
		/// folder on every read of the property.
		/// </summary>
		protected static string PredefinedFileName
		{
			get
			{
				// ReSharper disable once AssignNullToNotNullAttribute
				var invalidchars = new String(Path.GetInvalidFileNameChars());
				String name = (Assembly.GetExecutingAssembly().GetName().Name) + "<>";
				// Every run of characters that the platform lists as invalid in file names is
				// removed from the name before it becomes a folder.
				var filteredname = Regex.Replace(name, @"[" + invalidchars + "]+", "", RegexOptions.Compiled);
				var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), filteredname);
				Directory.CreateDirectory(dir);
				return Path.Combine(dir, "settings.xml");
			}
		}

		/// <summary>
		/// The result gets a deep copy of the document, the given filename and a fresh guid, so it
		/// can be saved beside the source without sharing its identity.
		/// </summary>
		public static T Clone(string filename, T settings)
		{
			XmlDocument doc = (XmlDocument) settings.XmlDoc.Clone();
			T ret = new T
			{
				XmlDoc = doc,
				Filename = filename,
				_freadonly = false
			};
			// The baseline is taken before the new guid is written, so a fresh clone reports
			// UnsavedChanges as true until it is flushed.
			ret._unchangedInnerXml = ret.XMLString;
			ret.WriteString("", System.Guid.NewGuid().ToString(), "guid");
			// AfterClone runs last, once the copied document and the new guid are in place.
			ret.AfterClone();
			return ret;
		}

		public static async Task<T> FromStringAsync(string xml)
		{
			XmlDocument doc = new XmlDocument();
			// Input that does not start with an XML declaration is treated as compressed; if
			// decompressing does not produce one either, the empty result makes LoadXml throw.
			string s = await DecompressIfNeededAsync(xml.Trim());
			doc.LoadXml(s);
			T ret = new T
			{
				XmlDoc = doc,
				Filename = string.Empty,
				_freadonly = false
			};
			ret._unchangedInnerXml = ret.XMLString;
			return ret;
		}

		/// <summary>
		/// Load a settings object from a URL
		/// </summary>
		public static async Task<T> FromUrlAsync(Uri url, string proxyAddress = null, int proxyPort = 0, string proxyUsername = null, string proxyPassword = null)
		{
			// The proxy arguments are passed through unchanged, and the response text is then
			// handled like FromStringAsync input, with no filename bound.
			string s = await SettingsHelper.SimpleWebRequest(url.ToString(), proxyAddress, proxyPort, proxyUsername, proxyPassword);
			s = await DecompressIfNeededAsync(s.Trim());
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(s);
			T ret = new T
			{
				XmlDoc = doc,
				Filename = string.Empty,
				_freadonly = false
			};
			ret._unchangedInnerXml = ret.XMLString;
			return ret;
		}

		/// <summary>
		/// Picks the decoder from a byte-order mark at the start of the content, falling back to
		/// UTF-8 when none matches, including for content shorter than the checked prefixes.
		/// </summary>
		private static Encoding GetEncoding(byte[] bom)
		{
			if (bom.Length >= 3 && bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76)
				return Encoding.UTF7;
			if (bom.Length >= 3 && bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
				return Encoding.UTF8;
			if (bom.Length >= 2 && bom[0] == 0xff && bom[1] == 0xfe)
				return Encoding.Unicode;
			if (bom.Length >= 2 && bom[0] == 0xfe && bom[1] == 0xff)
				return Encoding.BigEndianUnicode;
			if (bom.Length >= 4 && bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff)
				return Encoding.UTF32;
			return Encoding.UTF8;
		}

		private static async Task<string> ReadTextFromFileAsync(string filePath)
		{
			// A missing file yields an empty string without reaching the decompression step.
			if (!File.Exists(filePath)) return string.Empty;

			byte[] fileContent;
			using (FileStream sourceStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
			{
				// The whole file goes into one buffer sized from the stream length.
				fileContent = new byte[sourceStream.Length];
				await sourceStream.ReadAsync(fileContent, 0, (int) sourceStream.Length);
			}

			Encoding encoding = GetEncoding(fileContent);
			// GetString keeps a byte-order mark as a U+FEFF character, so it is trimmed here
			// before the XML declaration check.
			string xml = encoding.GetString(fileContent).TrimStart('\uFEFF');
			return await DecompressIfNeededAsync(xml);
		}

		private static async Task WriteTextToFileAsync(string filePath, string text)
		{
			// Encoding.UTF8.GetBytes emits no byte-order mark, so saved files begin directly with
			// the text.
			var content = Encoding.UTF8.GetBytes(text);
			// FileMode.Create overwrites an existing file, and FileShare.None keeps other handles
			// from opening it while writing.
			using (var sourceStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true))
			{
				await sourceStream.WriteAsync(content, 0, content.Length);
			}
		}

		public static async Task<T> FromFileAsync(string filename)
		{
			try
			{
				// A missing file is not an error: a new empty document is bound to the filename,
				// and nothing is written until a save.
				if (File.Exists(filename))
				{
					var text = await ReadTextFromFileAsync(filename);
					T ret = await FromStringAsync(text);
					ret.Filename = filename;
					return ret;
				}

				T created = new T
				{
					XmlDoc = CreateBasicXmlDocument(),
					Filename = filename,
					_freadonly = false
				};
				created._unchangedInnerXml = created.XMLString;
				return created;
			}
			catch (Exception ex)
			{
				// Any failure, including parse and decompression errors, is rethrown with the
				// filename in the message and the original as inner exception.
				throw new Exception($"Failed to read file {filename}", ex);
			}
		}

		public async Task SaveAsync(bool compress = false, bool sign = false, string privateKeyXMLString = null)
		{
			if (_freadonly) return;
			// A missing guid attribute and an empty one both read as empty here and get a new guid
			// before the flush; an existing guid is kept.
			var guid = ReadString(RootNode, string.Empty, "guid");
			if (guid == string.Empty)
				WriteString(RootNode, System.Guid.NewGuid().ToString(), "guid");
			await FlushAsync(compress, sign, privateKeyXMLString);
		}

		public async Task SaveAsAsync(string filename, bool compress = false)
		{
			Filename = filename;
			// Unlike SaveAsync, a new guid is always stamped, so the file written under the new
			// name carries its own identity; no signing is done.
			WriteString(RootNode, System.Guid.NewGuid().ToString(), "guid");
			await FlushAsync(compress, false, null, filename);
		}

        public async Task FlushAsync(bool compress, bool sign = false, string privateKeyXMLString = null, string filename = null)
		{
			if (_freadonly) return;
			// Signing happens before serialization so the signature element is part of the written
			// text. The signature stays in XmlDoc, and the next signed flush replaces it.
			if (sign) SignXml(privateKeyXMLString);
			// An explicit filename wins over Filename, which is how SaveAsAsync writes to its
			// target.
			string targetFilename = filename ?? Filename;
			// Compressed output is written as it is; the loaders recognize it by the missing
			// leading XML declaration.
			string contentToSave = compress ? await XmlDoc.InnerXml.CompressStringAsync() : XmlDoc.InnerXml;
			await WriteTextToFileAsync(targetFilename, contentToSave);
			// The baseline is the uncompressed XML, so UnsavedChanges turns false after a
			// compressed save too, and the notification lets listeners refresh that state.
			_unchangedInnerXml = XMLString;
			ChangeNotification(this, "FlushAsync");
		}

        public void OpenContainingFolderInExplorer()
        {
            var folder = Path.GetDirectoryName(Filename);
            // Nothing is started when the filename has no directory part.
            if (string.IsNullOrEmpty(folder)) return;
            // Passing a folder path to Process.Start opens it with the shell's default handler.
            System.Diagnostics.Process.Start(folder);
        }

		private static async Task<string> DecompressIfNeededAsync(string input)
		{
			// The check ignores leading whitespace and letter case, so a declaration written as
			// "<?XML" also counts as plain text.
			if (input.TrimStart().ToLower().StartsWith("<?xml")) return input;
			try
			{
				string decompressed = await input.DecompressStringAsync();
				// A decompressed result without an XML declaration comes back as an empty string
				// rather than as the decoded text.
				return decompressed.TrimStart().ToLower().StartsWith("<?xml") ? decompressed : string.Empty;
			}
			catch (Exception ex)
			{
				throw new FormatException("Error decompressing file", ex);
			}
		}

		public void SignXml(string privateKeyXMLString)
		{
			DSACryptoServiceProvider key = new DSACryptoServiceProvider();
			// Put the key containing public AND private key here. If you give a key with only a public key, it will result in a 'Keyset does not exist' exception.
			key.FromXmlString(privateKeyXMLString);
			// An earlier signature is removed first, as VerifyXmlAsync accepts only a single one.
			foreach (XmlNode oldSignature in XmlDoc.GetElementsByTagName("Signature").Cast<XmlNode>().ToList())
				oldSignature.ParentNode?.RemoveChild(oldSignature);
			SignedXml signedXML = new SignedXml(XmlDoc)
			{
				SigningKey = key
			};
			// Uri "" references the whole document, and the enveloped transform leaves the
			// signature element out of the digest, so the signature can sit inside the element it
			// signs.
			Reference reference = new Reference {Uri = ""};
			XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
			reference.AddTransform(env);
			signedXML.AddReference(reference);
			signedXML.ComputeSignature();
			XmlElement signXML = signedXML.GetXml();
			// The signature becomes the last child of the Settings root, which changes the XML and
			// so makes UnsavedChanges true until the next flush.
			XmlDoc.DocumentElement?.AppendChild(XmlDoc.ImportNode(signXML, true));
			ChangeNotification(this, "SignXml");
		}

		public async Task<bool> VerifyXmlAsync(string publicKeyXMLString)
		{
			// XmlDoc is reloaded from the file at Filename first, so unsaved in-memory edits are
			// discarded and the saved content is what gets checked.
			XmlDoc.LoadXml(await DecompressIfNeededAsync(await ReadTextFromFileAsync(Filename)));
			DSACryptoServiceProvider key = new DSACryptoServiceProvider();
			key.FromXmlString(publicKeyXMLString);
			SignedXml signedXml = new SignedXml(XmlDoc);
			XmlNodeList nodeList = XmlDoc.GetElementsByTagName("Signature");
			// Exactly one Signature element is accepted; none or several throw instead of
			// returning false.
			if (nodeList.Count <= 0) throw new CryptographicException("Verification failed: No Signature was found in the document.");
			if (nodeList.Count >= 2) throw new CryptographicException("Verification failed: More that one signature was found for the document.");
			signedXml.LoadXml((XmlElement) nodeList[0]);
			// True only when the signature matches the loaded document under the given public key.
			return signedXml.CheckSignature(key);
		}

		public void Undo()
		{
			// Restores the XML captured at the last load, clone or flush.
			XmlDoc.LoadXml(_unchangedInnerXml);
			// What a subclass builds from the XML is rebuilt from the restored XML, as for a clone.
			AfterClone();
			ChangeNotification(this, "Undo");
		}

		public void ClearSection(string section)
		{
			if (_freadonly) return;
			// An empty section targets the Settings root itself, and RemoveAll also clears
			// attributes, so ClearSection("") drops the guid too; ClearSection("Window") empties
			// /Settings/Window but keeps the element.
			if (section.Length > 0) section = "/" + section;
			XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings" + section);
			if (node == null) return;
			node.RemoveAll();
			ChangeNotification(this, "ClearSection");
		}

		protected static XmlDocument CreateBasicXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
			doc.AppendChild(doc.CreateElement("Settings"));
			return doc;
		}

		public bool RemoveSection(string section)
		{
			if (_freadonly) return false;
			XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings/" + section);
			// The element is detached from its parent together with its content; true is returned
			// whether or not the section existed, and false only for a read-only instance.
			if (node != null)
			{
				node.RemoveAll();
				node.ParentNode?.RemoveChild(node);
				ChangeNotification(this, "RemoveSection");
			}
			return true;
		}

		public bool RemoveValue(string section, string name)
		{
			if (_freadonly) return false;
			XmlNode root = XmlDoc.DocumentElement;
			if (section.Length > 0) section = "/" + section;
			XmlNode node;
			try
			{
				// A path that is not valid XPath makes SelectSingleNode throw, which is reported
				// as false.
				node = root?.SelectSingleNode("/Settings" + section);
			}
			catch (Exception)
			{
				return false;
			}

			if (node == null) return false;
			((XmlElement) node).RemoveAttributeNode(name, "");
			ChangeNotification(this, "RemoveValue");
			return true;
		}

		private void CreateSections(string section)
		{
			if (_freadonly) return;
			XmlNode node = XmlDoc.DocumentElement?.SelectSingleNode("/Settings");
			if (node == null) return;
			// A path such as "A/B//C" yields the segments A, B and C; each level reuses the first
			// matching child or appends a new element, so existing sections are reused rather than
			// duplicated.
			string[] xSections = section.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string s in xSections)
			{
				node = node.SelectSingleNode(s) ?? node.AppendChild(XmlDoc.CreateElement(s));
			}
		}

		public XmlNode GetNode(string section, bool createIfNotExists = true)
		{
			XmlNode root = XmlDoc.DocumentElement;
			XmlNode ret = null;
			// Normalizes the path, so "Window/Main" and "/Window/Main" both become
			// "/Settings/Window/Main".
			if (section.Length > 0) section = "/" + section.TrimStart('/');
			// ReSharper disable once LocalizableElement
			string xsection = $"/Settings{section}";
			try
			{
				ret = root?.SelectSingleNode(xsection);
			}
			catch (Exception)
			{
				// A path that fails as XPath is still handed to CreateSections when creation is
				// allowed.
				if (createIfNotExists)
				{
					CreateSections(section);
					ret = root?.SelectSingleNode("/Settings" + section);
				}
			}

			if (ret != null) return ret;
			// CreateSections does nothing on a read-only instance, so a missing section then comes
			// back as null even when creation was requested.
			if (!createIfNotExists) return null;
			CreateSections(section);
			ret = root?.SelectSingleNode("/Settings" + section);
			return ret;
		}

		public Color ReadColor(string section, Color defaultValue, string attributename = null)
		{
			// The text is read with no default so ToColor decides the fallback; these non-nullable
			// overloads return defaultValue whenever no color results.
			Color? color = ReadString(section, null, attributename).ToColor(defaultValue);
			if (!color.HasValue) return defaultValue;
			return color.GetValueOrDefault();
		}

		public Color ReadColor(XmlNode section, Color defaultValue, string attributename = null)
		{
			Color? color = ReadString(section, null, attributename).ToColor(defaultValue);
			if (!color.HasValue) return defaultValue;
			return color.GetValueOrDefault();
		}

		public Color? ReadColor(string section, Color? defaultValue = null, string attributename = null)
		{
			// The nullable overloads return defaultValue, which may itself be null, when no color
			// is produced.
			Color? color = ReadString(section, null, attributename).ToColor(defaultValue);
			if (!color.HasValue) return defaultValue;
			return color;
		}

		public Color? ReadColor(XmlNode section, Color? defaultValue = null, string attributename = null)
		{
			Color? color = ReadString(section, null, attributename).ToColor(defaultValue);
			if (!color.HasValue) return defaultValue;
			return color;
		}

		public bool ReadBool(string section, bool defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToBool(defaultValue);
		}

		public DateTime ReadDateTime(string section, DateTime defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToDateTime(defaultValue);
		}

		public double ReadDouble(string section, double defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToDouble(defaultValue);
		}

		public float ReadFloat(string section, float defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToFloat(defaultValue);
		}

		public int ReadInt(string section, int defaultValue, string attributename = null, int? includingMin = null, int? includingMax = null)
		{
			return ReadString(section, null, attributename).ToInt(defaultValue, includingMin, includingMax);
		}

		public int ReadInt(string section, int defaultValue, int? includingMin, int? includingMax = null)
		{
			// Without an attribute name this reads the section's text, and the inclusive bounds
			// are forwarded to ToInt.
			return ReadString(section, null).ToInt(defaultValue, includingMin, includingMax);
		}

		public long ReadLong(string section, long defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToLong(defaultValue);
		}

		public short ReadShort(string section, short defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToShort(defaultValue);
		}

		public object ReadObject(string section, object defaultValue)
		{
			// Reads element text through ReadText, which creates the section when it is missing.
			return ReadText(section).ToObject(defaultValue);
		}

		public uint ReadUInt(string section, uint defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToUint(defaultValue);
		}

		public ulong ReadULong(string section, ulong defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToUlong(defaultValue);
		}

		public ushort ReadUShort(string section, ushort defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToUshort(defaultValue);
		}

		public decimal ReadDecimal(string section, decimal defaultValue, string attributename = null)
		{
			return ReadString(section, null, attributename).ToDecimal(defaultValue);
		}

		public Guid? ReadGuid(string section, Guid? defaultValue, string attributename = null)
		{
			Guid? guid = ReadString(section, null, attributename).ToGuid(defaultValue);
			if (!guid.HasValue) return defaultValue;
			return guid;
		}

		public Point ReadPoint(string section, Point defaultValue, string attibutename = null)
		{
			return ReadString(section, null, attibutename).ToPoint(defaultValue);
		}

		public Size ReadSize(string section, Size defaultValue, string attibutename = null)
		{
			return ReadString(section, null, attibutename).ToSize(defaultValue);
		}

		public string ReadString(string section, string defaultValue = null, string attributename = null, params object[] args)
		{
			// The section is looked up without creating it, so reading a missing section leaves
			// the document unchanged and returns defaultValue.
			XmlNode node = GetNode(section, false);
			return ReadString(node, defaultValue, attributename, false, args);
		}

		public string ReadString(string section, string defaultValue, string attributename, bool defaultValueForEmptyString = false, params object[] args)
		{
			XmlNode node = GetNode(section, false);
			return ReadString(node, defaultValue, attributename, defaultValueForEmptyString, args);
		}

		public string ReadString(XmlNode section, string defaultValue = null, string attributename = null, bool defaultValueForEmptyString = false, params object[] args)
		{
			string ret = defaultValue;
			// With no attribute name the element text is read, otherwise the attribute with that
			// exact qualified name; a null section falls into the attribute branch and yields
			// defaultValue.
			if (section != null && attributename == null) ret = ReadText(section, defaultValue, defaultValueForEmptyString);
			else
			{
				var att = section?.Attributes?.Cast<XmlAttribute>().FirstOrDefault(item => item.Name == attributename);
				if (att != null)
				{
					ret = att.Value;
					// An attribute that is present but empty returns "" unless
					// defaultValueForEmptyString is set.
					if (string.IsNullOrEmpty(ret) & defaultValueForEmptyString) ret = defaultValue;
				}
			}

			// Stored text acts as a format string when args are given, so "Size {0}" with the
			// argument 5 becomes "Size 5", and literal braces in stored text must be doubled.
			if (args.Length > 0 && !string.IsNullOrEmpty(ret)) ret = string.Format(ret, args);
			return ret;
		}

		public string ReadText(string section, string defaultValue = null, params object[] args)
		{
			// Unlike ReadString, the string overloads call GetNode with creation enabled, so
			// reading a missing section adds an empty element to the document.
			return ReadText(GetNode(section), defaultValue, false, args);
		}

		public string ReadText(string section, string defaultValue, bool defaultValueForEmptyString = false, params object[] args)
		{
			return ReadText(GetNode(section), defaultValue, defaultValueForEmptyString, args);
		}

		public string ReadText(XmlNode section, string defaultValue = null, bool defaultValueForEmptyString = false, params object[] args)
		{
			string ret = defaultValue;
			if (section != null)
			{
				// Text is decoded, so "x&lt;y" and "<![CDATA[x<y]]>" both yield "x<y". Content with
				// child elements is returned as raw InnerXml, with a leading CDATA wrapper removed.
				ret = (section.SelectSingleNode("*") == null ? section.InnerText : section.InnerXml).Trim();
				if (ret.IndexOf("<![CDATA[", StringComparison.Ordinal) == 0)
				{
					ret = ret.Remove(0, "<![CDATA[".Length);
					// The closing marker is removed only when it ends the string; otherwise only
					// the opening marker is stripped.
					if (ret.LastIndexOf("]]>", StringComparison.Ordinal) == ret.Length - "]]>".Length)
						ret = ret.Remove(ret.Length - "]]>".Length, "]]>".Length);
				}

				// When trimming leaves nothing, the untrimmed InnerXml is returned instead, so
				// whitespace-only content comes back as that whitespace.
				if (string.IsNullOrEmpty(ret)) ret = section.InnerXml;
			}

			// For a missing section or empty content, defaultValueForEmptyString selects
			// defaultValue; otherwise an empty element yields "".
			if (string.IsNullOrEmpty(ret) & defaultValueForEmptyString) ret = defaultValue;
			if (args.Length > 0 && !string.IsNullOrEmpty(ret)) ret = string.Format(ret, args);
			return ret;
		}

		public List<XmlNode> ReadSectionNodes(XmlNode section)
		{
			// ChildNodes includes text and comment nodes, so a section holding only text yields
			// one node that ReadSections reports as "#text"; a null section yields an empty list.
			return (section?.ChildNodes.Cast<XmlNode>().ToList()) ?? new List<XmlNode>();
		}

		public List<XmlNode> ReadSectionNodes(string section)
		{
			return ReadSectionNodes(GetNode(section, false));
		}

		/// <summary>
		/// Lists the names of the Settings root's children.
		/// </summary>
		public List<string> ReadSections() => ReadSections("");

		public List<string> ReadSections(string section)
		{
			return ReadSectionNodes(section).Select(item => item.Name).ToList();
		}

		public List<string> ReadSections(XmlNode section)
		{
			return ReadSectionNodes(section).Select(item => item.Name).ToList();
		}

		public bool WriteText(XmlNode section, string value)
		{
			if (_freadonly) return false;
			if (value == null) value = string.Empty;
			// Assigning InnerText replaces any child elements with a single text node; when the
			// text is already equal nothing is raised, but true is still returned.
			if (section.InnerText != value)
			{
				section.InnerText = value;
				ChangeNotification(this, "WriteText");
			}

			return true;
		}

		public bool WriteString(XmlNode section, string value, string attributename = null)
		{
			if (_freadonly) return false;
			if (value == null) value = string.Empty;
			if (attributename == null) return WriteText(section, value);
			// SetAttributeNode returns the existing attribute of that name or adds an empty one,
			// so the comparison below covers both cases.
			XmlAttribute att = ((XmlElement) section).SetAttributeNode(attributename, "");
			if (att.Value != value)
			{
				att.Value = value;
				ChangeNotification(this, "WriteString");
			}

			return true;
		}

		public bool WriteText(string section, string value)
		{
			return WriteText(GetNode(section), value);
		}

		public bool WriteString(string section, string value, string attributename = null)
		{
			return WriteString(GetNode(section), value, attributename);
		}

		public bool WriteUInt(string section, uint value, string attributename = null)
		{
			// The numeric, bool and date writers all format with the invariant culture, so the
			// stored text does not depend on the machine's locale.
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteUInt(XmlNode section, uint value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteULong(string section, ulong value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteULong(XmlNode section, ulong value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteUShort(string section, ushort value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteUShort(XmlNode section, ushort value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteBool(string section, bool value, string attributename = null)
		{
			// bool.ToString stores "True" or "False".
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteBool(XmlNode section, bool value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteColor(string section, Color value, string attributename = null)
		{
			// Stored as alpha, red, green and blue decimal components, so opaque red becomes
			// "255,255,0,0".
			return WriteString(section, $"{value.A},{value.R},{value.G},{value.B}", attributename);
		}

		public bool WriteColor(XmlNode section, Color value, string attributename = null)
		{
			return WriteString(section, $"{value.A},{value.R},{value.G},{value.B}", attributename);
		}

		public bool WriteDateTime(string section, DateTime value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteDateTime(XmlNode section, DateTime value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteDouble(string section, double value, string attributename = null)
		{
			// With the invariant culture, 1.5 is stored as "1.5" rather than "1,5".
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteDouble(XmlNode section, double value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteFloat(string section, float value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteFloat(XmlNode section, float value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteInt(string section, int value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteInt(XmlNode section, int value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteLong(string section, long value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteLong(XmlNode section, long value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteShort(string section, short value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteShort(XmlNode section, short value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteDecimal(string section, decimal value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteDecimal(XmlNode section, decimal value, string attributename = null)
		{
			return WriteString(section, value.ToString(CultureInfo.InvariantCulture), attributename);
		}

		public bool WriteGuid(string section, Guid? value, string attributename = null)
		{
			// A null guid becomes an empty string through WriteString's null handling, so the
			// element or attribute stays but is emptied.
			return WriteString(section, value.HasValue ? value.GetValueOrDefault().ToString() : null, attributename);
		}

		public bool WriteGuid(XmlNode section, Guid? value, string attributename = null)
		{
			return WriteString(section, value.HasValue ? value.GetValueOrDefault().ToString() : null, attributename);
		}

		public bool WritePoint(string section, Point value, string attributename = null)
		{
			// Point.ToString produces the form "{X=3,Y=4}".
			return WriteString(section, value.ToString(), attributename);
		}

		public bool WritePoint(XmlNode section, Point value, string attributename = null)
		{
			return WriteString(section, value.ToString(), attributename);
		}

		public bool WriteSize(string section, Size value, string attributename = null)
		{
			// A size is stored in the same point form, so 800 by 600 becomes "{X=800,Y=600}".
			return WriteString(section, new Point(value).ToString(), attributename);
		}

		public bool WriteSize(XmlNode section, Size value, string attributename = null)
		{
			return WriteString(section, new Point(value).ToString(), attributename);
		}

        public bool WriteObject(string section, object value)
        {
            // The object goes in as element text from ObjectToString, the form ReadObject reads
            // back, and GetNode creates the section if it is missing.
            return WriteText(section, value.ObjectToString());
        }

        public bool WriteObject(XmlNode section, object value)
        {
			return WriteText(section, value.ObjectToString());
		}
	}
}
