/*
 * Represents a border style file as settings plus eight border objects, four sides and four
 * corners, which read and write through this instance using their position name in the key path.
 * The border objects are created after loading and again after cloning, because each keeps a
 * reference to the settings it was built with. Loading also collects one metadata entry per
 * language section under Meta.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TapeLabelStudioLegacySupport.XmlSettings;

namespace TapeLabelStudioLegacySupport.BorderStyle;

/// <summary>
/// Names are used verbatim in key paths, so TopLeftCorner gives
/// BorderStyle/Border/TopLeftCorner/Size.
/// </summary>
public enum LegacyBorderStylePosition
{
    Top,
    Right,
    Bottom,
    Left,
    TopLeftCorner,
    TopRightCorner,
    BottomLeftCorner,
    BottomRightCorner
}

public enum LegacyBorderCornerStyleType
{
    DrawnEdge,
    CropMarkCross,
    CropMarkDot,
    CropMarkEdgesInsideOut,
    CropMarkEdgesOutsideIn
}

[JsonObject(MemberSerialization.OptIn)]
public class TLSXMLBorderStyle : TLSXMLSettings<TLSXMLBorderStyle>
{
    [JsonProperty]
    public LegacyBorderStyle TopBorder { get; set; }

    [JsonProperty]
    public LegacyBorderStyle RightBorder { get; set; }

    [JsonProperty]
    public LegacyBorderStyle BottomBorder { get; set; }

    [JsonProperty]
    public LegacyBorderStyle LeftBorder { get; set; }

    [JsonProperty]
    public LegacyBorderCornerStyle TopLeftCorner { get; set; }

    [JsonProperty]
    public LegacyBorderCornerStyle TopRightCorner { get; set; }

    [JsonProperty]
    public LegacyBorderCornerStyle BottomLeftCorner { get; set; }

    [JsonProperty]
    public LegacyBorderCornerStyle BottomRightCorner { get; set; }

    protected override void AfterClone()
    {
        base.AfterClone();

        // Fresh border objects bind to this instance and start with empty caches, so their values
        // come from the clone's own settings.
        CreateBorders();
    }

    private void CreateBorders()
    {
        TopBorder = new LegacyBorderStyle(LegacyBorderStylePosition.Top, this);
        RightBorder = new LegacyBorderStyle(LegacyBorderStylePosition.Right, this);
        BottomBorder = new LegacyBorderStyle(LegacyBorderStylePosition.Bottom, this);
        LeftBorder = new LegacyBorderStyle(LegacyBorderStylePosition.Left, this);

        TopLeftCorner = new LegacyBorderCornerStyle(LegacyBorderStylePosition.TopLeftCorner, this);
        TopRightCorner = new LegacyBorderCornerStyle(LegacyBorderStylePosition.TopRightCorner, this);
        BottomRightCorner = new LegacyBorderCornerStyle(LegacyBorderStylePosition.BottomRightCorner, this);
        BottomLeftCorner = new LegacyBorderCornerStyle(LegacyBorderStylePosition.BottomLeftCorner, this);
    }

    public static async Task<TLSXMLBorderStyle> FromFileAsync(string filename)
    {
        // Borders are created only after the base load returns, so they read the loaded settings.
        var ret = await BaseSettings<TLSXMLBorderStyle>.FromFileAsync(filename);

        ret.CreateBorders();

        var metaLanguages = ret.ReadSections("Meta");
        // When there are no Meta sections, metadata is built for en and de anyway.
        if (!metaLanguages.Any())
        {
            metaLanguages = new() { "en", "de" };
        }

        ret.MetaData = metaLanguages.Select(item => new LegacyMetaData
        {
            Language = item,
            Author = ret.GetAuthor(item),
            Name = ret.GetName(item),
            Version = ret.GetVersion(item)
        }).ToList();

        return ret;
    }
}
