/*
 * Describes one border corner: on top of the inherited line settings it adds a size and a corner
 * style. Each value is read lazily from the shared settings under a key named after the corner's
 * position, and is cached until a successful write replaces it.
 */
using Newtonsoft.Json;

namespace TapeLabelStudioLegacySupport.BorderStyle;

[JsonObject(MemberSerialization.OptIn)]
public class LegacyBorderCornerStyle : LegacyBorderStyle
{
    private LegacyBorderCornerStyleType? _fBorderCornerStyleType;
    private float? _fSize;

    public LegacyBorderCornerStyle(LegacyBorderStylePosition position, TLSXMLBorderStyle settings) : base(position,
        settings)
    {
    }

    /// <summary>
    /// Copies size and corner type through the setters, so they are written to the new settings
    /// object under the new position's keys.
    /// </summary>
    public LegacyBorderCornerStyle(LegacyBorderCornerStyle copyFrom, LegacyBorderStylePosition position,
        TLSXMLBorderStyle settings) : base(copyFrom, position, settings)
    {
        Size = copyFrom.Size;
        BorderCornerStyleType = copyFrom.BorderCornerStyleType;
    }

    [JsonProperty]
    public float Size
    {
        get
        {
            // The scheme-wide Radius read, which defaults to 1, is passed as the fallback for the
            // position-specific Size key.
            return (float)(_fSize ?? (_fSize =
                Settings.ReadFloat($"BorderStyle/Border/{Position}/Size",
                    Settings.ReadFloat("Scheme/Border", 1f, "Radius"))));
        }
        set
        {
            if (!Settings.WriteFloat($"BorderStyle/Border/{Position}/Size", value))
            {
                return;
            }

            _fSize = value;
        }
    }

    [JsonProperty]
    public LegacyBorderCornerStyleType BorderCornerStyleType
    {
        get
        {
            // The stored integer is cast straight to the enum, and the fallback 0 maps to
            // DrawnEdge.
            return _fBorderCornerStyleType ??= (
                (LegacyBorderCornerStyleType)Settings.ReadInt($"BorderStyle/Border/{Position}/CornerStyle", default));
        }
        set
        {
            if (!Settings.WriteInt($"BorderStyle/Border/{Position}/CornerStyle", (int)value))
            {
                return;
            }

            _fBorderCornerStyleType = value;
        }
    }
}
