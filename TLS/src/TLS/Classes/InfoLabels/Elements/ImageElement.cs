/*
 * Holds an embedded image as a Base64 string for {IMG:...} placeholders and reports the space it
 * takes on a label. Bytes decodes Data on every read. Width and Height choose among three modes:
 * Custom returns the stored dimensions, InLine takes its height from the line rectangle and scales
 * the width to keep the aspect ratio, and Original uses the image's own size in points. Setting
 * Data seeds the custom dimensions from the image while they are still zero. Edit works on a copy
 * and writes the values back only when the dialog is saved.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PdfSharp.Drawing;
using TLS.Classes.Labels;
using TLS.Classes.ViewModels;
using TLS.Properties;
using TLS.XAML;

namespace TLS.Classes.InfoLabels.Elements
{
	[UsedImplicitly]
	public class ImageElement : BasicInfoLabelElement, IInfoLabelImageElement, IEditableInfoLabelElement
	{
		private double _customHeight;
		private double _customWidth;

		private string _data;

		private ImageElementSize _size = ImageElementSize.Original;

		public override string DisplayName { get; set; }
		public override bool IsEditable => true;

		public double Width(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			// A missing or non-Base64 Data makes Bytes null, so the element takes no space in any
			// mode.
			if (Bytes == null) return 0;
			if (Size == ImageElementSize.Custom) return CustomWidth;

			// The image is decoded from the bytes again on every call, because nothing is cached.
			var imageResource = XImage.FromStream(new MemoryStream(Bytes));
			// Example: a 200×100-point image on a 14-point line gives 200 / 100 × 14 = 28 points
			// of width.
			if (Size == ImageElementSize.InLine) return imageResource.PointWidth / imageResource.PointHeight * Height(d, g, f, r);

			//Original
			return imageResource.PointWidth;
		}

		public double Height(LabelDocument d, XGraphics g, XFont f, XRect r)
		{
			if (Bytes == null) return 0;
			if (Size == ImageElementSize.Custom) return CustomHeight;

			// In InLine mode the height comes from the layout rectangle rather than the image, and
			// an empty rectangle yields a fixed 12 points.
			if (Size == ImageElementSize.InLine)
			{
				// XRect.IsEmpty => PdfPreview
				return r.IsEmpty ? 12 : r.Height;
			}

			var imageResource = XImage.FromStream(new MemoryStream(Bytes));
			//Original
			return imageResource.PointHeight;
		}

		/// <summary>
		/// The preview passes null graphics and font. This works because no sizing mode here reads
		/// g or f, and the empty rectangle selects the 12-point InLine height.
		/// </summary>
		public double PreviewWidth => Width(null, null, null, XRect.Empty);

		public double PreviewHeight => Height(null, null, null, XRect.Empty);

		[DataMember]
		public double CustomHeight
		{
			get => _customHeight;
			set
			{
				// Changes smaller than 0.01 are ignored. A null property name tells WPF bindings
				// that all properties changed, so PreviewWidth and PreviewHeight refresh as well.
				if (Math.Abs(_customHeight - value) < .01) return;
				_customHeight = value;
				OnPropertyChanged(null);
			}
		}

		[DataMember]
		public double CustomWidth
		{
			get => _customWidth;
			set
			{
				if (Math.Abs(_customWidth - value) < .01) return;
				_customWidth = value;
				OnPropertyChanged(null);
			}
		}

		[DataMember]
		[JsonConverter(typeof(StringEnumConverter))]
		public ImageElementSize Size
		{
			get => _size;
			set
			{
				if (_size == value) return;
				_size = value;
				OnPropertyChanged(null);
			}
		}

		public string RegexPattern => @"({img:.*?})";

		public RegexOptions RegexOptions => RegexOptions.IgnoreCase;

		public string GetValue(LabelDocument labelDocument)
		{
			return "[Image]";
		}

		public string Type => nameof(ImageElement);

		[DataMember]
		public string Data
		{
			get => _data;
			set
			{
				if (_data == value) return;
				_data = value;

				// Only zero dimensions are filled in, so sizes already set survive a new image. In
				// the default Original mode a 200×100-point image seeds CustomWidth 200 and
				// CustomHeight 100. In Custom mode the seed reads the zero custom value and stays
				// 0.
				if (CustomHeight == 0) CustomHeight = Height(null, null, null, XRect.Empty);
				if (CustomWidth == 0) CustomWidth = Width(null, null, null, XRect.Empty);
				OnPropertyChanged(null);
			}
		}

		public byte[] Bytes
		{
			get
			{
				try
				{
					// FromBase64String throws on null or malformed input, and the catch turns
					// either case into null.
					return Convert.FromBase64String(Data);
				}
				catch
				{
					return null;
				}
			}
			// The value goes through the Data setter, so the change check and size seeding apply
			// here too.
			set => Data = Convert.ToBase64String(value);
		}

		public virtual string PatternVariable { get; set; } = "{IMG:[ImageData]}";

		/// <summary>
		/// The dialog edits a separate ImageElement, so this instance is untouched until the dialog
		/// is saved.
		/// </summary>
		public async Task<bool> Edit()
		{
			//Create the ViewModel and set the values
			var editorModel = new InfoLabelElementImageEditorViewModel
			{
				ImageElement = new ImageElement
				{
					Data = Data,
					Size = Size,
					CustomHeight = CustomHeight,
					CustomWidth = CustomWidth
				}
			};

			//Create the Dialog Control and set the ViewModel
			var dialog = new InfoLabelElementImageEditorControl
			{
				DataContext = editorModel
			};

			//Display dialog
			var result = await DialogHost.Show(dialog, "RootDialog");

			//Check if dialog was saved
			if (result is true)
			{
				// Data is copied first, so its seeding of zero sizes runs before the dialog's
				// custom sizes overwrite them.
				Data = editorModel.ImageElement.Data;
				Size = editorModel.ImageElement.Size;
				CustomHeight = editorModel.ImageElement.CustomHeight;
				CustomWidth = editorModel.ImageElement.CustomWidth;
				return true;
			}

			return false;
		}
	}
}
