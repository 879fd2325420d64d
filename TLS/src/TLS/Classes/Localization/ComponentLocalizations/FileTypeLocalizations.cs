/*
 * Keeps the captions for file type filters as plain strings. On every read, the TLS, ZIP, PDF and
 * ALL getters pass the stored text through VariableResolver.ResolveVariables and then CleanupText.
 * Their setters store and compare the unresolved text, while ImageFiles returns its text
 * unchanged.
 */
using TLS.Classes.Extensions;

namespace TLS.Classes.Localization.ComponentLocalizations;

public class FileTypeLocalizations : BaseLocalization
{
    private string _all = "All Files";
    private string _pdf = "PDF Files";
    /// <summary>
    /// The brace placeholder is left for VariableResolver to substitute when TLS is read. Assigning
    /// a value read back from the getter stores already-resolved text in place of the placeholder.
    /// </summary>
    private string _tls = "{PN} Files";
    private string _zip = "Zipped Files";
    private string _imageFiles = "Image Files";

    public string ImageFiles
    {
        get => _imageFiles;
        set
        {
            if (_imageFiles == value) return;

            _imageFiles = value;
            OnPropertyChanged(nameof(ImageFiles));
        }
    }

    public string TLS
    {
        // Resolution runs on every read, and no notification is raised when only the resolver's
        // output would differ.
        get => VariableResolver.ResolveVariables(_tls).CleanupText();
        set
        {
            if (_tls == value) return;

            _tls = value;
            OnPropertyChanged(nameof(TLS));
        }
    }

    public string ZIP
    {
        get => VariableResolver.ResolveVariables(_zip).CleanupText();
        set
        {
            if (_zip == value) return;

            _zip = value;
            OnPropertyChanged(nameof(ZIP));
        }
    }

    public string PDF
    {
        get => VariableResolver.ResolveVariables(_pdf).CleanupText();
        set
        {
            if (_pdf == value) return;

            _pdf = value;
            OnPropertyChanged(nameof(PDF));
        }
    }

    public string ALL
    {
        get => VariableResolver.ResolveVariables(_all).CleanupText();
        set
        {
            if (_all == value) return;

            _all = value;
            OnPropertyChanged(nameof(ALL));
        }
    }
}
