/*
 * Adds per-language version, author and name fields to a BaseSettings class. Among members
 * declared here, only MetaData is marked for Json.NET under the opt-in rule. Reads walk a chain of
 * older keys up to the per-language Meta entry, and writes target that entry while removing the
 * older English keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TapeLabelStudioLegacySupport.XmlSettings;

namespace TapeLabelStudioLegacySupport.XmlSettings
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TLSXMLSettings<T>: BaseSettings<T> where T : TLSXMLSettings<T>, new()
    {
        [JsonProperty]
        public List<LegacyMetaData> MetaData { get; set; } = new List<LegacyMetaData>();

        /// <summary>
        /// Each read takes the previous result as its default, so later keys win: Template
        /// (lower-cased field), Scheme field_en, Scheme field_languageCode, Meta/en/field,
        /// Meta/languageCode/field. For "Author" and "de", Meta/de/Author beats Meta/en/Author.
        /// </summary>
        protected string? ReadMeta(string field , string languageCode)
        {
            string? template = ReadString("Template", string.Empty, field.ToLower());
            var schemeEnglish = ReadString("Scheme", template, field + "_en");
            string? schemeLocalized = ReadString("Scheme", schemeEnglish, field + "_" + languageCode);
            string? metaEnglish = ReadString("Meta/en/" + field, schemeLocalized);
            return ReadString("Meta/" + languageCode + "/" + field, metaEnglish);
        }

        protected bool WriteMeta(string field, string languageCode, string? value)
        {
            // Writing a non-English value first seeds an empty English slot with the English value
            // ReadMeta finds (or this value if none), so dropping the older keys below loses nothing.
            if (languageCode != "en" &&
                string.IsNullOrEmpty(ReadString("Meta/en/" + field)))
            {
                string? english = ReadMeta(field, "en");
                WriteString("Meta/en/" + field, string.IsNullOrEmpty(english) ? value : english);
            }

            RemoveValue("Scheme", field + "_en");
            RemoveValue("Template", field + "_en");
            // Returns WriteString's result, though the Set* wrappers below discard it.
            return WriteString("Meta/" + languageCode + "/" + field, value);
        }

        public string? GetVersion(string languageCode) => ReadMeta("Version", languageCode);

        public void SetVersion(string languageCode, string? value) => WriteMeta("Version", languageCode, value);

        public string? GetAuthor(string languageCode) => ReadMeta("Author", languageCode);

        public void SetAuthor(string languageCode, string? value) => WriteMeta("Author", languageCode, value);

        public string? GetName(string languageCode) => ReadMeta("Name", languageCode);

        public void SetName(string languageCode, string? value) => WriteMeta("Name", languageCode, value);
    }
}
