using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Dranefen.General;
using Dranefen.Thumbnails;
using Dranefen.Imaging;
using Dranefen.PluginsInterface;
using Dranefen.PluginsInterface.AutoDesigner;

namespace Dranefen.Plugins.AutoDesigner{

	[Guid("ba19f198-631e-4c23-a8be-b06c87ae03e0")]
	[Key("text")]
	public partial class TextItem : Item, IXmlParsableItem{
		/* Data content */
		private Bitmap roundedTextImage =null;
		private string additionalImagePath =null;
		private RectangleF textArea =RectangleF.Empty;
		private PointF[] targetPoints =null;
		
		
		/// <summary>Initializes a new instance of the <see cref="TextItem" /> class.</summary>
		public TextItem(){
			// Nothing else to do
		}
		
		/// <summary>Initializes a new instance of the <see cref="TextItem" /> class.</summary>
		/// <param name="targetPoints">See <see cref="TargetPoints" />.</param>
		public TextItem(PointF[] targetPoints) : this(targetPoints, RectangleF.Empty){
		}
		
		/// <summary>[READ-ONLY] Gets the text area (read/write only in the designer).</summary>
		/// <value>The text area.</value>
		public RectangleF TextArea{
			get{
				return textArea;
			}
		}
		
		/// <summary>[READ-ONLY] Gets the target area points (read/write only in the designer).</summary>
		/// <value>The target points.</value>
		public PointF[] TargetPoints{
			get{
				return targetPoints;
			}
		}
		
		/* Public methods */
		
		/// <summary>Creates an item configuration editor.</summary>
		/// <returns>The item configuration editor.</returns>
		public override ItemConfigurationEditor CreateConfigurationEditor(){
			return new TextItemEditor();
		}
		
		/// <summary>Draws this item.</summary>
		/// <param name="ownerPage">The owner page.</param>
		/// <param name="config">The <see cref="ItemConfiguration" />.</param>
		/// <param name="templateParams">The <see cref="TemplateGlobalParameters" />.</param>
		/// <param name="processParams">The <see cref="ProcessParameters" />.</param>
		/// <returns>The <see cref="TargetSurface" /> representing the output of this item for the provided page.</returns>
		public override TargetSurface Draw(Page ownerPage, ItemConfiguration config, TemplateGlobalParameters templateParams, ProcessParameters processParams){
			TextItemConfig cfg =(config as TextItemConfig);
			if(cfg == null)
				return null;
			if(cfg.Text == string.Empty)
				return null;
			
			Fontexer imageCreator =new Fontexer();
			
			RectangleF finalClippingRect =ScaleFactory.ScaleRectangle(this.textArea, processParams.ScalingFactor);
			PointF[] scaledPoints =ScaleFactory.ScalePoints(targetPoints, processParams.ScalingFactor);
			
			// Setup the TextProperties structure with some requirements
			Fontexer.TextProperties txtProp =new Fontexer.TextProperties(cfg.Text, cfg.Font, cfg.Color);
			
			if(textArea != RectangleF.Empty)
				txtProp.TextArea =(targetPoints == null ? new RectangleF(0, 0, textArea.Width, textArea.Height) : new RectangleF(Point.Empty, textArea.Size));
			else
				txtProp.TextArea =new RectangleF(Point.Empty, (SizeF)templateParams.SurfaceSize);
				
			txtProp.TextFormat =cfg.TextFormat;
			txtProp.Shadowed =cfg.Shadowed;
			txtProp.ShadowOffset =cfg.ShadowOffset;
			txtProp.ShadowColor =cfg.ShadowColor;
			imageCreator.Texts.Add(txtProp);
			
			// Creates an ARGB text image
			Bitmap textImage =new Bitmap((int)txtProp.TextArea.Width, (int)txtProp.TextArea.Height, PixelFormat.Format32bppArgb);
			imageCreator.FillTextImage(textImage);
	
			// Mount requirements for distortion (default flip way)
			PointF[] flippedPoints =(scaledPoints == null ? FlipFactory.FlipPoints(ownerPage.FlipHorizontally, ownerPage.FlipVertically, processParams.ScaledSurfaceSize, new PointF[4]{new PointF(finalClippingRect.Left, finalClippingRect.Top), new PointF(finalClippingRect.Right, finalClippingRect.Top), new PointF(finalClippingRect.Right, finalClippingRect.Bottom), new PointF(finalClippingRect.Left, finalClippingRect.Bottom)}) : FlipFactory.FlipPoints(ownerPage.FlipHorizontally, ownerPage.FlipVertically, processParams.ScaledSurfaceSize, scaledPoints));
	
			// Flip text
			FlipFactory.FlipBitmap(ownerPage.FlipHorizontally, ownerPage.FlipVertically, templateParams.SurfaceSize, textImage);

			// Find the desired top-left starting point
			PointF[] normalizedPoints =ImagingHelpers.NormalizePoints(flippedPoints);
			
			// Bounds of the distorted image and its final position
			RectangleF distortBounds =ImagingHelpers.GetBoundingBox(normalizedPoints);
			RectangleF idealPosition =ImagingHelpers.GetBoundingBox(flippedPoints);
					
			// Distort image bitmap
			Bitmap distorted =(Bitmap)ImagingHelpers.DistortImage(textImage, normalizedPoints, new Size((int)distortBounds.Right, (int)distortBounds.Bottom), true);
			textImage.Dispose();
			textImage =distorted;
			Point finalTextImgPos =new Point((int)idealPosition.Left, (int)idealPosition.Top);
	
			Bitmap additionalImageBmp =roundedTextImage;
			
			if(additionalImageBmp == null && File.Exists(this.additionalImagePath))
				roundedTextImage =new Bitmap(this.additionalImagePath);
			
			if(roundedTextImage != null){
				// Create a resized copy of the image (if needed)
				if(processParams.ScalingFactor == 1)
					additionalImageBmp =ImagingHelpers.FastImageCopy(roundedTextImage);
				else{
					ThumbnailAttributes rounderThumbAttars =new ThumbnailAttributes(processParams.ScaledSurfaceSize, ThumbnailFitTypes.Fill);
					rounderThumbAttars.BackgroundBrush =null;
					// Create the thumnail out of the rounder image
					additionalImageBmp =ThumbnailCreator.FromImage(roundedTextImage, rounderThumbAttars);
				}
				// Flip rounder if needed
				FlipFactory.FlipBitmap(ownerPage.FlipHorizontally, ownerPage.FlipVertically, processParams.ScaledSurfaceSize, additionalImageBmp);
	
				ImagingHelpers.ApplyMask(textImage, additionalImageBmp, finalTextImgPos);
				
				if(additionalImageBmp != roundedTextImage)
					additionalImageBmp.Dispose();
			}
			return new TargetSurface(textImage, finalTextImgPos);
		}
		
		/// <summary>Parses a certain item from a given XML file.</summary>
		/// <param name="template">The template owner of this item.</param>
		/// <param name="node">The node containing the raw item information.</param>
		public void ParseItem(XmlBasedTemplate template, XmlNode node){
			targetPoints =XmlBasedTemplate.Parser.GetPointFArray(node.SelectSingleNode(Utilities.DecodeBase64Unicode("")));
			textArea =XmlBasedTemplate.Parser.GetRectangleF(node.SelectSingleNode(Utilities.DecodeBase64Unicode("")));
			if(targetPoints != null)
				if(targetPoints.Length != 4)
					targetPoints =null;

			XmlNode roundNode =node.SelectSingleNode(Utilities.DecodeBase64Unicode("bQBhAHMAawA="));
			if(roundNode != null){
				XmlAttribute typeAttribute =roundNode.Attributes[Utilities.DecodeBase64Unicode("dAB5AHAAZQA=")];
				bool savedWay =(typeAttribute != null && typeAttribute.Value == Utilities.DecodeBase64Unicode("cABhAHQAaAA="));

				if(!string.IsNullOrEmpty(roundNode.InnerText)){
					if(savedWay)
						this.additionalImagePath =Path.Combine(template.FullAdditionalsFolder, roundNode.InnerText);
					else
						roundedTextImage =Base64Encoding.FromBase64<Bitmap>(roundNode.InnerText);
				}
			}
		}
	}
}
