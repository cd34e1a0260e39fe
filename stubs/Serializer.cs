// Stand-in for the preset serialization of the outside assembly Infragistics.WebUI.Util.Serialization.
// A preset is XML: <Preset Name Description Type> holding one element per property of the preset's type
// (the object's FilterDocument lists them), nested for members of objects such as styles.
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;

namespace Infragistics.WebUI.Util.Serialization
{
	/// <summary>
	/// Which properties a preset holds.
	/// </summary>
	public enum PresetType
	{
		/// <summary>The styles and the look of the items.</summary>
		Appearance,
		/// <summary>Every property the mask names.</summary>
		All
	}

	/// <summary>
	/// An object whose properties can be saved to and loaded from presets.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// The mask: a Preset element for each PresetType (attribute Type) listing the property names.
		/// </summary>
		XmlDocument FilterDocument { get; }
	}

	/// <summary>
	/// Saves and loads presets.
	/// </summary>
	public static class Serializer
	{
		/// <summary>Saves a preset to a file.</summary>
		public static void SavePreset(ISupportPresetSerialization obj, string filePath, string name, string desc, PresetType presetType)
		{
			using (StreamWriter writer = new StreamWriter(filePath))
				SavePreset(obj, writer, name, desc, presetType);
		}

		/// <summary>Saves a preset to a stream.</summary>
		public static void SavePreset(ISupportPresetSerialization obj, Stream stream, string name, string desc, PresetType presetType)
		{
			StreamWriter writer = new StreamWriter(stream);
			SavePreset(obj, writer, name, desc, presetType);
			writer.Flush();
		}

		/// <summary>Saves a preset to a TextWriter.</summary>
		public static void SavePreset(ISupportPresetSerialization obj, TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Preset");
			root.SetAttribute("Name", name);
			root.SetAttribute("Description", desc);
			root.SetAttribute("Type", presetType.ToString());
			doc.AppendChild(root);
			string mask = Mask(obj, presetType);
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
				if (mask.Contains(" " + pd.Name + " "))
					Save(root, pd, obj);
			doc.Save(textWriter);
		}

		private static void Save(XmlElement parent, PropertyDescriptor pd, object obj)
		{
			if (pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
				return;
			object value = pd.GetValue(obj);
			XmlElement element = parent.OwnerDocument.CreateElement(pd.Name);
			if (pd.Converter is ExpandableObjectConverter)
			{
				foreach (PropertyDescriptor child in TypeDescriptor.GetProperties(value))
					Save(element, child, value);
				if (!element.HasChildNodes)
					return;
			}
			else if (pd.IsReadOnly || !pd.ShouldSerializeValue(obj))
				return;
			else
				element.InnerText = pd.Converter.ConvertToInvariantString(value);
			parent.AppendChild(element);
		}

		/// <summary>Loads a preset from a file.</summary>
		public static void LoadPreset(ISupportPresetSerialization obj, string filePath, bool reset)
		{
			Load(obj, XmlReader.Create(filePath), reset);
		}

		/// <summary>Loads a preset from a stream.</summary>
		public static void LoadPreset(ISupportPresetSerialization obj, Stream stream, bool reset)
		{
			Load(obj, XmlReader.Create(stream), reset);
		}

		/// <summary>Loads a preset from a TextReader.</summary>
		public static void LoadPreset(ISupportPresetSerialization obj, TextReader reader, bool reset)
		{
			Load(obj, XmlReader.Create(reader), reset);
		}

		private static void Load(ISupportPresetSerialization obj, XmlReader reader, bool reset)
		{
			XmlDocument doc = new XmlDocument();
			using (reader)
				doc.Load(reader);
			XmlElement root = doc.DocumentElement;
			string mask = Mask(obj, (PresetType)Enum.Parse(typeof(PresetType), root.GetAttribute("Type")));
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(obj);
			if (reset)
			{
				foreach (PropertyDescriptor pd in properties)
				{
					if (!mask.Contains(" " + pd.Name + " "))
						continue;
					System.Web.UI.WebControls.Style style = pd.GetValue(obj) as System.Web.UI.WebControls.Style;
					DefaultValueAttribute value = (DefaultValueAttribute)pd.Attributes[typeof(DefaultValueAttribute)];
					if (style != null)
						style.Reset();
					else if (value != null)
						pd.SetValue(obj, value.Value is string ? pd.Converter.ConvertFromInvariantString((string)value.Value) : value.Value);
				}
			}
			foreach (XmlElement element in root.ChildNodes)
				if (mask.Contains(" " + element.Name + " "))
					Load(element, properties, obj);
		}

		private static void Load(XmlElement element, PropertyDescriptorCollection properties, object obj)
		{
			PropertyDescriptor pd = properties.Find(element.Name, false);
			if (pd == null)
				return;
			if (pd.Converter is ExpandableObjectConverter)
			{
				object value = pd.GetValue(obj);
				PropertyDescriptorCollection children = TypeDescriptor.GetProperties(value);
				foreach (XmlElement child in element.ChildNodes)
					Load(child, children, value);
			}
			else
				pd.SetValue(obj, pd.Converter.ConvertFromInvariantString(element.InnerText));
		}

		private static string Mask(ISupportPresetSerialization obj, PresetType presetType)
		{
			XmlNode node = obj.FilterDocument.DocumentElement.SelectSingleNode("Preset[@Type='" + presetType + "']");
			return " " + string.Join(" ", node.InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) + " ";
		}
	}
}
