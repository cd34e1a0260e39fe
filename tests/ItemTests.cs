using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.UltraWebToolbar;
using Xunit;

public class ItemTests
{
	internal static T Fill<T>(T toolbar) where T : UltraWebToolbar
	{
		toolbar.ID = "tb";
		toolbar.Items.Add(new TBarButton("New"));
		toolbar.Items.Add(new TBarButton("Bold") { ToggleButton = true });
		TBButtonGroup group = new TBButtonGroup();
		group.Buttons.Add(new TBarButton("Left") { Selected = true });
		group.Buttons.Add(new TBarButton("Right"));
		toolbar.Items.Add(group);
		return toolbar;
	}

	private static List<string> Events(UltraWebToolbar toolbar)
	{
		List<string> events = new List<string>();
		toolbar.ButtonClicked += (s, e) => events.Add(e.Button.Text + e.Depressed);
		toolbar.GroupButtonClicked += (s, e) => events.Add(e.Group.SelectedButton.Text);
		toolbar.LocationChanged += (s, e) => events.Add(e.Location.ToString());
		return events;
	}

	[Fact]
	public void ClicksToggleButtonsAndSelectInGroups()
	{
		UltraWebToolbar toolbar = Fill(new UltraWebToolbar());
		List<string> events = Events(toolbar);
		toolbar.RaisePostBackEvent("tb_b_0:DOWN");
		toolbar.RaisePostBackEvent("tb_b_1:DOWN");
		toolbar.RaisePostBackEvent("tb_g_2_1:GROUP:DOWN");
		toolbar.RaisePostBackEvent("tb_b_1:UP");
		Assert.Equal(new[] { "NewTrue", "BoldTrue", "Right", "BoldFalse" }, events);
		Assert.False(((TBarButton)toolbar.Items[0]).Selected);
		Assert.False(((TBarButton)toolbar.Items[1]).Selected);
		Assert.False(((TBButtonGroup)toolbar.Items[2]).Buttons[0].Selected);
	}

	[Fact]
	public void PostedStateRaisesEventsForWhatChangedOnce()
	{
		UltraWebToolbar toolbar = Fill(new UltraWebToolbar());
		List<string> events = Events(toolbar);
		string xml = "<T Position=\"10i20\"><Items><Item0 Selected=\"false\"/><Item1 Selected=\"true\"/><Item2><Buttons><Button1 Selected=\"true\"/></Buttons></Item2></Items></T>";
		Assert.True(toolbar.LoadPostData("tb", new NameValueCollection { { "tb_hidden", HttpUtility.UrlEncode(xml) } }));
		toolbar.RaisePostDataChangedEvent();
		toolbar.RaisePostBackEvent("tb_b_1:DOWN");
		toolbar.RaisePostBackEvent("tb_g_2_1:GROUP:DOWN");
		Assert.Equal(new[] { "{X=10,Y=20}", "BoldTrue", "Right" }, events);
		Assert.Equal("10px", toolbar.Style["LEFT"]);
		Assert.False(toolbar.LoadPostData("tb", new NameValueCollection { { "tb_hidden", "%3CT" } }));
	}

	[Fact]
	public void VisibleChangingCanCancel()
	{
		UltraWebToolbar toolbar = Fill(new UltraWebToolbar());
		toolbar.VisibleChanging += (s, e) => e.Cancel = e.Button.Text == "New";
		TBarButton right = ((TBButtonGroup)toolbar.Items[2]).Buttons[1];
		((TBarButton)toolbar.Items[0]).Visible = false;
		right.Visible = false;
		Assert.True(((TBarButton)toolbar.Items[0]).Visible);
		Assert.False(right.Visible);
	}

	[Fact]
	public void ToolbarEnabledGivesButtonsTheirOwnStateBack()
	{
		UltraWebToolbar toolbar = Fill(new UltraWebToolbar());
		((TBarButton)toolbar.Items[1]).Enabled = false;
		toolbar.Enabled = false;
		toolbar.Enabled = false;
		Assert.False(((TBButtonGroup)toolbar.Items[2]).Buttons[0].Enabled);
		toolbar.Enabled = true;
		Assert.True(((TBarButton)toolbar.Items[0]).Enabled);
		Assert.False(((TBarButton)toolbar.Items[1]).Enabled);
		Assert.True(((TBButtonGroup)toolbar.Items[2]).Buttons[0].Enabled);
	}

	private class StatefulToolbar : UltraWebToolbar
	{
		public void Track()
		{
			this.TrackViewState();
		}

		public object Save()
		{
			ObjectStateFormatter formatter = new ObjectStateFormatter();
			return formatter.Deserialize(formatter.Serialize(this.SaveViewState()));
		}

		public void Restore(object state)
		{
			this.LoadViewState(state);
		}
	}

	[Fact]
	public void ViewStateKeepsItemsStateStylesAndProperties()
	{
		StatefulToolbar first = Fill(new StatefulToolbar());
		first.Track();
		first.Items.Add(new TBarButton("Added"));
		((TBarButton)first.Items[1]).Selected = true;
		((TBButtonGroup)first.Items[2]).SelectedButton = ((TBButtonGroup)first.Items[2]).Buttons[1];
		first.Enabled = false;
		first.HoverStyle.BackColor = Color.Red;
		first.ItemPadding = 4;

		StatefulToolbar second = Fill(new StatefulToolbar());
		second.Track();
		second.Restore(first.Save());
		TBButtonGroup group = (TBButtonGroup)second.Items[2];
		Assert.Equal("Added", ((TBarButton)second.Items[3]).Text);
		Assert.True(((TBarButton)second.Items[1]).Selected);
		Assert.Same(group, group.SelectedButton.Parent);
		Assert.Equal("Right", group.SelectedButton.Text);
		Assert.Equal(Color.Red, second.HoverStyle.BackColor);
		Assert.Equal(4, second.ItemPadding);
		second.Enabled = true;
		Assert.True(((TBarButton)second.Items[3]).Enabled);
		Assert.Throws<ArgumentException>(() => second.Restore(new object[2]));
	}

	private class PlugIn : IButtonFactoryPlugIn
	{
		public static readonly TBarButton Button = new TBarButton();
		public bool HasCache { get { return true; } }
		public ITBarButton Create() { return Button; }
		public ITBarButton Create(string text) { return Button; }
		public ITBarButton Create(string key, bool useCache) { return Button; }
	}

	[Fact]
	public void ButtonFactoryCreatesButtonsOrHandsToThePlugIn()
	{
		IButtonFactory factory = new UltraWebToolbar();
		Assert.Equal("Text", factory.Create("Text").Text);
		Assert.Equal("key", factory.Create("key", false).Key);
		Assert.Equal("", factory.Create("#cache:key", true).Key);
		Assert.False(factory.HasCache);
		factory.FactoryMethod = new PlugIn();
		Assert.True(factory.HasCache);
		Assert.Same(PlugIn.Button, factory.Create("key", true));
	}
}
