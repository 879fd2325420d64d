using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using TLS.Classes.Json;
using TLS.Classes.Licensing;
using TLS.XAML;

namespace TLS.Classes;

/// <summary>
/// Program-wide values and state, the counterpart of the WinForms program's Program class.
/// </summary>
public static class Statics
{
    public static string Pk =>
        "PERTQUtleVZhbHVlPjxQPnJwREd4VEhBTUFSTkRQaUo1emE4c1lnZjd0cXZwWFV2TmlHRVppV0FhMVcxOHF2aE5MbzFWYVhyUll5WUtSWTBodjJKK2ExQktPUnR6YnMzNW5zK2dJZWloOE9pTjZhWWx6M2xxSUJQaDd1WlB6UWE5SDIvUm9WZDV1WGpCZVdtQk9uaWM5MDlVeDZTU1VGbWpWY3M1aW5sbVBzYmIreGVRd3hVUkpvZW52MD08L1A+PFE+Z2VIOXU3blpKQXQ5MC8zcVJwMllacWxoMVZFPTwvUT48Rz5LNy9VdUVpdVg3TzJJa2FsdDFyYmRnaDFjaVJsMm9BN3FSbnkvRGdBM2tmR3E4TzFHVVd3OWR4OXRRNldLTFl3YXAwS2pGaVZndXAwdXIxdlpJSWJGMG44MmhXSUtRbVh4UkNUTGpNMkFCVWtCd3RNNmkwS2hiN3kwekcyU0RSb3NEazRZdEZtL1ZjajlaTGFZYkVqMTJlMWJPRjVWUHMzczltWVZFcEgwSHc9PC9HPjxZPkwxMCtPVFJjWlNYNWpEUCtIa0hSNVpiM0lvd2FFZ0h5TVl3WU5MZCtIWXkrZkZQZmM5VVcxQUZ6aXQzU1VZc3hxNXhubEEwVjQrbzRFRmxncExvYisvNTZWSWRoNmF2R3NpeDJFT2NCZkNWdWp6VExyY0FIVUVRQXpqYmJsSWd4THJ1WXFOZzFkVUZCalBPekNKeUlyRXNMcnlNc01uUDRSRkhTN1IyMlE5MD08L1k+PFNlZWQ+dkV4QnBzS0NkVkZtTDJlTWlmeWJlQTlxSDFNPTwvU2VlZD48UGdlbkNvdW50ZXI+b1E9PTwvUGdlbkNvdW50ZXI+PC9EU0FLZXlWYWx1ZT4=";

    private static string Website => "https://www.product-site.example";

    public static string UpgradeWesbite => Website + "/Upgrade";

    public static string OrderWesbite => Website + "/Order";

    public static string DocumentationWesbite => "https://www.product-site.example/documentation";

    /// <summary>
    /// {0} is the product name and {1} is the version, filled in with string.Format.
    /// TAPELABELS_UPDATE_URL, when set, replaces the address.
    /// </summary>
    public static string UpdateUrl => Environment.GetEnvironmentVariable("TAPELABELS_UPDATE_URL") ??
                                      "https://products.vendor.example/update/?product={0}&version={1}&source=Program";

    public static string ErrorUrl => Environment.GetEnvironmentVariable("TAPELABELS_ERROR_URL") ?? "https://products.vendor.example/errorreport/";

    public static string RawVersion => AssemblyFileVersion.Version;

    /// <summary>
    /// The first part of the version, which is the year (e.g. "2025").
    /// </summary>
    public static string YearVersion => RawVersion.Split('.')[0];

    public static string Version => "Version " + RawVersion;

    public static string ProgramName => Flavor.Name;

    /// <summary>
    /// Everything except ASCII letters is removed, so "Label Maker 2" gives "LabelMaker".
    /// </summary>
    public static string UpdateName => Regex.Replace(ProgramName, "[^A-Za-z]", string.Empty);

    public static string ExeFileName => Environment.ProcessPath ?? Assembly.GetExecutingAssembly().Location;

    /// <summary>
    /// SHA-256 of the executable as a hex string.
    /// </summary>
    public static string ExeFileHash
    {
        get
        {
            using var stream = File.OpenRead(ExeFileName);
            return Convert.ToHexString(SHA256.HashData(stream));
        }
    }

    /// <summary>
    /// Path of the executable's folder, ending with one separator.
    /// </summary>
    public static string ExePathName => Path.GetDirectoryName(ExeFileName)?.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

    /// <summary>
    /// Our AppData folder ("ProgramName YearVersion"); it is created on every read and the result ends with one separator.
    /// </summary>
    public static string AppDataPathName
    {
        get
        {
            var invalid = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            var appname = Regex.Replace(ProgramName + " " + YearVersion, "[" + invalid + "]+", "");
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appname);
            Directory.CreateDirectory(path);
            return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }
    }

    public static string LogFileName => AppDataPathName + "log.txt";

    /// <summary>
    /// All license files, those in AppData first, then those next to the executable.
    /// </summary>
    public static List<string> LicenseFileNames
    {
        get
        {
            var licenses = new List<string>();
            licenses.AddRange(Directory.GetFiles(AppDataPathName, "*.li3"));
            licenses.AddRange(Directory.GetFiles(ExePathName, "*.li3"));
            return licenses;
        }
    }

    public static bool Licensed { get; set; }

    public static Edition MaxEdition { get; set; } = Edition.Trial;

    public static List<JsonLicense> ActiveLicenses { get; set; } = [];

    public const string SupportedCharactersNumbers = "0123456789";
    public const string SupportedCharactersLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ ";

    /// <summary>
    /// The Code 39 characters a label may hold; it is placed inside regex character classes, so it holds no ], \ or -.
    /// </summary>
    private const string SupportedCharacters = SupportedCharactersNumbers + SupportedCharactersLetters + ".$/+%";
    public const string SupportedCharactersRegexPattern = "^[" + SupportedCharacters + "]+$";

    /// <summary>
    /// Masks filled in by InfoLabelStatics.GetInfoLabelText for the PDF's metadata.
    /// </summary>
    public const string PdfDocumentInfo = "{lc} labels from {fl} to {ll} on {tn}, offset {ol} / {ot}, {dt}";
    public const string PdfDocumentInfoTitle = "Labels {fl} - {ll}";

    public static SplashWindow? SplashScreen { get; set; }

    public static SignableJsonFile<UserSettings>? UserSettingsFile { get; set; }

    /// <summary>
    /// The loaded user settings; defaults until the settings file has been loaded.
    /// </summary>
    public static UserSettings UserSettings => UserSettingsFile?.Data ?? (_defaultUserSettings ??= new UserSettings());

    private static UserSettings? _defaultUserSettings;
}
