/*
 * A skinned radio button that takes its skin path and base colour from the hosting SkinnedForm
 * when set to inherit. It reads its check image from skin XML and paints the check mark over its
 * text. Clicks and arrow keys both go through Checked, so every route keeps at most one checked
 * RadioButton among the parent's direct children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Dranefen.GUI {
	[DefaultEvent("CheckedChanged"), ToolboxItem(true)]
	public sealed partial class RadioButton: BaseControl {
		private string m_DefaultSkinPath = "Skin_Data_RadioButton";
		private bool m_Checked;
		private SolidImageStructure m_RadioImage;

		protected override string DefaultSkinPath {
			get {
				// Inherit uses the form's design path only when it is non-empty. With no
				// SkinnedForm, or an empty path, the default path is used.
				if (SkinType == SkinType.Inherit) {
					SkinnedForm form = FindForm() as SkinnedForm;
					if (form != null) {
						if (string.IsNullOrEmpty(form.SkinDesign.RadioButton.Path))
							return m_DefaultSkinPath;
						else
							return form.SkinDesign.RadioButton.Path;
					}
				}

				return m_DefaultSkinPath;
			}
		}
		protected override Color DefaultBaseColor {
			get {
#pragma warning disable 219
				SkinnedForm form;
#pragma warning restore 219
				if (BaseColorType == SkinType.Inherit) {
					form = FindForm() as SkinnedForm;
					if (form != null && form.SkinDesign.RadioButton.BaseColor != Color.Empty)
						return form.SkinDesign.RadioButton.BaseColor;
				}

				return base.DefaultBaseColor;
			}
		}

		protected override Size GetAutoSize() {
			Size size = Size.Empty;

			if (InitialSkinLoaded) {
				// Before the first skin loads this returns 0x0. Width is set only with AutoSize: a
				// 13-pixel image and 50-pixel text give 63.
				size.Height = CurrentStructure.Normal.Center.Height;
				if (AutoSize)
					size.Width = m_RadioImage.Normal.Width + TextRenderer.MeasureText(Text, Font).Width;
			}

			return size;
		}

		public bool Checked {
			get {
				return m_Checked;
			}
			set {
				m_Checked = value;

				// Setting false clears only this button. Each sibling set to false raises its own
				// CheckedChanged, even one that was already unchecked. That call does not recurse,
				// because false skips this loop.
				if (Parent != null && m_Checked) {
					foreach (System.Windows.Forms.Control control in Parent.Controls) {
						if (control is RadioButton) {
							RadioButton rb = (RadioButton)control;
							if (rb != this)
								rb.Checked = false;
						}
					}
				}

				Invalidate();
				OnCheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the state of the Checked property is changed.
		/// </summary>
		public event RadioButton.CheckedChangedHandler CheckedChanged;

		private void OnCheckedChanged(object sender, EventArgs e) {
			if (CheckedChanged != null)
				CheckedChanged(sender, e);
		}

		protected override void OnPaint(PaintEventArgs pevent) {
			base.OnPaint(pevent);

			// Text starts to the right of the radio area, whose width is the skin's center width.
			DrawText(pevent, new Rectangle(CurrentStructure.Normal.Center.Width, 0, ClientRectangle.Width - CurrentStructure.Normal.Center.Width, CurrentStructure.Normal.Center.Height));

			if (Checked) {
				// The base is drawn first so that the normal or disabled image overlays the tinted
				// base.
				if(UseBaseColor)
					pevent.Graphics.DrawImageUnscaled(m_RadioImage.Base, 0, 0);

				if (Enabled)
					pevent.Graphics.DrawImageUnscaled(m_RadioImage.Normal, 0, 0);
				else
					pevent.Graphics.DrawImageUnscaled(m_RadioImage.Disabled, 0, 0);
			}
		}

		protected override void OnClick(EventArgs e) {
			Checked = true;
			Invalidate();
			base.OnClick(e);
		}

		protected override void ReadTypeData(System.Xml.XmlNode typeData) {
			XmlNode node = typeData.FirstChild;

			while (node != null) {
				switch (node.Name) {
					case "SolidImage":
						// Each SolidImage node overwrites m_RadioImage and forces the base to be
						// recoloured at once.
						ReadSolidImageData(node, m_RadioImage);
						ApplyBaseColor(true);
						break;
				}

				node = node.NextSibling;
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
			RadioButton rb;
			int index, i;

			// Handles down
			if (e.KeyCode == Keys.Down) {
				// Down moves toward lower child indices and Up toward higher ones. The first
				// RadioButton found is checked and focused. If none is found, the key goes to the
				// base handler.
				index = Parent.Controls.GetChildIndex(this);
				i = index - 1;
				while (true) {
					if (i < 0)
						break;
					if (Parent.Controls[i] is RadioButton && Parent.Controls[i] != this) {
						rb = (RadioButton)Parent.Controls[i];
						rb.Checked = true;
						rb.Focus();
						return;
					}
					i--;
				}
			}
			// Handles up
			if (e.KeyCode == Keys.Up) {
				for (i = Parent.Controls.GetChildIndex(this) + 1; i < Parent.Controls.Count; i++) {
					if (Parent.Controls[i] is RadioButton && Parent.Controls[i] != this) {
						rb = (RadioButton)Parent.Controls[i];
						rb.Checked = true;
						rb.Focus();
						return;
					}
				}
			}

			base.OnKeyDown(e);
		}

		protected override void ApplyBaseColor(bool force) {
			// The base is recoloured when the image is loaded and the colour differs from the
			// loaded one, or when forced. The base class is then called with force off.
			if (m_RadioImage.Normal != null && BaseColor != CurrentlyLoadedBaseColor) {
				ApplyColorToBase(m_RadioImage.Base, BaseColor);
			} else if (force) {
				ApplyColorToBase(m_RadioImage.Base, BaseColor);
			}

			base.ApplyBaseColor(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (m_RadioImage != null)
					m_RadioImage.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
