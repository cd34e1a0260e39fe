using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;

using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Infragistics.WebUI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// Web intensive toolbar. Including:
	/// Custom Client Objects on toolbar.
	/// Groups of Buttons can remain depressed after being selected.
	/// Actions or events can be assigned to each toolbar button.
	/// </summary>
	[ToolboxData("<{0}:UltraWebToolbar runat='server'></{0}:UltraWebToolbar>")]
	[DefaultProperty("Items"), DefaultEvent("ButtonClicked")]
	[LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[UltraWebToolbarLicenseAttribute("UltraWebToolbar")]
	[Designer("Infragistics.WebUI.UltraWebToolbar.Design.UltraToolbarDesigner, Infragistics.WebUI.UltraWebToolbar.v4.3.Design, Version=4.3.20043.1105, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[IntellisenseTargetNamespace("http://schemas.infragistics.example/ASPNET/WebControls/UltraWebToolbar")]
	public class UltraWebToolbar : WebControl, IPostBackEventHandler, IPostBackDataHandler, 
		Infragistics.WebUI.Shared.IUltraLicensedComponent, 
		Infragistics.WebUI.Design.IProvideDesignTimeHtml, 
		Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,
		Infragistics.WebUI.Design.IGetClientSideEvents,
		IButtonFactory
	{
		System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
			get
			{
				// The mask is cached once it loads. After a missing resource or a failed load,
				// filterDoc stays null and the next call tries again.
				if (null != this.filterDoc)
					return this.filterDoc;

				XmlDocument document = null;
				
				System.IO.Stream stream = null;
				XmlTextReader reader = null;
				try
				{
					stream = typeof(UltraWebToolbar).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebToolbar.UltraWebToolbarPresetMask.xml");

					if ( null == stream )
						return null;

					reader = new XmlTextReader(stream);

					if (null != reader)
					{
						document = new XmlDocument();
						document.Load(reader);
					}

					this.filterDoc = document;
				}
				catch(Exception)
				{
				}
				finally
				{
					if (null != reader)
					{
						reader.Close();
					}
					reader = null;

					if (null != stream)
					{
						stream.Close();
					}
					stream = null;
				}

				return this.filterDoc;
			}
		}

		/// <summary>
		/// Saves the layout information to a preset file.
		/// </summary>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves the layout information to a TextWriter.
		/// </summary>
		public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Saves the layout information to a Stream.
		/// </summary>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// Loads a preset file from the specified path.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Loads a preset file from the specified stream.
		/// </summary>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Loads a preset file from the specified TextReader.
		/// </summary>
		public void LoadPreset(System.IO.TextReader xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}
		
		internal const string JavaScriptFileNameDefault = "/ig_common/20043/scripts/ig_webtoolbar2_2.js";
		internal const string JavaScriptFileNameCommonDef = "/ig_common/20043/scripts/ig_csom.js";

		internal const string JS_FileNameDef           = "ig_webtoolbar2_2.js";
		internal const string ImageDirectoryDef        = "/ig_common/images/";
        private const string TabIndexID = "T_I";

		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[DefaultValue(JavaScriptFileNameCommonDef)]
		[LocalizedDescription("LD_UltraWebToolbar_P_JavaScriptFNCommon")]
		[LocalizedCategory("LC_JavaScript")]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return this.rp.JavaScriptFileNameCommon;
			}
			set
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}

		private Infragistics.WebUI.Shared.UltraLicense		license;

		private IButtonFactoryPlugIn buttonFactory;


		internal RenderProps rp;
		internal string _value;
		private XmlDocument filterDoc;
		private ToolBarRendererBase renderer = null;
		private IToolbarContainer loadViewStateListener = null;
		internal bool TrialShown = false;

		/// <summary>
		/// Creates the toolbar: its properties and items, its licence (none when the provider refuses, and it runs as a trial)
		/// and its PreRender step, which registers the scripts and the postback.
		/// </summary>
		public UltraWebToolbar()
		{
			this.rp = new RenderProps();
			this.rp.setReferences(this);
			License granted;
			// When the provider refuses, or grants a license that is not an UltraLicense, the
			// license field is null.
			LicenseManager.IsValid(typeof(UltraWebToolbar), this, out granted);
			this.license = granted as UltraLicense;
			this.PreRender += new EventHandler(this.PreRenderToolbar2);
		}
		
		/// <summary>
		/// Indicates whether the toolbar has not yet been OnInit-ed.
		/// Set by template toolbars to throw an exception if they 
		/// attempt to add a template in their grandparent's OnInit.
		/// </summary>
		internal bool HasNotInitialized = true;

		internal PostChange postChangeValidate	= PostChange.Off;
		internal PostChange postChangeState		= PostChange.Off;
		/// <summary>
		/// -11111 in either coordinate means no position was posted during this request.
		/// </summary>
		private Point postChangePosition		= new Point(-11111, -11111);

		/// <summary>
		/// It is the toolbarDesigner object
		/// </summary>
		public object toolbarDesigner = null;

		private bool isOverriden;
		private bool designTimeOverrideCheck;

		Infragistics.WebUI.Shared.UltraLicense Infragistics.WebUI.Shared.IUltraLicensedComponent.License 
		{ 
			get
			{
				return this.license; 
			}
		}
		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		/// <summary>
        /// Overrides base class 'CreateControlStyle' method.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			Style style = new Style();
        
			// Make the default alignment Left just like previous versions.
			//
			style.TextAlign = TextAlign.Left;

			return style;
		}

		/// <summary>
        /// Returns the control's style
		/// </summary>
		[Browsable(false), EditorBrowsableAttribute(EditorBrowsableState.Never), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Style ControlStyle
		{
			get
			{
				return (Style)base.ControlStyle;
			}
		}

        /// <summary>
		/// Disposes an instance of this class.
		/// </summary>
		public override void Dispose()
		{
			// The license is released and cleared so a second Dispose does not release it again.
			if (this.license != null) {
				this.license.Dispose();
				this.license = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// Miscellaneous properties
		/// </summary>
		[Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v4.3, Version=4.3.20043.1105, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), LocalizedCategory("LC_Design"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		EditorBrowsable(EditorBrowsableState.Never), ParenthesizePropertyName(true), DesignOnly(true)]
		[LocalizedDescription("LD_UltraWebToolbar_P_Aboutgetreturn")]
		public object About { get { return null; } }

			/// <summary>
			/// Gets or sets whether the toolbar can be moved by the user.
			/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_Movable"),
		DefaultValue(false), LocalizedCategory("LC_Behavior")]
		public bool Movable
		{
			get{ return this.rp.Movable; }
			set{ this.rp.Movable = value; }
		}

		/// <summary>
		/// Gets or sets whether the toolbar inherits/uses members of <see cref="DefaultStyle" /> and <see cref="SelectedStyle" />.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_MergeStyles"),
		DefaultValue(true), LocalizedCategory("LC_Appearance")]
		public bool MergeStyles
		{
			get { return this.rp.MergeStyles; }
			set { this.rp.MergeStyles = value; }
		}

		/// <summary>
		/// Gets or sets whether the toolbar contains active anchors for keyboard navigation and accessibility
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_RenderAnchors"),
		DefaultValue(false), LocalizedCategory("LC_Behavior")]
		public bool RenderAnchors
		{
			get{ return this.rp.RenderAnchors; }
			set{ this.rp.RenderAnchors = value; }
		}

		/// <summary>
		/// Gets or sets the width of all the toolbar items.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_ItemWidthDefault"),
		DefaultValue(""), LocalizedCategory("LC_Appearance")]
		public Unit ItemWidthDefault
		{
			get{ return this.rp.ItemWidthDefault; }
			set{ this.rp.ItemWidthDefault = value; }
		}
		
		/// <summary>
		/// Gets or sets theinternal space between the button text and the button border.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_ItemPadding")]
		[DefaultValue(0)]
		[LocalizedCategory("LC_Appearance")]
		public int ItemPadding
		{
			get{ return this.rp.ItemPadding; }
			set{ this.rp.ItemPadding = value; }
		}

		/// <summary>
		/// Gets or sets the external space between toolbar item borders.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_ItemSpacing"),
		LocalizedCategory("LC_Appearance")]
		[DefaultValue(1)]
		public	int	ItemSpacing
		{
			get{ return this.rp.ItemSpacing; }
			set{ this.rp.ItemSpacing = value; }
		}

		/// <summary>
		/// Gets/sets the default text alignment of toolbar items
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_TextAlign"),
		DefaultValue(TextAlign.Left), LocalizedCategory("LC_Appearance")]
		public TextAlign TextAlign
		{
			get
			{ 
				return this.ControlStyle.TextAlign;
			}
			set
			{ 
				this.ControlStyle.TextAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets the default background of toolbar items
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_BackgroundImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)), LocalizedCategory("LC_Appearance")]
		public string BackgroundImage
		{
			get
			{ 
				return ControlStyle.BackgroundImage;
			}
			set
			{ 
				ControlStyle.BackgroundImage = value;
			}
		}

		internal bool PostBackButton
		{
			get
			{
				return this.ButtonClicked != null;
			}
		}

		internal bool PostBackGroupButton
		{
			get
			{
				return this.GroupButtonClicked != null;
			}
		}

		/// <summary>
		/// Common properties
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute), 
		LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebToolbar_P_Enabled") ]
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				// Disabling the toolbar saves each button's own Enabled, and enabling restores it.
				// This covers top-level buttons and buttons inside groups, but not custom items.
				this.SetItemsEnabled(!value);
			}
		}

		private delegate void SnapshotPropertyDelegate(TBarButton btn);
		
		private void SaveButtonEnabled(TBarButton btn)
		{
			btn.SaveEnabled();
		}

		private void LoadButtonEnabled(TBarButton btn)
		{
			btn.LoadEnabled();
		}

		private void SetItemsEnabled(bool shouldSave)
		{
			SnapshotPropertyDelegate propertyHandler = shouldSave? new SnapshotPropertyDelegate(SaveButtonEnabled)
				: new SnapshotPropertyDelegate(LoadButtonEnabled);
			
			Items items = this.Items;

			if (items != null)
			{
				for (int i = 0, count = items.Count; i < count; i++)
				{
					object item = items[i];

					if (item is TBarButton)
						propertyHandler(item as TBarButton);
					else if (item is TBButtonGroup)
					{
						TBButtonGroup group = item as TBButtonGroup;
						CheckItems groupItems = group.Buttons;

						if (groupItems != null)
						{
							for (int j = 0, jCount = groupItems.Count; j < jCount; j++)
								propertyHandler(groupItems[j]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the toolbar is POSITION=ABSOLUTE and Z-ORDER="AUTO". This allows the toolbar to be
		/// positioned relative to other absolutely positioned DOM elements.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_OnTop"),
		DefaultValue(true), LocalizedCategory("LC_Behavior")]
		public bool OnTop
		{
			get{ return this.rp.ontop; }
			set{ this.rp.ontop = value; }
		}

		/// <summary>
		/// Gets or sets the browser that toolbar rendering will support.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_BrowserTarget"),
		DefaultValue(BrowserTarget.Auto),
		LocalizedCategory("LC_Behavior")]
		public BrowserTarget BrowserTarget
		{
			get{ return this.rp.browserTarget; }
			set{ this.rp.browserTarget = value; }
		}

		/// <summary>
		/// Gets or sets the URL of the toolbar move handle image.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_MovableImage")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)), LocalizedCategory("LC_Appearance")]
		public string MovableImage
		{
			get{ return this.rp.MovableImageUrl; }
			set{ this.rp.MovableImageUrl = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		internal Style SelectedStyleMerged
		{
			get
			{
				if(!this.rp.MergeStyles)
					return this.rp.SelectedStyle;

				Style selectedStyle = new Style();

				// Merging works on a copy, so rp.SelectedStyle itself is never changed by reading
				// this property.
				selectedStyle.CopyFrom(this.rp.SelectedStyle);
				if (HasSelectedStyle)
					selectedStyle.MergeWith(rp.DefaultStyle, true);

				return selectedStyle;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		internal Style HoverStyleMerged
		{
			get
			{
				if(!this.rp.MergeStyles)
					return this.rp.HoverStyle;

				Style hoverStyle = new Style();

				// Merging works on a copy, so rp.HoverStyle is left unchanged.
				hoverStyle.CopyFrom(this.rp.HoverStyle);
				if (HasHoverStyle)
					hoverStyle.MergeWith(rp.DefaultStyle, true);

				return hoverStyle;
			}
		}

		/// <summary>
		/// Gets or sets the default property settings for items on this toolbar.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_DefaultStyle"),
		NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
			PersistenceMode(PersistenceMode.InnerProperty), 
			LocalizedCategory("LC_Styles"),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v4.3, Version=4.3.20043.1105, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
		public Style DefaultStyle
		{
			get
			{
				return this.rp.defaultStyle;
			}
			set
			{
				rp.defaultStyle = value;
			}
		}

		private bool HasDefaultStyle
		{
			get
			{
				return null != rp.DefaultStyle;
			}
		}

		/// <summary>
		/// Gets or sets the default property settings for items when the items are 'hovered over'.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_HoverStyle"),
		NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
			PersistenceMode(PersistenceMode.InnerProperty), 
			LocalizedCategory("LC_Styles"),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v4.3, Version=4.3.20043.1105, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
		public Style HoverStyle
		{
			get
			{
				return this.rp.hoverStyle;
			}
			set
			{
				rp.hoverStyle = value;
			}
		}

		private bool HasHoverStyle
		{
			get
			{
				return null != rp.HoverStyle;
			}
		}

		/// <summary>
		/// Gets or sets the default property settings for items when the items are 'selected'.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_SelectedStyle"),
		NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
			PersistenceMode(PersistenceMode.InnerProperty), 
			LocalizedCategory("LC_Styles"),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v4.3, Version=4.3.20043.1105, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
		public Style SelectedStyle
		{
			get
			{
				return this.rp.selectedStyle;
			}
			set
			{
				rp.selectedStyle = value;
			}
		}

		private bool HasSelectedStyle
		{
			get
			{
				return null != rp.SelectedStyle;
			}
		}

		private String getClsName(String cssClass, String suffix)
		{
			// An empty CssClass falls back to a generated name. For example, ClientID "tb1" with
			// suffix "def" gives "tb1def".
			if (cssClass == null || cssClass.Length < 1)
				cssClass = this.ClientID+suffix;

			return cssClass;
		}

		internal string GetDefStyleClsName()
		{
			return getClsName(DefaultStyle.CssClass, "def");
		}
		
		internal string GetHovStyleClsName()
		{
			return getClsName(HoverStyle.CssClass, "hov");
		}
		
		internal string GetSelStyleClsName()
		{
			return getClsName(SelectedStyle.CssClass, "sel");
		}


		/// <summary>
		/// Gets or sets the URL of the ig_webtoolbar.js JavaScript file.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor)), LocalizedCategory("LC_JavaScript")]
		[DefaultValue(JavaScriptFileNameDefault)]
		[LocalizedDescription("LD_UltraWebToolbar_P_JavaScriptFN")]
		public string JavaScriptFileName
		{
			get
			{
				return this.rp.JavaScriptFileName;
			}
			set
			{
				// Backward compatibility for .js file path
				if ( "/ig_webbars2_scripts/ig_webtoolbar.js" == value )
					rp.JavaScriptFileName = JavaScriptFileNameDefault;
				else
					rp.JavaScriptFileName  = value;
			}
		}

		/// <summary>
		/// Gets or sets the URL-safe path of the specific common image folder.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_ImageDirectory"),
		DefaultValue("./"), LocalizedCategory("LC_Behavior")]
		public string ImageDirectory
		{
			get{ return this.rp.ImageDirectory; }
			set{ this.rp.ImageDirectory = value; }
		}

		/// <summary>
		/// Gets the collection of which contains the Buttons and Groups inside an Webtoolbar control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_Items"),
			PersistenceMode(PersistenceMode.InnerProperty), LocalizedCategory("LC_Data"),
			Editor(typeof(Infragistics.WebUI.UltraWebToolbar.ToolbarEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Items Items
		{
			get
			{
				return this.rp.items;
			}
		}

		/// <summary>
		/// Gets or sets whether the ultrawebtoolbar's client side overrides are enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		NotifyParentProperty(true),
		DefaultValue(false)]
		public bool IsOverriden
		{
			get
			{ 
				// The designer's namespace is checked only once. A designer type from a namespace
				// not ending in "UltraWebToolbar" marks the toolbar as overridden, and the setter
				// can still change the result later.
				if (this.isOverriden == false && this.designTimeOverrideCheck == false && this.toolbarDesigner != null)
				{
					string toolbarDesignerNamespace = this.toolbarDesigner.GetType().Namespace;

					if (toolbarDesignerNamespace.EndsWith("UltraWebToolbar") == false)
						this.isOverriden = true;

					this.designTimeOverrideCheck = true;
				}

				return this.isOverriden;
			}
			set
			{
				this.isOverriden = value;
			}
		}

		/// <summary>
		/// Gets reference to the ClientSideEvents object which encapsulates the JavaScript event handlers for this control.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_ClientSideEvents"),
		PersistenceMode(PersistenceMode.InnerProperty), 
		NotifyParentProperty(true), LocalizedCategory("LC_Behavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)) ]
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				return this.rp.clientSideEvents;
			}
			set
			{
				this.rp.clientSideEvents = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the toolbar forces the client to use 8pt pixel fonts for text.
		/// </summary>
		[LocalizedDescription("LD_UltraWebToolbar_P_Section508Compliant"),
		DefaultValue(false), LocalizedCategory("LC_Behavior")]
		public bool Section508Compliant
		{
			get{ return this.rp.Section508Compliant; }
			set{ this.rp.Section508Compliant = value; }
		}

		/// <summary>
		/// Gets or sets the tabindex of an UltraWebToolbar
		/// </summary>
		/// <returns>The tabindex of an UltraWebToolbar</returns>
		/// <value>The tabindex of an UltraWebToolbar</value>
		[DefaultValue((short)-1)]
        public override short TabIndex
        {
			get
			{
				object r = ViewState[TabIndexID];
				// Reads as -1 until a short value has been stored in view state.
				return (r is short) ? (short)r : (short)-1;
			}
			set
			{
				ViewState[TabIndexID] = value;
			}
        }

		/// <summary>
		/// Gets or sets the access key that allows you to quickly navigate to the webtoolbar.
		/// </summary>
		/// <returns>The access key for the UltraWebToolbar</returns>
		/// <value>The access key for the UltraWebToolbar</value>
		[EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)]
		public override string AccessKey
		{
			get
			{
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}
		#region Private methods

		private ToolBarRendererBase getRenderer()
		{
			// Without a page, or in the designer, no Request is available, so the renderer is
			// chosen from BrowserTarget alone.
			if(null == this.Page ||(null != this.Page && null != this.Page.Site && this.Page.Site.DesignMode))
			{
				if( this.BrowserTarget == BrowserTarget.DownLevel)
				{
					rp.Browser = "Nav4";
					return new RenderDownLevelToolbar(rp);
				}
				else
				{
					return new RenderUpLevelToolBar(rp);
				}
			}

			string userAgent	= null;

			string curBrowser = this.Page.Request.Browser.Browser;
			string curVersion = this.Page.Request.Browser.Version;
			string curPlatform = this.Page.Request.Browser.Platform;

			int versionDot = curVersion.IndexOf('.');
			// Only the first digit after the dot counts as the minor version. "5.5" gives 5 and 5,
			// "4.72" gives 4 and 7, and "6" gives 6 and 0.
			int	versionMajor = Convert.ToInt32( versionDot > 0 ? curVersion.Substring( 0, versionDot ) : curVersion );
			int versionMinor = ( versionDot > 0 && versionDot + 1 < curVersion.Length ) ? Convert.ToInt32( curVersion.Substring( versionDot + 1, 1 ) ) : 0;

			rp.IsIE = curBrowser.IndexOf("IE")>=0;
			

			// For example, a Netscape "7.1" agent gives rp.Browser "Netscape71". IE on a non-Mac
			// platform leaves rp.Browser as it was.
			if (curBrowser != "IE")
				rp.Browser = curBrowser + versionMajor.ToString() + versionMinor.ToString();
			else if (curPlatform.StartsWith("Mac"))
				rp.Browser = "Mac/IE";

			if(this.BrowserTarget == BrowserTarget.DownLevel)
			{
				rp.Browser = "Nav4";
				renderer = new RenderDownLevelToolbar(rp);
			}
			else if(this.BrowserTarget == BrowserTarget.UpLevel)
			{
				renderer = new RenderUpLevelToolBar(rp);
			}
			else if(null == this.Page || (null != this.Page && null != this.Page.Site && this.Page.Site.DesignMode) )
			{
				// when in DesigTime, use UpLevelToolbar
				return renderer = new RenderUpLevelToolBar(rp);

			}
			else
			{
				userAgent = this.Page.Request.UserAgent;

				// With BrowserTarget Auto, only IE or Netscape at major version 5 or above gets
				// the up-level renderer. Every other browser gets the down-level one.
				if ( curBrowser == "IE" ||  curBrowser == "Netscape")
				{
					if(versionMajor >= 5)
						renderer = new RenderUpLevelToolBar(rp);
					else
						renderer = new RenderDownLevelToolbar(rp);
				}
				else 
				{
					renderer = new RenderDownLevelToolbar(rp);
				}
			}
			renderer.UserAgent= userAgent;

			return renderer;
		}
		[Obsolete("This method should not be used from applications."),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)]
		public void PreRenderToolbar(object sender, EventArgs e)
		{
			PreRenderToolbar2(sender, e);
		}
		private void PreRenderToolbar2(object sender, EventArgs e)
		{
			//test if the page is null
			if(this.Page == null)
				return;

			if(renderer == null)
				renderer = getRenderer();

			// Custom items with no children are removed before scripts are built. They are
			// gathered first because removing items while enumerating Items would break the
			// enumerator.
			ArrayList orphans = new ArrayList();
			foreach (object item in this.Items)
			{
				if (item is TBCustom)
				{
					TBCustom tc = (TBCustom)item;
					if (tc.Children.Count == 0)
						orphans.Add(tc);
				}
			}

			foreach (TBCustom tc in orphans)
				this.Items.Remove(tc);

			// These registrations make the page call RaisePostBackEvent and LoadPostData on
			// postback. GetPostBackEventReference makes the page emit its postback script.
			this.Page.RegisterRequiresRaiseEvent(this);
			this.Page.RegisterRequiresPostBack(this);
			this.Page.GetPostBackEventReference(this);

			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, this.rp.JavaScriptFileNameCommon);
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude( JavaScriptFileNameDefault , string.Empty,
				this.rp.JavaScriptFileName , JS_FileNameDef , this , "IGToolbar" );
			
			string clientfunction = renderer.RenderSpecificJavaScript();

			this.Page.RegisterClientScriptBlock(ClientID,clientfunction);

		}
        #endregion //Private methods
		#region rendering
		/// <summary>
		/// Overrides base class 'Render' method.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			if(renderer == null)
				renderer = getRenderer();
				
			// The style is copied on every render, so changes to ControlStyle made late in the
			// page cycle still reach the renderer.
			this.rp.toolbarStyle.CopyFrom(this.ControlStyle);

			renderer.Render(output);
		}
		#endregion 
		#region implementation/events

		/// <summary>
		/// Occurs when a toolbar button inside a group is clicked.
		/// </summary>
		public event GroupButtonClickedEventHandler GroupButtonClicked;

		/// <summary>
		/// Occurs when the user presses a toolbar button.
		/// </summary>
		public event ButtonClickedEventHandler ButtonClicked;

		/// <summary>
		/// Occurs when the user moves or repositions the toolbar.
		/// </summary>
		public event LocationChangedEventHandler LocationChanged;
		
		/// <summary>
		/// Occurs when a button or button group is set to visibile or hidden.
		/// </summary>
		public event VisibleChangingEventHandler VisibleChanging;

		/// <summary>
		/// Prototype for ButtonClicked event
		/// </summary>
		public delegate void ButtonClickedEventHandler(object sender, ButtonEvent be);
		/// <summary>
		/// Prototype for GroupButtonClicked event
		/// </summary>
		public delegate void GroupButtonClickedEventHandler(object sender, GroupButtonEvent e);
		/// <summary>
		/// Prototype for LocationChanged event
		/// </summary>
		public delegate void LocationChangedEventHandler(object sender, LocationChangedEvent lce);
		/// <summary>
		/// Prototype for VisibleChanging event
		/// </summary>
		public delegate void VisibleChangingEventHandler(object sender, VisibleChangingEvent vce);

		/// <param name="group">Click is in a group. Pass the group</param>
		/// <param name="button">Passs the button</param>
		protected virtual void OnGroupButtonClicked(TBButtonGroup group, TBarButton button)
		{
			if (this.GroupButtonClicked != null)
				this.GroupButtonClicked(this, new GroupButtonEvent(group, button));
		}

		/// <param name="button">Sender of the event, passed as a parameter</param>
		/// <param name="bDepressed">pressed/unpressed check</param>
		protected virtual void OnButtonClicked(TBarButton button, bool bDepressed)
		{
			if (this.ButtonClicked != null)
				this.ButtonClicked(this, new ButtonEvent(button, bDepressed));
		}

		/// <summary>
		/// Event raised when the toolbar has been moved.
		/// </summary>
		protected virtual void OnLocationChanged(Point newLocation)
		{
			if (this.LocationChanged != null)
				this.LocationChanged(this, new LocationChangedEvent(newLocation));
		}

		/// <summary>
		/// Returns true when no handler is attached. Returns false only when a handler sets Cancel.
		/// </summary>
		internal bool OnVisibleChanging(TBarButton source, bool proposedVisibility)
		{
			bool retValue = true;

			if (this.VisibleChanging != null)
			{
				VisibleChangingEvent vce = new VisibleChangingEvent(source, proposedVisibility);

				this.VisibleChanging(this, vce);
				retValue = !vce.Cancel;
			}
			return retValue;
		}

		private TBarButton getButtonFromID(string id)
		{
			// The third '_'-separated part of the id is the index into Items. For example,
			// "tb_x_3" resolves to Items[3], and a non-button at that index throws on the cast.
			string[] components = id.Split(new char[]{'_'});
			return (TBarButton)this.Items[short.Parse(components[2])];
		}

		private TBarButton getGroupButtonFromID(string id)
		{
			// Group ids carry two indexes. "tb_x_2_1" resolves to button 1 of the group at
			// Items[2].
			string[] components = id.Split(new char[]{'_'});
			TBButtonGroup g = (TBButtonGroup)this.Items[short.Parse(components[2])];
			return g.Buttons[short.Parse(components[3])];
		}

		/// <summary>
		/// Raises the PostBackEvent.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			// Expected argument forms are "elementId:UP", "elementId:DOWN" for a standalone
			// button, and "elementId:GROUP:UP" or "elementId:GROUP:DOWN" for a group button. The
			// element id itself must contain no ':'.
			string[] bits = eventArgument.Split(new char[]{':'});
	
			if (bits[0] != null && bits[1] != null)
			{
				switch (bits[1])
				{
					case "GROUP": // Group button was depressed.
					{
						TBarButton btn = this.getGroupButtonFromID(bits[0]);

						if (btn == null)
							return;
						
						TBButtonGroup g = (TBButtonGroup)btn.Parent;

						if (g == null || g.postChangeState != PostChange.Off)
							return;

							switch (bits[2])
							{
								// Releasing a toggle button in a group leaves the group with no
								// selection. Any other button stays the group's selection.
								case "UP":
									if (btn.ToggleButton) 
										g.SelectedButton = null;
									else 
										g.SelectedButton = btn;
									break;
								case "DOWN":
									g.SelectedButton = btn;
									break;
								default:
									break;
							}
							if (this.GroupButtonClicked != null)
							{
								this.OnGroupButtonClicked(g, btn);
							}
						break;
					}
					case "UP":
					{
						TBarButton btn = this.getButtonFromID(bits[0]);
						// Group buttons come through the GROUP case instead. A toggle button whose
						// state is already marked changed is skipped here, because
						// RaisePostDataChangedEvent reports it from the posted data.
						if (btn == null || (btn.Parent is TBButtonGroup) || (btn.ToggleButton && btn.postChangeState != PostChange.Off))
							return;
						btn.Selected = false;
						if (this.ButtonClicked != null)
							this.OnButtonClicked(btn, false);
						break;
					}
					case "DOWN":
					{
						TBarButton btn = this.getButtonFromID(bits[0]);
						if (btn == null || (btn.Parent is TBButtonGroup) || (btn.ToggleButton && btn.postChangeState != PostChange.Off))
							return;
						if (btn.ToggleButton)
							btn.Selected = true;
						if (this.ButtonClicked != null)
							this.OnButtonClicked(btn, true);
						break;
					}
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Raises the PostDataChangedEvent
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// LocationChanged is raised only when both coordinates were set by the Position
			// setter.
			if (this.postChangePosition.X != -11111 && this.postChangePosition.Y != -11111)
				this.OnLocationChanged(postChangePosition);

			if(this.postChangeState == PostChange.On)
			{
				foreach (object item in this.Items)
				{
					if (item is TBObject)
					{
						if ( ((TBObject)item).postChangeState == PostChange.Off)
							continue;
   						
						if(item is TBButtonGroup)
						{
							// A group is reported only when its own state is On. Then only its
							// first button with a changed state raises GroupButtonClicked.
							if ( ((TBObject)item).postChangeState == PostChange.On)
							{
								foreach (TBarButton b in ((TBButtonGroup)item).Buttons)
									if (b.postChangeState != PostChange.Off)
									{
										this.OnGroupButtonClicked((TBButtonGroup)item, b);
										break;
									}
							}
						}
						else if(item is TBarButton)
							this.OnButtonClicked((TBarButton)item, ((TBarButton)item).Selected);
					}
				}
			}
		}
		#endregion //implementation

		#region POST back handling

		/// <summary>
		/// Loads the client-side state that was posted back for the toolbar.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			string postedValue = values[this.ClientID + "_hidden"];

			// Values shorter than two characters count as no client state.
			if (postedValue != null && postedValue.Length > 1)
			{
				XmlDocument document = new XmlDocument();
				// With no resolver, the document loads no DTDs or external entities named in the
				// posted text.
				document.XmlResolver = null;

				try
				{
					// A percent sign that was encoded twice ("%25" followed by two hex digits)
					// becomes an XML character reference before URL decoding. For example, "%2541"
					// turns into "&#x41;", which the XML parser reads as "A". Otherwise UrlDecode
					// would leave the literal text "%41".
					string escapedValue = Regex.Replace(postedValue, "%25([0-9A-Fa-f]{2})", "&#x${1};");
					string xml = HttpUtility.UrlDecode(escapedValue).Trim();
					document.LoadXml(xml);
				}
				catch (XmlException)
				{
					return false;
				}

				if (document.HasChildNodes)
				{
					// postChangeValidate is On only while the posted state is being applied, and
					// Off again before returning.
					this.postChangeValidate = PostChange.On;
					UltraWebToolbar.ProcessXmlData(document.FirstChild, this);
					this.postChangeValidate = PostChange.Off;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks the posted XML in step with the object graph. When the target is an IList, each
		/// child node name must end in a decimal index, so "Item3" addresses element 3. Otherwise
		/// attributes set properties and child elements recurse into the property with the same
		/// name.
		/// </summary>
		private static void ProcessXmlData(XmlNode node, object obj)
		{
			if (node == null || obj == null)
				return;

			if (obj is System.Collections.IList)
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					string nameNoDigits = child.Name;
					int nameIndex = -1;
					int nameLength = null == nameNoDigits ? 0 : nameNoDigits.Length;

					// Check for digits in the node name. This occurs when the node represents
					// some element of an IList.
					while (++nameIndex < nameLength)
					{
						// Found the beginning of the digits at nameIndex.
						// Peel off the rest of the number and process it as an IList index.
						if (char.IsDigit(nameNoDigits, nameIndex))
							break;
					}
					// Names with no digits, digits that fail to parse, and indexes outside
					// 0..Count-1 are skipped without error.
					if (nameIndex < nameLength)
					{
						try
						{
							nameIndex = System.Convert.ToInt32(nameNoDigits.Substring(nameIndex));
						}
						catch (ArgumentException)
						{
							nameIndex = -1;
						}
						catch (FormatException)
						{
							nameIndex = -1;
						}
						if (nameIndex >= 0 && nameIndex < ((System.Collections.IList)obj).Count)
							UltraWebToolbar.ProcessXmlData(child, ((System.Collections.IList)obj)[nameIndex]);
					}
				}
			}
			else 
			{
				if (node.Attributes != null)
				{
					// The posted value may contain '+' signs, and UrlDecode would turn them into
					// spaces. They are swapped for a random GUID string, decoded, then swapped
					// back, so "a+b%20c" ends up as "a+b c".
					string magicPlus = System.Guid.NewGuid().ToString("N");

					foreach (XmlAttribute attribute in node.Attributes)
					{
						System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(obj).Find(attribute.Name, false);

						// The client state carries only the toolbar's Position and the buttons' Selected.
						if (pd != null && (pd.Name == "Position" || pd.Name == "Selected"))
						{
							string encodedString = attribute.Value;

							// The encoding may contain + signs. I don't know why we had to add this special case but 
							// it is causing problems in other scenarios. This is notably an issue when serializing
							// to viewstate but possibly other situations as well.
							//
							encodedString = encodedString.Replace("+", magicPlus);

							object decodedValue = System.Web.HttpUtility.UrlDecode(encodedString).Replace(magicPlus, "+");
							
							// Convert from a string type before applying the value.
							if ( pd.Converter.CanConvertFrom(typeof(string)) )
								decodedValue = pd.Converter.ConvertFromString((string)decodedValue);
							else if (pd.PropertyType != typeof(object))
								continue;
							pd.SetValue(obj, decodedValue);
						}
					}
				}
				if (node.ChildNodes != null)
				{
					foreach (XmlNode child in node.ChildNodes)
					{
						System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(obj).Find(child.Name, false);

						if (pd != null)
						{
							ProcessXmlData(child, pd.GetValue(obj));
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the container save data for client-side state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public string Position
		{
			get{ return string.Empty; }
			set
			{
				// Expected format is "XiY" in pixels, so the shortest accepted value has three
				// characters, such as "1i2". For example, "120i45" puts the toolbar at left 120px
				// and top 45px with absolute positioning.
				if (value == null || value.Length < 3)
					return;

				string[] xy = value.Split(new char[]{'i'});
				if (xy.Length < 2)
					return;
				int x = 0, y = 0;
				try
				{
					x = System.Convert.ToInt32(xy[0]);
				}
				catch (ArgumentException)
				{
					return;
				}
				catch (FormatException)
				{
					return;
				}

				try
				{
					y = System.Convert.ToInt32(xy[1]);
				}
				catch (ArgumentException)
				{
					return;
				}
				catch (FormatException)
				{
					return;
				}

				// Storing the position makes RaisePostDataChangedEvent raise LocationChanged. An
				// unparsable half returns before anything is stored.
				this.postChangePosition.X = x;
				this.postChangePosition.Y = y;
				this.Attributes.CssStyle["LEFT"] = x.ToString() + "px";
				this.Attributes.CssStyle["TOP"] = y.ToString() + "px";
                this.Attributes.CssStyle["POSITION"] = "absolute";
			}
		}
		#endregion
        
		#region Client id
		/// <summary>
		/// Returns an acceptable client ID based on the candidate ID input.
		/// </summary>
		public static string GetClientID(string candidateID)
		{
			// The result contains no '_' or ':', which are the separators used to split postback
			// arguments and element ids. For example, "ctl0:tb_1" becomes "ctl0xtbx1".
			return candidateID.Replace('_', 'x').Replace(':', 'x');
		}

		/// <summary>
		/// Overrides base class 'ClientID' property.
		/// </summary>
		public override string ClientID
		{
			get
			{
				// Computed once from UniqueID and cached. A later change to the ID or naming
				// container is not picked up.
				if (null == this.clientID)
				{
					this.clientID = UltraWebToolbar.GetClientID(this.UniqueID);
				}
				return this.clientID;
			}
		}
		#endregion

		#region sink impl
		private string clientID;
		#endregion

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.rp).TrackViewState();
		}

		/// <summary>
		/// Overrides "SaveViewState" method of the base class, which saves control view state. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();

			if (null != this.Page && !this.Page.IsPostBack)
			{
				TBarButton buttonToSelect;
				foreach (object o in this.Items)
				{
					buttonToSelect = o as TBarButton;

					if (null == buttonToSelect && o is TBButtonGroup)
						buttonToSelect = ((TBButtonGroup)o).SelectedButton;

					if (null != buttonToSelect && buttonToSelect.Selected)
					{
						buttonToSelect.Selected = true;
					}
				}
			}

			object rpState			= ((IStateManager)rp).SaveViewState();
			object controlStyleState= ((IStateManager)this.ControlStyle).SaveViewState();

			// Returns null when nothing changed. Otherwise it returns exactly three slots (base,
			// render props, control style), which LoadViewState checks for.
			if (null == baseState && null == rpState && null == controlStyleState)
				return null;
			else
				return new object[]{baseState, rpState, controlStyleState};
		}

		/// <summary>
		/// Overrides "LoadViewState" method of the base class, which loads control view state. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void LoadViewState(object savedState)
		{
			// The current collection is captured before the render props load their state. Custom
			// items in it then take their Tag from the item at the same index once state has
			// loaded.
			Items prevItems = this.Items;
			object baseState = null;

			object[] state = null;
			if (null != savedState)
			{
				state = (object[])savedState;
				if (state.Length != 3)
					throw new System.ArgumentException(SR.GetString("LE_V2_Exception_3"));
				baseState = state[0];
			}

			base.LoadViewState(baseState);

			if (null != state && null != state[1])
				((IStateManager)this.rp).LoadViewState(state[1]);

			if (null != state && null != state[2])
			{
				((IStateManager)this.ControlStyle).LoadViewState(state[2]);
			}
			
			for (int i = 0, count = prevItems.Count; i < count; i++)
			{
				if (prevItems[i] is TBCustom && this.Items[i] is TBCustom)
				{
					TBCustom cc = prevItems[i] as TBCustom;
					cc.Tag = (this.Items[i] as TBCustom).Tag;					
				}
			}

			// Child references are re-established after the render props reload their state.
			this.rp.setReferences(this);

			if (null != this.loadViewStateListener)
				this.loadViewStateListener.ViewStateLoaded();
		}

		/// <summary>
		/// Set by the PostProcessor to notify the toolbar that attempts to
		/// inflate some of its template objects after LoadViewState that the
		/// toolbar has its own view state and those templates should wait and
		/// be inflated from post data.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IToolbarContainer LoadViewStateListener
		{
			set
			{
				// A listener that is not a licensed component is silently ignored.
				if (value is Infragistics.WebUI.Shared.IUltraLicensedComponent)
					this.loadViewStateListener = value;
			}
		}

		bool IButtonFactory.HasCache
		{
			get
			{
				if (null == this.buttonFactory)
					return false;
				return this.buttonFactory.HasCache;
			}
		}
		ITBarButton IButtonFactory.Create()
		{
			if (null == this.buttonFactory)
				return new TBarButton();
			return this.buttonFactory.Create();
		}
		ITBarButton IButtonFactory.Create(string text)
		{
			if (null == this.buttonFactory)
				return new TBarButton(text);
			return this.buttonFactory.Create(text);
		}
		ITBarButton IButtonFactory.Create(string key, bool useCache)
		{
			ITBarButton button;
			if (null != this.buttonFactory)
				button = this.buttonFactory.Create(key, useCache);
			else
			{
				TBarButton newInstance = new TBarButton();
				// Keys with the "#cache:" prefix are not stored as the button's Key when no
				// factory plug-in is set.
				if (!key.StartsWith("#cache:"))
					newInstance.Key = key;
				button = newInstance;
			}
			return button;
		}
		IButtonFactoryPlugIn IButtonFactory.FactoryMethod
		{
			set 
			{
				this.buttonFactory = value;
			}
		}

		/// <summary>
		/// Master installment point for all Template button and group key resolution to occur at the time
		/// the control is added to the Container tree, after Init, but before Load or LoadViewState/LoadPostData.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Custom items are given the page and added to Controls before anything else reads
			// them. HasNotInitialized is cleared only after that.
			this.ValidateOwners();

			this.HasNotInitialized = false;

			this.Items.InitializeLifetime(1);
		}

		/// <summary>
		/// Master installment point for all child objects of an UltraWebToolbar to ensure that
		/// their Page property is valid before they are further processed.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// Runs before base.OnLoad, so Load handlers already see each custom item and its
			// children with Page set.
			this.ValidateOwners();
			base.OnLoad(e);
		}

		private void ValidateOwners()
		{
			for (int i = 0; i < this.Items.Count; i++)
			{
				object o = this.Items[i];

				if (o is TBCustom)
				{
					TBCustom c = (TBCustom)o;

						c.Page = this.Page;
						// ValidateOwners runs in both OnInit and OnLoad. The Contains check keeps
						// a custom item from being added twice.
						if(!this.Controls.Contains(c))
							this.Controls.Add(c);

						// Install children of the custom item

						if (c.HasControls())
						{
							for (int ci = 0; ci < c.Children.Count; ci++)
								c.Children[ci].Page = this.Page;
						}
				}
			}
		}


		#region IProvideDesignTimeHtml Members

		private DesignTimeHtmlProvider designTimeHtmlProvider = null;

		/// <summary>
		/// Get our design time html provider, lazy create if needed.
		/// </summary>
		/// <returns>String with our design time html.</returns>
		string IProvideDesignTimeHtml.GetDesignTimeHtml()
		{
			if( null == this.designTimeHtmlProvider )
				this.designTimeHtmlProvider = new DesignTimeHtmlProvider( this );

			return this.designTimeHtmlProvider.GetDesignTimeHtml();
		}

		#endregion

	}
}
