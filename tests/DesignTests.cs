using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebToolbar;
using Infragistics.WebUI.Util.Serialization;
using Xunit;

public class DesignTests
{
	[Fact]
	public void PresetCarriesTheMaskedValues()
	{
		UltraWebToolbar from = new UltraWebToolbar { ItemPadding = 5, Movable = true, TextAlign = TextAlign.Right };
		from.DefaultStyle.BackColor = Color.Red;
		from.DefaultStyle.Font.Bold = true;
		string path = Path.GetTempFileName();
		from.SavePreset(path, "name", "desc", PresetType.Appearance);

		UltraWebToolbar to = new UltraWebToolbar { ItemSpacing = 7 };
		to.HoverStyle.BackColor = Color.Blue;
		to.LoadPreset(path, true);
		File.Delete(path);
		Assert.Equal(5, to.ItemPadding);
		Assert.Equal(TextAlign.Right, to.TextAlign);
		Assert.Equal(Color.Red, to.DefaultStyle.BackColor);
		Assert.True(to.DefaultStyle.Font.Bold);
		Assert.Equal(1, to.ItemSpacing);
		Assert.True(to.HoverStyle.BackColor.IsEmpty);
		Assert.False(to.Movable);

		MemoryStream stream = new MemoryStream();
		from.SavePreset(stream, "name", "desc", PresetType.All);
		stream.Position = 0;
		to.LoadPreset(stream, false);
		Assert.True(to.Movable);
	}

	[Fact]
	public void PropertiesShowCategoriesDescriptionsAndEditors()
	{
		PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(UltraWebToolbar));
		Assert.Equal("Behavior", properties["Movable"].Category);
		Assert.Equal("Whether the toolbar can be moved by the user.", properties["Movable"].Description);
		Assert.IsType<ToolbarEditor>(properties["Items"].GetEditor(typeof(UITypeEditor)));
	}
}
