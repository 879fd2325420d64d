/*
 * Lets Json.NET deserialize IInfoLabelElement values polymorphically. ReadJson loads the whole
 * object and picks a concrete class from its "Type" property. It then fills that new instance from
 * the same JSON. Each case name matches the Type property of the element class it creates.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using TLS.Classes.InfoLabels.Elements;

namespace TLS.Classes.InfoLabels
{
	/// <summary>
	///     Creating a IInfoLabelElement with Polymorphism
	/// </summary>
	public class InfoLabelElementCreationConverter : CustomCreationConverter<IInfoLabelElement>
	{
		public override IInfoLabelElement Create(Type objectType)
		{
			throw new NotImplementedException();
		}

		public IInfoLabelElement Create(Type objectType, JObject jObject)
		{
			// A missing "Type" property gives null, which falls through to the default case and
			// throws.
			var type = jObject.Property("Type")?.Value.ToString();
			switch (type)
			{
				case nameof(FirstLabelElement):
					return new FirstLabelElement();
				case nameof(FormattedDateTimeElement):
					return new FormattedDateTimeElement();
				case nameof(ImageElement):
					return new ImageElement();
				case nameof(LabelCountElement):
					return new LabelCountElement();
				case nameof(LastLabelElement):
					return new LastLabelElement();
				case nameof(NewLineElement):
					return new NewLineElement();
				case nameof(OffsetLeftElement):
					return new OffsetLeftElement();
				case nameof(OffsetTopElement):
					return new OffsetTopElement();
				case nameof(SimpleDateTimeElement):
					return new SimpleDateTimeElement();
				case nameof(TemplateNameElement):
					return new TemplateNameElement();
				case nameof(TextElement):
					return new TextElement();
				default:
					// Unknown names stop deserialization with an exception, so any new element
					// class needs its own case here.
					throw new ApplicationException($"The InfoLabelElement type {type} is not supported!");
			}
		}

		public override object ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
		{
			// Loading into a JObject lets "Type" be read before an instance exists. CreateReader
			// then replays the same JSON into Populate.
			var jObject = JObject.Load(reader);
			var element = Create(objectType, jObject);
			serializer.Populate(jObject.CreateReader(), element);
			return element;
		}
	}
}
