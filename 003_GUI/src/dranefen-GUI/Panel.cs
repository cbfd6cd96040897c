/*
 * A skinned panel control takes its skin path, base colour and background colour from its own
 * settings, or from its form's panel skin design when the form is a SkinnedForm and the type is
 * Inherit. The background colour is cached in defaultbackcolor and sampled from the skin's center
 * bitmap. It is refreshed when type data is read or Enabled changes. Non-client painting fills the
 * gap between both scrollbars, and the hit test recomputes the scrollbar areas so points over them
 * report HT_HSCROLL or HT_VSCROLL.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Xml;
using Dranefen.General;

namespace Dranefen.GUI
{
	/// <summary>
	/// Personnalisation de la classe Panel de .Net
	/// </summary>
	[Designer(typeof(Dranefen.GUI.Design.PanelDesigner))]
	[ToolboxItem(true)]
	public class Panel : BaseControl
	{
		private string defaultskinpath = "Skin_Data_Panel";
		private Color defaultbackcolor;
		
		#region Properties (non visible)
		protected override String DefaultSkinPath
		{
			get
			{
				// Falls back to defaultskinpath when the form is not a SkinnedForm, when SkinType
				// is not Inherit, or when the form's panel path is null or empty.
				if (FindForm() is SkinnedForm)
				{
					// Le type n'est pas hérité
					// il y a un lien vers un fichier Skin
					if (SkinType != SkinType.Inherit)
						return defaultskinpath;
					else
					{
						SkinnedForm frm = (SkinnedForm) FindForm();
						if (!String.IsNullOrEmpty(frm.SkinDesign.Panel.Path))
							return frm.SkinDesign.Panel.Path;
						else
							return defaultskinpath;
					}
				}
				else
					return defaultskinpath;
			}
		}
		
		protected override Color DefaultBaseColor
		{
			get
			{
				// Uses the form's panel BaseColor only when BaseColorType is Inherit and that
				// colour is not Color.Empty; otherwise the base default applies.
				if (FindForm() is SkinnedForm)
				{
					// Le type n'est pas hérité
					// il y a un lien vers un fichier Skin
					if (BaseColorType != SkinType.Inherit)
						return base.DefaultBaseColor;
					else
					{
						SkinnedForm frm = (SkinnedForm) FindForm();
						if (frm.SkinDesign.Panel.BaseColor != Color.Empty)
							return frm.SkinDesign.Panel.BaseColor;
						else
							return base.DefaultBaseColor;
					}
				}
				else
					return base.DefaultBaseColor;

			}
		}
		
		[
		Bindable(false), 
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Boolean Pushed
		{
			get
			{
				return base.Pushed;
			}
			set
			{
				base.Pushed = value;
			}
		}
		#endregion
		
		#region Properties (visible)
		[DefaultValue("Skin_Data_Panel")]	
		public override String SkinPath
		{
			get
			{
				return base.SkinPath;
			}
			set
			{
				base.SkinPath = value;
			}
		}
		
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		Bindable(true)
		]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}
		
		/// <summary>
		/// Fond du panel
		/// Le fond est traité dans WMEraseBkGND
		/// BackColor permet d'obtenir la couleur du fond (couleur principale)
		/// La sauvegarde de cette couleur (si désirée) doit se faire dans une
		/// Proprieté Handler
		/// </summary>
		public override Color BackColor
		{
			get
			{
				// Color.Empty means the colour has not been computed yet, so setting BackColor to
				// Color.Empty makes the next get sample the skin again.
				if (defaultbackcolor == Color.Empty)
					defaultbackcolor = GetPanelBackColor();
				return defaultbackcolor;
			}
			set
			{
				defaultbackcolor = value;
				Invalidate();
			}
		}
		#endregion
		
		#region Protected Methods (global)
		
		protected override void ReadTypeData(XmlNode typeData)
		{
			base.ReadTypeData(typeData);
			
			// Recomputed after the base has read the skin data, because the cached colour depends
			// on CurrentStructure.
			defaultbackcolor = GetPanelBackColor();
		}
		
		protected override void ClearNonClientBackground(PaintEventArgs pevent)
		{
			if (Parent != null)
				base.ClearNonClientBackground(pevent, Parent.BackColor);
			else
				base.ClearNonClientBackground(pevent);
		}
		
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
		}

		public Color GetPanelBackColor()
		{
			// Samples pixel (1,1) of the disabled or normal center bitmap, whichever matches
			// Enabled, and falls back to base.BackColor when that bitmap is null. The bitmap must
			// be at least 2x2 pixels for this pixel to exist.
			if (Enabled == false && CurrentStructure.Disabled.Center != null)
				return CurrentStructure.Disabled.Center.GetPixel(1, 1);
			else if (Enabled && CurrentStructure.Normal.Center != null)
				return CurrentStructure.Normal.Center.GetPixel(1, 1);
			else
				return base.BackColor;
		}
		
		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			// A change in Enabled selects the other state bitmap, so the cached colour is
			// resampled.
			defaultbackcolor = GetPanelBackColor();
		}
		
		/// <summary>
		/// When both scrollbars show, the square where they meet is filled with the panel colour,
		/// inset from the right and bottom skin borders. For example, Width 200, right border 4 and
		/// scrollbar width 17 give X = 179.
		/// </summary>
		protected override void OnNonClientPaint(PaintEventArgs pevent)
		{
			//Colorise has no children scrollbars
			if (VScroll && HScroll)
				pevent.Graphics.FillRectangle(new SolidBrush(GetPanelBackColor()),
				                              new Rectangle(new Point(Width - CurrentStructure.Normal.Right.Width - SystemInformation.VerticalScrollBarWidth, Height - CurrentStructure.Normal.Bottom.Height - SystemInformation.HorizontalScrollBarHeight),
				                                            new Size(SystemInformation.VerticalScrollBarWidth, SystemInformation.HorizontalScrollBarHeight)));
			
			base.OnNonClientPaint(pevent);
		}
		
		protected override void OnWMNonClientHitTest(ref Message m)
		{
			// For this message, LParam holds the screen x coordinate in its low word and y in its
			// high word. The Point(Int32) constructor splits them.
			Point pt = new Point(unchecked((Int32)m.LParam.ToInt64()));
			Rectangle verticalScrollBarRect, horizontalScrollBarRect;

			verticalScrollBarRect = new Rectangle(new Point(Width - CurrentStructure.Normal.Right.Width - SystemInformation.VerticalScrollBarWidth,
			                                                CurrentStructure.Normal.TopRight.Height),
			                                      new Size(SystemInformation.VerticalScrollBarWidth,
			                                               Height - CurrentStructure.Normal.TopRight.Height - CurrentStructure.Normal.BottomRight.Height));
			horizontalScrollBarRect = new Rectangle(new Point(CurrentStructure.Normal.Left.Width,
			                                                  Height - SystemInformation.HorizontalScrollBarHeight - CurrentStructure.Normal.Bottom.Height),
			                                        new Size(Width - CurrentStructure.Normal.Left.Width - CurrentStructure.Normal.Right.Width,
			                                                 SystemInformation.HorizontalScrollBarHeight));

			// Converted to screen coordinates so they can be compared with pt, then moved back by
			// the size of the top-left skin corner.
			verticalScrollBarRect.Location = PointToScreen(verticalScrollBarRect.Location);
			horizontalScrollBarRect.Location = PointToScreen(horizontalScrollBarRect.Location);
			
			verticalScrollBarRect.X -= CurrentStructure.Normal.TopLeft.Width;
			verticalScrollBarRect.Y -= CurrentStructure.Normal.TopLeft.Height;
			horizontalScrollBarRect.X -= CurrentStructure.Normal.TopLeft.Width;
			horizontalScrollBarRect.Y -= CurrentStructure.Normal.TopLeft.Height;
			
			//Colorise Mouse Event in disables scrollbars
			if (HScroll && VScroll)
			{
				// With both bars shown, the horizontal area is moved left by one bar width and the
				// vertical area up by one bar height.
				horizontalScrollBarRect.X -= SystemInformation.VerticalScrollBarWidth;
				verticalScrollBarRect.Y -= SystemInformation.HorizontalScrollBarHeight;
			}
			//Messages
			if (m.Result == (IntPtr)HT_HSCROLL || m.Result == (IntPtr)HT_VSCROLL)
				m.Result = (IntPtr)1; // HTCLIENT
			// Scrollbar codes from the default hit test are first reset to 1 (client), so only
			// these computed areas produce them. The horizontal area is tested first and wins
			// where the two overlap.
			if (Geometry.IsPointInRectangle(pt, horizontalScrollBarRect))
				m.Result = (IntPtr) HT_HSCROLL;
			else if (Geometry.IsPointInRectangle(pt, verticalScrollBarRect))
				m.Result = (IntPtr) HT_VSCROLL;
		}
		#endregion
	}
}
