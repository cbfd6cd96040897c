/*
 * Supplies an icon button's default skin path and base color, preferring the enclosing
 * SkinnedForm's IconButton design when the matching type is Inherit and otherwise falling back to
 * a fixed path or the Button default.
 */
using System;
using System.Drawing;
using System.Text;

namespace Dranefen.GUI
{

	public sealed class IconButton : Button
	{
		string path = Encoding.UTF8.GetString(Convert.FromBase64String("U2tpbl9EYXRhX0ljb25CdXR0b24="));
		
		public IconButton()
		{
		}
		
		protected override string DefaultSkinPath
		{
			get
			{
				if(SkinType == SkinType.Inherit && FindForm() is SkinnedForm)
				{
					SkinnedForm form = (SkinnedForm) FindForm();
					
					if(!string.IsNullOrEmpty(form.SkinDesign.IconButton.Path))
					{
						return form.SkinDesign.IconButton.Path;
					}
				}
				
				return path;
			}
		}
		protected override System.Drawing.Color DefaultBaseColor
		{
			get
			{
				if(BaseColorType == SkinType.Inherit && FindForm() is SkinnedForm)
				{
					SkinnedForm form = (SkinnedForm) FindForm();
					
					// Color.Empty means the form leaves the color unset, so the Button default is
					// used.
					if(form.SkinDesign.IconButton.BaseColor != Color.Empty)
					{
						return form.SkinDesign.IconButton.BaseColor;
					}
				}
				
				return base.DefaultBaseColor;
			}
		}
	}
}
