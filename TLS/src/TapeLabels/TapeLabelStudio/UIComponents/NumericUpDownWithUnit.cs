using System;
using System.Windows.Forms;

namespace TapeLabelStudio.UIComponents
{
    /// <summary>
    /// NumericUpDown that shows Unit after the number, for example "2.5 mm".
    /// </summary>
    public class NumericUpDownWithUnit : NumericUpDown
    {
        public string Unit { get; set; }

        protected override void ValidateEditText()
        {
            // The base class would parse the text with the unit in it and fail, so typed text is
            // parsed here; text that is no number is replaced by the current value.
            if (UserEdit && decimal.TryParse((string.IsNullOrEmpty(Unit) ? Text : Text.Replace(Unit, "")), out decimal typed))
            {
                UserEdit = false;
                Value = Math.Max(Minimum, Math.Min(Maximum, typed));
            }
            UserEdit = false;
            UpdateEditText();
        }

        protected override void UpdateEditText()
        {
            string text = Value.ToString("F" + DecimalPlaces) + " " + Unit;
            // ChangingText is cleared by the text change it announces, so it is set only when the
            // text will change; else it would swallow the user's next edit.
            if (Text == text) return;
            ChangingText = true;
            Text = text;
        }
    }
}
