/*
 * Loads, saves, signs and verifies JSON files that hold a Data payload next to a Signature string.
 * Text read from disk is kept in RawData. A serialized snapshot of Data, taken at load or save
 * time, is compared with the current serialization to report unsaved changes. A file may be one
 * JSON object, a JSON array of such objects, or a compressed form behind a random noise prefix.
 * Loading or saving through the compressed path flags the instance so SaveAsync keeps that form.
 * Serialization sorts properties by name, so signing and change tracking see text that does not
 * depend on declaration order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

using NLog;

using TLS.Classes;
using TLS.Classes.Extensions;
using TLS.Classes.Json;
using TLS.Classes.Services;

namespace TLS.Classes.Json
{
    /// <summary>
    /// Shape used only to re-read a file's Data and Signature as text when verifying; with
    /// DataSignatureJsonConverter the Data object comes back as its JSON text rather than as T.
    /// </summary>
    public class DataSignatureFile
    {
        public string? Data { get; set; }
        public string? Signature { get; set; }
    }

    /// <summary>
    /// Reads any JSON value that targets a string as the text of its token, so a nested object
    /// arrives as its JSON rendering instead of failing to bind to string; writing defers to the
    /// serializer unchanged.
    /// </summary>
    public class DataSignatureJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            // JToken.ToString renders objects and arrays as indented JSON, while a plain string
            // value comes back without quotes, so Signature stays the bare string.
            return token.ToString();
        }

        public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }

    public class SignableJsonFile<T> : NotifyPropertyChanged, ISignableJsonFile
    {
        /// <summary>
        /// Length of the random prefix in compressed text: 11 hex characters from a GUID plus a '+'
        /// separator, stripped again by FromCompressedString.
        /// </summary>
        private const int NoiseLength = 12;
        /// <summary>
        /// Serialization of Data captured after load or save; UnsavedChanges compares it with the
        /// current serialization.
        /// </summary>
        private string? _unModifiedSerializedData;
        private T? _data;
        /// <summary>
        /// Set by LoadFromCompressedFileAsync and SaveToCompressedFileAsync so SaveAsync keeps
        /// writing the compressed form.
        /// </summary>
        private bool _isCompressedFile;

        public T? Data
        {
            get => _data;
            set
            {
                _data = value;
                OnPropertyChanged(nameof(Data));
            }
        }

        /// <summary>
        /// The Data setter only notifies on reassignment, so callers that mutate the object in
        /// place call this to refresh bindings.
        /// </summary>
        public void TriggerDataChangeNotify()
        {
            OnPropertyChanged(nameof(Data));
        }

        public string? Signature { get; set; }

        /// <summary>
        /// Exact text this instance was parsed from; VerifySignature checks against it, not against
        /// the in-memory Data.
        /// </summary>
        [JsonIgnore]
        public string? RawData { get; set; }

        [JsonIgnore]
        public bool ReadOnly { get; set; }

        [JsonIgnore]
        public bool HasValidSignature { get; private set; }

        /// <summary>
        /// Computed anew on every read, so each access costs a full serialization of Data.
        /// </summary>
        [JsonIgnore]
        public string? SerializedData => Serialize(Data);

        /// <summary>
        /// Whole object as written to disk: only Data and Signature, in that name order, since the
        /// other members are ignored.
        /// </summary>
        [JsonIgnore]
        public string Json => Serialize(this);

        [JsonIgnore]
        public string? FileName { get; set; }

        /// <summary>
        /// Plain text comparison with the snapshot, so reverting an edit clears the flag again;
        /// read-only files never report changes.
        /// </summary>
        [JsonIgnore]
        public bool UnsavedChanges => !ReadOnly && _unModifiedSerializedData != SerializedData;

        public static async Task<IEnumerable<SignableJsonFile<T>>> GetJsonFiles(string filename, JsonConverter[]? jsonConverters = null)
        {
            // Trim keeps surrounding whitespace from hiding the array brackets; an empty or
            // whitespace-only file makes First throw InvalidOperationException.
            string json = (await GetTextFromFileAsync(filename)).Trim();
            if (json.First() == '[' && json.Last() == ']')
            {
                // A top-level array is split into one object per element, and every element gets
                // the same file name.
                return DeserializeMultiple(json, jsonConverters).UpdateParallel(item => item.FileName = filename);
            }
            else
            {
                var single = Deserialize(json, jsonConverters);
                if (single != null)
                {
                    single.FileName = filename;
                    return new SignableJsonFile<T>[] { single };
                }
                else
                {
                    return Array.Empty<SignableJsonFile<T>>();
                }
            }
        }

        public async Task SaveToFileAsync(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }
            var content = Serialize(this);
            byte[] encodedText = Encoding.UTF8.GetBytes(content);
            FileStream fileStream;

            await using (fileStream = new(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, bufferSize: 4096, useAsync: true))
            {
                // OpenOrCreate does not truncate, so SetLength(0) clears the old contents; without
                // it a shorter write would leave trailing bytes from the previous file.
                fileStream.SetLength(0);
                await fileStream.WriteAsync(encodedText);
                // The snapshot is reset only after the write completes, so a failed write leaves
                // UnsavedChanges true.
                ResetUnsavedChanges();
            };
        }

        public async Task SaveAsync()
        {
            // Chooses the format the file was loaded or last saved in; FileName must already be
            // set by a load or an explicit save.
            if (_isCompressedFile)
            {
                await SaveToCompressedFileAsync(FileName!);
            }
            else
            {
                await SaveToFileAsync(FileName!);
            }
        }

        public async Task SaveToCompressedFileAsync(string filename)
        {
            var content = ToCompressedString();
            byte[] encodedText = Encoding.UTF8.GetBytes(content);
            FileStream fileStream;

            await using (fileStream = new(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, bufferSize: 4096, useAsync: true))
            {
                fileStream.SetLength(0);
                await fileStream.WriteAsync(encodedText);
                ResetUnsavedChanges();
            }
            // FileName is only updated after a successful write, so SaveAsync afterwards writes
            // compressed text to the compressed file's path.
            FileName = filename;
            _isCompressedFile = true;
        }

        public void CalculateSignature(string privateKeyXMLString)
        {
            // Signs the sorted, indented serialization of Data only, which is the text
            // VerifySignature later rebuilds from the saved file; the new signature reaches disk
            // only on the next save.
            Signature = CryptoHelper.SignString(SerializedData!, privateKeyXMLString);
        }

        public bool VerifySignature(string publicKeyXMLString)
        {
            // Without RawData, as for an instance built in memory, the previous result is returned
            // unchanged, which is false on a new instance.
            if (RawData != null)
            {
                // The converter turns the file's Data object back into indented JSON text, so
                // verification succeeds only when that rendering matches the text that was signed.
                var dataSignatureFile = JsonConvert.DeserializeObject<DataSignatureFile>(RawData, new DataSignatureJsonConverter());
                HasValidSignature = CryptoHelper.VerfifyString(dataSignatureFile?.Data, publicKeyXMLString, dataSignatureFile?.Signature);
            }
            return HasValidSignature;
        }

        public static SignableJsonFile<T>? LoadFromString(string json, JsonConverter[]? jsonConverters = null)
        {
            return Deserialize(json, jsonConverters);
        }

        public static async Task<SignableJsonFile<T>?> LoadFromFileAsync(string filename, JsonConverter[]? jsonConverters = null)
        {
            var data = LoadFromString(await GetTextFromFileAsync(filename), jsonConverters);
            if (data != null)
            {
                data.FileName = filename;
            }
            return data;
        }

        public static async Task<SignableJsonFile<T>?> LoadFromCompressedFileAsync(string filename, JsonConverter[]? jsonConverters = null)
        {
            // Reads the whole file as UTF-8 text; FromCompressedString drops the noise prefix
            // before decompressing.
            var data = FromCompressedString(await GetTextFromFileAsync(filename), jsonConverters);
            if (data != null)
            {
                data.FileName = filename;
                data._isCompressedFile = true;
            }
            return data;
        }

        protected static async Task<string> GetTextFromFileAsync(string filename)
        {
            // FileShare.None keeps any other handle, including another reader, from opening the
            // file while it is read.
            await using (FileStream stream = new(filename, FileMode.Open, FileAccess.Read, FileShare.None, bufferSize: 4096, useAsync: true))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return await reader.ReadToEndAsync();
            }
        }

        public void OpenContainingFolderInExplorer()
        {
            // A null FileName or a path with no directory part yields an empty string, and the
            // method returns without starting a process.
            string directoryPath = Path.GetDirectoryName(FileName) ?? string.Empty;
            if (string.IsNullOrEmpty(directoryPath)) return;
            Process.Start(new ProcessStartInfo
            {
                FileName = directoryPath,
                UseShellExecute = true // Ensures the file manager GUI is displayed
            });
        }

        public static async Task<SettingsType> GetTypeFromFile(string filename)
        {
            try
            {
                // Parsed dynamically so only Data.SettingsType is read without knowing T; the
                // value found there is cast to SettingsType.
                var data = JsonConvert.DeserializeObject<dynamic>(await GetTextFromFileAsync(filename));
                return (SettingsType)data.Data.SettingsType;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file, unparsable text or no Data.SettingsType, is
                // logged at Info level and reported as Unknown.
                LogService.Log(LogLevel.Info, e, filename);
                return SettingsType.Unknown;
            }
        }

        public void ResetUnsavedChanges()
        {
            // The notification is raised by hand because UnsavedChanges is computed and has no
            // setter.
            _unModifiedSerializedData = SerializedData;
            OnPropertyChanged(nameof(UnsavedChanges));
        }

        private static SignableJsonFile<T>? Deserialize(string json, JsonConverter[]? jsonConverters = null)
        {
            return JsonConvert
                .DeserializeObject<SignableJsonFile<T>>(json, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    MissingMemberHandling = MissingMemberHandling.Ignore,
                    Converters = jsonConverters ?? Array.Empty<JsonConverter>(),
                })
                .Update(item =>
                {
                    // The null check covers text that deserializes to null, such as the JSON
                    // literal null.
                    if (item != null)
                    {
                        // Keeping the exact input lets VerifySignature see the signed text as
                        // stored; taking the snapshot here makes a freshly loaded file report no
                        // unsaved changes.
                        item.RawData = json;
                        item._unModifiedSerializedData = item.SerializedData;
                    }
                });
        }

        private static IEnumerable<SignableJsonFile<T>> DeserializeMultiple(string json, JsonConverter[]? jsonConverters = null)
        {
            // With DataSignatureJsonConverter each array element is read as its own JSON text, so
            // [{...},{...}] becomes two strings, each parsed alone so its RawData holds only that
            // element.
            string[]? splittedJsonInstances = JsonConvert.DeserializeObject<string[]>(json, new DataSignatureJsonConverter());
            // A JSON null in place of the array yields no items, and elements that parse to null
            // are filtered out.
            return splittedJsonInstances != null
                ? splittedJsonInstances
                .Select(splittedJson =>
                    JsonConvert.DeserializeObject<SignableJsonFile<T>>(splittedJson, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        MissingMemberHandling = MissingMemberHandling.Ignore,
                        Converters = jsonConverters ?? Array.Empty<JsonConverter>(),
                    })
                    .Update(item =>
                    {
                        if (item != null)
                        {
                            item.RawData = splittedJson;
                            item._unModifiedSerializedData = item.SerializedData;
                        }
                    })
                ).Where(item => item != null)
                : Enumerable.Empty<SignableJsonFile<T>>();
        }

        private static string Serialize(object? data)
        {
            // Properties sorted by name and nulls omitted; signing and change tracking both rely
            // on this text being reproducible for the same data.
            return JsonConvert.SerializeObject(data, Formatting.Indented, new JsonSerializerSettings
            {
                ContractResolver = new OrderedContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            });
        }

        public string ToCompressedString()
        {
            // Worked example: a GUID in "n" format is 32 hex digits; the first 11 plus '+' make
            // the 12-character prefix, followed by the compressed Json text, so identical content
            // still yields different output.
            return Guid.NewGuid().ToString("n").Substring(0, NoiseLength - 1) + "+" + Json.CompressString();
        }

        public static SignableJsonFile<T>? FromCompressedString(string licenseString, JsonConverter[]? jsonConverters = null)
        {
            // Drops the first NoiseLength characters without checking them; text shorter than 12
            // characters throws ArgumentOutOfRangeException.
            var onlyData = licenseString[NoiseLength..];
            return LoadFromString(onlyData.DecompressString(), jsonConverters);
        }

        public void RefreshUnsavedChanges()
        {
            // Needed after Data changes in place, since no setter runs to signal that
            // UnsavedChanges may differ.
            OnPropertyChanged(nameof(UnsavedChanges));
        }
    }
}
