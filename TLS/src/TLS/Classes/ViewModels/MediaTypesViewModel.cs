/*
 * Provides a fixed, searchable catalogue of tape cartridge media codes for a picker. MediaType
 * holds one code with its description, a group key used for sorting and a visibility flag, and
 * MediaTypesViewModel builds the list once, sorted by group and then by code. Setting SearchText
 * recomputes the entries' visibility in place through UpdateParallel instead of building a new
 * collection, so the bound list keeps the same item objects while non-matching rows collapse.
 * SelectedMediaType is only stored and announced; nothing in this class reacts to it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.ViewModels.Shared;

namespace TLS.Classes.ViewModels;
/// <summary>
/// One catalogue entry. Visible starts at the enum default, which is Visibility.Visible, so every
/// entry shows until a search runs. Order is a plain auto-property without change notification and
/// serves only as the primary sort key when the list is built.
/// </summary>
public class MediaType(int order, string identifier, string description) : BaseViewModel
{
    private string _description = description;
    private string _identifier = identifier;
    private Visibility _visible;

    public int Order { get; set; } = order;

    public string Identifier
    {
        get => _identifier;
        set
        {
            if (_identifier == value)
                return;
            _identifier = value;
            OnPropertyChanged(nameof(Identifier));
        }
    }

    public string Description
    {
        get => _description;
        set
        {
            if (_description == value)
                return;
            _description = value;
            OnPropertyChanged(nameof(Description));
        }
    }

    public Visibility Visible
    {
        get => _visible;
        set
        {
            if (_visible == value)
                return;
            _visible = value;
            OnPropertyChanged(nameof(Visible));
        }
    }
}

public class MediaTypesViewModel : BaseViewModel
{
    private ObservableCollection<MediaType> _mediaTypes;
    private string _searchText;
    private MediaType _selectedMediaType;

    public MediaTypesViewModel()
    {
        // The setter runs while the field is still null, so it stores and announces the list, and
        // the outer assignment then writes the same reference. Sorting by Order and then
        // Identifier places the entries with Order 10 first and those with Order 90 last. Within a
        // group the default culture string comparison puts digits before letters, so in group 30
        // M8 sorts after LA instead of beside L8, and JV lands between JR and JW.
        _mediaTypes = MediaTypes =
            new ObservableCollection<
                MediaType>(
                       new List<MediaType>
                       {
                           new MediaType(10, "CU", "Universal Cleaning Cartridge"),
                           new MediaType(10, "C1", "Generation 1 Cleaning Cartridge"),
                           new MediaType(10, "C2", "Generation 2 Cleaning Cartridge"),
                           new MediaType(10, "C3", "Generation 3 Cleaning Cartridge"),
                           new MediaType(10, "C4", "Generation 4 Cleaning Cartridge"),
                           new MediaType(10, "C5", "Generation 5 Cleaning Cartridge"),
                           new MediaType(20, "JA", "IBM 3592 JA – Standard Data Cartridge – up to 640\u202FGB native, up to 1.9\u202FTB compressed"),
                           new MediaType(20, "JB", "IBM 3592 JB – Extended Data Cartridge – up to 1.6\u202FTB native, up to 4.8\u202FTB compressed"),
                           new MediaType(20, "JC", "IBM 3592 JC – Advanced Type C Data Cartridge – up to 7\u202FTB native, up to 21\u202FTB compressed"),
                           new MediaType(20, "JD", "IBM 3592 JD – Advanced Type D Read/Write Cartridge – up to 15\u202FTB native, up to 45\u202FTB compressed"),
                           new MediaType(20, "JE", "IBM 3592 JE – Advanced Type E Read/Write Cartridge – up to 20\u202FTB native, up to 54\u202FTB compressed"),
                           new MediaType(20, "JJ", "IBM 3592 JJ – Economy Cartridge – up to 128\u202FGB native, up to 384\u202FGB compressed"),
                           new MediaType(20, "JK", "IBM 3592 JK – Advanced Type C Economy Cartridge – up to 900\u202FGB native, up to 2.7\u202FTB compressed"),
                           new MediaType(20, "JL", "IBM 3592 JL – Advanced Type D Economy Cartridge – up to 3\u202FTB native, up to 9\u202FTB compressed"),
                           new MediaType(20, "JM", "IBM 3592 JM – Advanced Type E Economy Cartridge – up to 5\u202FTB native, up to 12\u202FTB compressed"),
                           new MediaType(20, "JR", "IBM 3592 JR – Economy WORM Cartridge – up to 128\u202FGB native, up to 384\u202FGB compressed"),
                           new MediaType(20, "JW", "IBM 3592 JW – WORM Cartridge – up to 640\u202FGB native, up to 1.9\u202FTB compressed"),
                           new MediaType(20, "JX", "IBM 3592 JX – Extended WORM Cartridge – up to 1.6\u202FTB native, up to 4.8\u202FTB compressed"),
                           new MediaType(20, "JY", "IBM 3592 JY – Advanced Type C WORM Cartridge – up to 7\u202FTB native, up to 21\u202FTB compressed"),
                           new MediaType(20, "JZ", "IBM 3592 JZ – Advanced Type D WORM Cartridge – up to 15\u202FTB native, up to 45\u202FTB compressed"),
                           new MediaType(20, "JV", "IBM 3592 JV – Advanced Type E WORM Cartridge – up to 20\u202FTB native, up to 54\u202FTB compressed"),
                           new MediaType(30, "L1", "LTO-1 - DATA - 100\u202FGB native, 200\u202FGB compressed"),
                           new MediaType(30, "L2", "LTO-2 - DATA - 200\u202FGB native, 400\u202FGB compressed"),
                           new MediaType(30, "L3", "LTO-3 - DATA - 400\u202FGB native, 800\u202FGB compressed"),
                           new MediaType(30, "L4", "LTO-4 - DATA - 800\u202FGB native, 1.6\u202FTB compressed"),
                           new MediaType(30, "L5", "LTO-5 - DATA - 1.5\u202FTB native, 3.0\u202FTB compressed"),
                           new MediaType(30, "L6", "LTO-6 - DATA - 2.5\u202FTB native, 6.25\u202FTB compressed"),
                           new MediaType(30, "L7", "LTO-7 - DATA - 6.0\u202FTB native, 15.0\u202FTB compressed"),
                           new MediaType(30, "M8", "LTO-8 - DATA - Type M 9.0\u202FTB native, 22.5\u202FTB compressed"),
                           new MediaType(30, "L8", "LTO-8 - DATA - 12.0\u202FTB native, 30.0\u202FTB compressed"),
                           new MediaType(30, "L9", "LTO-9 - DATA - 18.0\u202FTB native, 45.0\u202FTB compressed"),
                           new MediaType(30, "LA", "LTO-10 - DATA - 30.0\u202FTB native, 75.0\u202FTB compressed"),
                           new MediaType(40, "LR", "LTO-1 - WORM - 100\u202FGB native, 200\u202FGB compressed"),
                           new MediaType(40, "LS", "LTO-2 - WORM - 200\u202FGB native, 400\u202FGB compressed"),
                           new MediaType(40, "LT", "LTO-3 - WORM - 400\u202FGB native, 800\u202FGB compressed"),
                           new MediaType(40, "LU", "LTO-4 - WORM - 800\u202FGB native, 1.6\u202FTB compressed"),
                           new MediaType(40, "LV", "LTO-5 - WORM - 1.5\u202FTB native, 3.0\u202FTB compressed"),
                           new MediaType(40, "LW", "LTO-6 - WORM - 2.5\u202FTB native, 6.25\u202FTB compressed"),
                           new MediaType(40, "LX", "LTO-7 - WORM - 6.0\u202FTB native, 15.0\u202FTB compressed"),
                           new MediaType(40, "LY", "LTO-8 - WORM - 12.0\u202FTB native, 30.0\u202FTB compressed"),
                           new MediaType(40, "LZ", "LTO-9 - WORM - 18.0\u202FTB native, 45.0\u202FTB compressed"),
                           new MediaType(40, "LH", "LTO-10 - WORM - 30.0\u202FTB native, 75.0\u202FTB compressed"),
                           new MediaType(90, "LB", "Reserved for future LTO generation"),
                           new MediaType(90, "LC", "Reserved for future LTO generation"),
                           new MediaType(90, "LD", "Reserved for future LTO generation"),
                           new MediaType(90, "LE", "Reserved for future LTO generation"),
                           new MediaType(90, "LF", "Reserved for future LTO generation"),
                           new MediaType(90, "LG", "Reserved for future LTO generation"),
                           new MediaType(90, "LJ", "Reserved for future LTO generation"),
                           new MediaType(90, "LK", "Reserved for future LTO generation"),
                           new MediaType(90, "LL", "Reserved for future LTO generation"),
                           new MediaType(90, "LM", "Reserved for future LTO generation"),
                           new MediaType(90, "LN", "Reserved for future LTO generation"),
                           new MediaType(90, "LP", "Reserved for future LTO generation")
                       }.OrderBy(item => item.Order).ThenBy(item => item.Identifier));
    }

    /// <summary>
    /// SearchText filters through the field this setter writes, so after a replacement the new list
    /// is the one that gets searched.
    /// </summary>
    public ObservableCollection<MediaType> MediaTypes
    {
        get => _mediaTypes;
        set
        {
            if (_mediaTypes == value)
                return;
            _mediaTypes = value;
            OnPropertyChanged(nameof(MediaTypes));
        }
    }

    public string SearchText
    {
        get => _searchText;
        set
        {
            if (_searchText == value)
                return;
            _searchText = value;
            OnPropertyChanged(nameof(SearchText));
            // Runs after the change is announced; a null or empty text makes SearchFunction return
            // true, which makes every entry visible again.
            _mediaTypes.UpdateParallel(item => item.Visible = SearchFunction(item) ? Visibility.Visible : Visibility.Collapsed);
        }
    }

    /// <summary>
    /// Only stored and announced here.
    /// </summary>
    public MediaType SelectedMediaType
    {
        get => _selectedMediaType;
        set
        {
            if (_selectedMediaType == value)
                return;
            _selectedMediaType = value;
            OnPropertyChanged(nameof(SelectedMediaType));
        }
    }

    private bool SearchFunction(MediaType mediaType)
    {
        // Null or empty text matches every entry.
        if (string.IsNullOrEmpty(SearchText))
            return true;
        // The search text is wrapped in '*' on both sides, turned into a pattern by
        // WildCardToRegular and matched case-insensitively, first against the identifier and, only
        // if that fails, against the description.
        return Regex.IsMatch(mediaType.Identifier, ("*" + SearchText + "*").WildCardToRegular(), RegexOptions.IgnoreCase)
               || Regex.IsMatch(mediaType.Description, ("*" + SearchText + "*").WildCardToRegular(), RegexOptions.IgnoreCase);
    }
}
