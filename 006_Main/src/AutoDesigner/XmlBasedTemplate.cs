using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

using Dranefen.General;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.Plugins.AutoDesigner
{
	/// <summary>
	/// A template described by an XML file: its size, its kinds of page with their layers, and the pages a new project starts with.
	/// </summary>
	/// <remarks>
	/// A layer names its item and its configuration by key (<c>item="photo"</c>, <c>config="textconfig"</c>); the template asks for
	/// them through <see cref="ItemRequest"/> and <see cref="ItemConfigurationRequest"/> and lets them read their own XML.
	/// Files the template names (<c>type="path"</c>) lie in <see cref="FullAdditionalsFolder"/>, the folder of the template file.
	/// A kind of page marked <c>month="true"</c> is made once for each month of a calendar's settings.
	/// </remarks>
	public class XmlBasedTemplate : AutoDesignerPluginBase
	{
		/// <summary>
		/// Occurs when the template needs an item by its key.
		/// </summary>
		public event EventHandler<ItemRequestEventArgs> ItemRequest;

		/// <summary>
		/// Occurs when the template needs an item configuration by its key.
		/// </summary>
		public event EventHandler<ItemConfigRequestEventArgs> ItemConfigurationRequest;

		private readonly string _controllerFile;
		private readonly string _templateFile;
		private readonly XmlDocument _document;
		private readonly TemplateGlobalParameters _globalParameters = new TemplateGlobalParameters();
		private readonly PageType[] _pageTypes;
		private string _previewFile;
		private Bitmap _preview;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlBasedTemplate"/> class.
		/// </summary>
		/// <param name="controllerFile">The controller file that names the template.</param>
		/// <param name="templateFile">The template file, relative to the folder of the controller file.</param>
		public XmlBasedTemplate(string controllerFile, string templateFile)
			: base(null)
		{
			this._controllerFile = controllerFile;
			this._templateFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(controllerFile)), templateFile);
			this._document = new XmlDocument();
			this._document.XmlResolver = null;
			this._document.Load(this._templateFile);

			XmlNode root = this._document.DocumentElement;
			this._globalParameters.SurfaceSize = Parser.GetSize(root.SelectSingleNode("size"));
			XmlElement print = root.SelectSingleNode("print") as XmlElement;
			if (print != null)
			{
				this._globalParameters.PrintSetting.Landscape = print.GetAttribute("landscape") == "true";
				if (print.HasAttribute("dpi"))
					this._globalParameters.PrintSetting.Dpi.HorizontalResolution = this._globalParameters.PrintSetting.Dpi.VerticalResolution =
						float.Parse(print.GetAttribute("dpi"), CultureInfo.InvariantCulture);
				if (print.HasAttribute("web"))
					this._globalParameters.WebSurfaceSizeRatio = double.Parse(print.GetAttribute("web"), CultureInfo.InvariantCulture);
				if (print.HasAttribute("printer"))
					this._globalParameters.PrinterSurfaceSizeRatio = double.Parse(print.GetAttribute("printer"), CultureInfo.InvariantCulture);
			}

			XmlNode preview = root.SelectSingleNode("preview");
			if (preview != null)
				Parser.ParseImage(this, preview, ref this._previewFile, ref this._preview);

			List<PageType> pageTypes = new List<PageType>();
			foreach (XmlElement pageType in root.SelectNodes("pagetype"))
				pageTypes.Add(new PageType(pageType.GetAttribute("key"), pageType.GetAttribute("title")));
			this._pageTypes = pageTypes.ToArray();
		}

		/// <summary>
		/// Gets the title of the template.
		/// </summary>
		public override string Title
		{
			get { return Parser.GetString(this._document.DocumentElement.SelectSingleNode("title")); }
		}

		/// <summary>
		/// Gets the type the template is listed under.
		/// </summary>
		public override string Type
		{
			get { return Parser.GetString(this._document.DocumentElement.SelectSingleNode("type")); }
		}

		/// <summary>
		/// Gets the category the template is listed under within its type.
		/// </summary>
		public override string Category
		{
			get { return Parser.GetString(this._document.DocumentElement.SelectSingleNode("category")); }
		}

		/// <summary>
		/// Gets the folder of the template file, where the files it names lie.
		/// </summary>
		public string FullAdditionalsFolder
		{
			get { return Path.GetDirectoryName(this._templateFile); }
		}

		/// <summary>
		/// Gets the picture the template is shown with.
		/// </summary>
		public override Bitmap PreviewImage
		{
			get
			{
				if (this._preview == null && File.Exists(this._previewFile))
					this._preview = new Bitmap(this._previewFile);
				return this._preview;
			}
		}

		/// <summary>
		/// Gets <see cref="PreviewImageTypes.SourcePreviewImage"/>: the preview is a picture of the template.
		/// </summary>
		public override PreviewImageTypes PreviewImageType
		{
			get { return PreviewImageTypes.SourcePreviewImage; }
		}

		/// <summary>
		/// Gets <see cref="DefaultParameters"/>.
		/// </summary>
		public override PluginParameters PreviewParameters
		{
			get { return this.DefaultParameters; }
		}

		/// <summary>
		/// Gets <see langword="null"/>: the settings come from the settings editor, when the template has one.
		/// </summary>
		public override PluginParameters DefaultParameters
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the size, print settings and scales of the pages.
		/// </summary>
		public override TemplateGlobalParameters TemplateGlobalParameters
		{
			get { return this._globalParameters; }
		}

		/// <summary>
		/// Gets the kinds of page the template describes.
		/// </summary>
		public override PageType[] PageTypes
		{
			get { return this._pageTypes; }
		}

		/// <summary>
		/// Creates the settings editor the template names in <c>&lt;settings type="…"/&gt;</c>, or returns <see langword="null"/>.
		/// </summary>
		public override PluginSettingsEditor CreateSettingsDialog()
		{
			XmlElement settings = this._document.DocumentElement.SelectSingleNode("settings") as XmlElement;
			if (settings == null)
				return null;
			return (PluginSettingsEditor)Activator.CreateInstance(typeof(XmlBasedTemplate).Assembly.GetType(settings.GetAttribute("type"), true));
		}

		/// <summary>
		/// Makes a page of the given kind with new layers.
		/// </summary>
		public override Page GenerateCustomPage(PageType pageType)
		{
			Page page = CreatePage(pageType);
			if (GetPageTypeNode(pageType.Key).GetAttribute("month") == "true")
				FormatMonthPage(page, DateTime.Today, CultureInfo.CurrentUICulture);
			return page;
		}

		private Page CreatePage(PageType pageType)
		{
			LayersContainer layers = new LayersContainer();
			foreach (XmlElement layerNode in GetPageTypeNode(pageType.Key).SelectNodes("layer"))
				layers.Add(ParseLayer(layerNode));
			return new Page(pageType, pageType.Title, layers);
		}

		/// <summary>
		/// Adds the pages listed in <c>&lt;page type="…" title="…"/&gt;</c>; a page of a month kind is added for each month of
		/// the calendar's settings (this year when none are given).
		/// </summary>
		public override void FillDefaultPages(PagesContainer pages, PluginParameters parameters)
		{
			foreach (XmlElement pageNode in this._document.DocumentElement.SelectNodes("page"))
			{
				PageType pageType = GetPageType(pageNode.GetAttribute("type"));
				if (GetPageTypeNode(pageType.Key).GetAttribute("month") != "true")
				{
					Page page = GenerateCustomPage(pageType);
					if (pageNode.HasAttribute("title"))
						page.Title = pageNode.GetAttribute("title");
					pages.AddPage(page);
					continue;
				}

				CalendarsPopularPhotoSetTemplateParameters calendar = parameters as CalendarsPopularPhotoSetTemplateParameters;
				if (calendar == null)
					calendar = new CalendarsPopularPhotoSetTemplateParameters();
				CultureInfo culture = new CultureInfo(calendar.CultureLCID);
				DateTime last = new DateTime(calendar.EndYear, calendar.EndMonth, 1);
				for (DateTime month = new DateTime(calendar.StartYear, calendar.StartMonth, 1); month <= last; month = month.AddMonths(1))
				{
					Page page = CreatePage(pageType);
					FormatMonthPage(page, month, culture);
					pages.AddPage(page);
				}
			}
		}

		private static void FormatMonthPage(Page page, DateTime month, CultureInfo culture)
		{
			page.Title = string.Format(culture, page.Type.Title, month);
			foreach (KeyValuePair<string, Layer> pair in page.Layers)
			{
				TextItemConfig text = pair.Value.Configuration as TextItemConfig;
				if (text != null)
					text.Text = string.Format(culture, text.Text, month);
			}
		}

		private PageType GetPageType(string key)
		{
			foreach (PageType pageType in this._pageTypes)
				if (pageType.Key == key)
					return pageType;
			throw new ArgumentException(string.Format("The template {0} has no page type {1}.", this._templateFile, key));
		}

		private XmlElement GetPageTypeNode(string key)
		{
			foreach (XmlElement pageType in this._document.DocumentElement.SelectNodes("pagetype"))
				if (pageType.GetAttribute("key") == key)
					return pageType;
			throw new ArgumentException(string.Format("The template {0} has no page type {1}.", this._templateFile, key));
		}

		private Layer ParseLayer(XmlElement node)
		{
			ItemRequestEventArgs itemRequest = new ItemRequestEventArgs(node.GetAttribute("item"));
			if (this.ItemRequest != null)
				this.ItemRequest(this, itemRequest);
			Item item = itemRequest.Item;
			if (item is IXmlParsableItem)
				((IXmlParsableItem)item).ParseItem(this, node);

			ItemConfiguration configuration = null;
			if (node.HasAttribute("config"))
			{
				ItemConfigRequestEventArgs configRequest = new ItemConfigRequestEventArgs(node.GetAttribute("config"));
				if (this.ItemConfigurationRequest != null)
					this.ItemConfigurationRequest(this, configRequest);
				configuration = configRequest.ItemConfig;
				XmlNode configNode = node.SelectSingleNode("config");
				if (configNode != null && configuration is IXmlParsableItem)
					((IXmlParsableItem)configuration).ParseItem(this, configNode);
			}

			LayerMeta meta = new LayerMeta(node.GetAttribute("key"), node.GetAttribute("category"), node.GetAttribute("title"),
				node.GetAttribute("description"), Parser.GetPointFArray(node.SelectSingleNode("location")));
			return new Layer(meta, item, configuration, node.GetAttribute("configurable") != "false");
		}

		/// <summary>
		/// Reads the values of a template's XML.
		/// </summary>
		public static class Parser
		{
			/// <summary>
			/// Reads a picture: with <c>type="path"</c> the node holds a file name in the template's folder, otherwise the picture in Base64.
			/// </summary>
			public static void ParseImage(XmlBasedTemplate template, XmlNode node, ref string file, ref Bitmap image)
			{
				XmlAttribute type = node.Attributes["type"];
				if (string.IsNullOrEmpty(node.InnerText))
					return;
				if (type != null && type.Value == "path")
					file = Path.Combine(template.FullAdditionalsFolder, node.InnerText);
				else
					image = Base64Encoding.FromBase64<Bitmap>(node.InnerText);
			}

			/// <summary>Reads "width, height"; empty when there is no node.</summary>
			public static Size GetSize(XmlNode node)
			{
				if (node == null)
					return Size.Empty;
				Point point = Conversions.ParsePoint(node.InnerText);
				return new Size(point.X, point.Y);
			}

			/// <summary>Reads points "x, y; x, y; …"; <see langword="null"/> when there is no node.</summary>
			public static PointF[] GetPointFArray(XmlNode node)
			{
				if (node == null)
					return null;
				string[] points = node.InnerText.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				PointF[] result = new PointF[points.Length];
				for (int i = 0; i < points.Length; i++)
				{
					float[] values = GetNumbers(points[i]);
					result[i] = new PointF(values[0], values[1]);
				}
				return result;
			}

			/// <summary>Reads "x, y, width, height"; empty when there is no node.</summary>
			public static RectangleF GetRectangleF(XmlNode node)
			{
				if (node == null)
					return RectangleF.Empty;
				float[] values = GetNumbers(node.InnerText);
				return new RectangleF(values[0], values[1], values[2], values[3]);
			}

			/// <summary>Reads "x, y"; (0, 0) when there is no node.</summary>
			public static Point GetPoint(XmlNode node)
			{
				if (node == null)
					return Point.Empty;
				return Conversions.ParsePoint(node.InnerText);
			}

			/// <summary>Reads the text of the node; empty when there is none.</summary>
			public static string GetString(XmlNode node)
			{
				return node == null ? string.Empty : node.InnerText;
			}

			/// <summary>Reads <c>&lt;font name="…" size="…" style="Bold, Italic"/&gt;</c>; <see langword="null"/> when there is no node.</summary>
			public static Font GetFont(XmlNode node)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					return null;
				FontStyle style = element.HasAttribute("style")
					? (FontStyle)Enum.Parse(typeof(FontStyle), element.GetAttribute("style"))
					: FontStyle.Regular;
				return new Font(element.GetAttribute("name"), float.Parse(element.GetAttribute("size"), CultureInfo.InvariantCulture), style);
			}

			/// <summary>Reads <c>&lt;TextFormat alignment="…" lineAlignment="…" rtl="true"/&gt;</c>; the default format when there is no node.</summary>
			public static StringFormat GetStringFormat(XmlNode node)
			{
				StringFormat format = new StringFormat();
				XmlElement element = node as XmlElement;
				if (element == null)
					return format;
				if (element.HasAttribute("alignment"))
					format.Alignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), element.GetAttribute("alignment"));
				if (element.HasAttribute("lineAlignment"))
					format.LineAlignment = (StringAlignment)Enum.Parse(typeof(StringAlignment), element.GetAttribute("lineAlignment"));
				if (element.GetAttribute("rtl") == "true")
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				return format;
			}

			/// <summary>Reads "#AARRGGBB", "#RRGGBB" or a colour name; empty when there is no node.</summary>
			public static Color GetColor(XmlNode node)
			{
				if (node == null)
					return Color.Empty;
				string text = node.InnerText.Trim();
				if (text.StartsWith("#") && text.Length == 9)
					return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
				return ColorTranslator.FromHtml(text);
			}

			/// <summary>Reads "true" or "false"; false when there is no node.</summary>
			public static bool GetBool(XmlNode node)
			{
				return node != null && bool.Parse(node.InnerText.Trim());
			}

			private static float[] GetNumbers(string text)
			{
				string[] parts = text.Split(',');
				float[] values = new float[parts.Length];
				for (int i = 0; i < parts.Length; i++)
					values[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
				return values;
			}
		}
	}
}
