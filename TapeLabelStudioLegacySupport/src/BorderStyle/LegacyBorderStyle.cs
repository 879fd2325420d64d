/*
 * Holds the line settings for one side of a border. Color, width and dash style are read lazily
 * from shared settings under keys such as BorderStyle/Border/Top/Color, and each value is cached.
 * Setters write through first and update the cache only when the write succeeds. They then drop
 * the cached Pen so the next Pen access rebuilds it from current values.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;

namespace TapeLabelStudioLegacySupport.BorderStyle;

[JsonObject(MemberSerialization.OptIn)]
public class LegacyBorderStyle
{
    private DashStyle? _fDashStyle;
    private Color? _fColor;
    private Pen _fPen;
    private double? _fWidth;

    protected TLSXMLBorderStyle Settings;
    protected LegacyBorderStylePosition Position;

    public LegacyBorderStyle(LegacyBorderStylePosition position, TLSXMLBorderStyle settings)
    {
        Settings = settings;
        Position = position;
    }

    /// <summary>
    /// Chaining to the first constructor sets Settings and Position before the setters below write
    /// the copied values.
    /// </summary>
    public LegacyBorderStyle(LegacyBorderStyle copyFrom, LegacyBorderStylePosition position,
        TLSXMLBorderStyle settings) : this(position, settings)
    {
        Color = copyFrom.Color;
        Width = copyFrom.Width;
        DashStyle = copyFrom.DashStyle;
    }

    public Color Color
    {
        get
        {
            // Color is not marked JsonProperty, so opt-in serialization leaves it out. The
            // fallback is the scheme's border Color, then black.
            return _fColor ??= (
                Settings.ReadColor($"BorderStyle/Border/{Position}/Color",
                    Settings.ReadColor("Scheme/Border", Color.Black, "Color")));
        }
        set
        {
            if (!Settings.WriteColor($"BorderStyle/Border/{Position}/Color", value))
            {
                return;
            }

            _fColor = value;
            _fPen = null;
        }
    }

    [JsonProperty]
    public double Width
    {
        get
        {
            return (double)(_fWidth ?? (_fWidth =
                Settings.ReadDouble($"BorderStyle/Border/{Position}/Width",
                    Settings.ReadDouble("Scheme/Border", 1d, "Width"))));
        }
        set
        {
            if (!Settings.WriteDouble($"BorderStyle/Border/{Position}/Width", value))
            {
                return;
            }

            _fWidth = value;
            _fPen = null;
        }
    }

    [JsonProperty]
    public DashStyle DashStyle
    {
        get
        {
            // The value is clamped to 0..4, Solid through DashDotDot, so a stored 7 becomes
            // DashDotDot and -1 becomes Solid.
            return _fDashStyle ??= (
                (DashStyle)Math.Max(0, Math.Min(4,
                    Settings.ReadInt($"BorderStyle/Border/{Position}/Style",
                        Settings.ReadInt("Scheme/Border", default, "Style")))));
        }
        set
        {
            if (!Settings.WriteDouble($"BorderStyle/Border/{Position}/Style", (int)value))
            {
                return;
            }

            _fDashStyle = value;
            _fPen = null;
        }
    }

    /// <summary>
    /// The Pen is built on first access and reused until a setter clears it.
    /// </summary>
    public Pen Pen => _fPen ?? (_fPen = new Pen(Color, (float)Width) { DashStyle = DashStyle });
}
