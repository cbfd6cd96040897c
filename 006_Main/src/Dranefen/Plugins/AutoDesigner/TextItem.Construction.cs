using System.Drawing;

namespace Dranefen.Plugins.AutoDesigner{

	public partial class TextItem{
		
		/// <summary>Initializes a new instance of the <see cref="TextItem" /> class.</summary>
		/// <param name="targetPoints">See <see cref="TargetPoints" />.</param>
		/// <param name="textArea">See <see cref="TextArea" />.</param>
		public TextItem(PointF[] targetPoints, RectangleF textArea){
			this.targetPoints =targetPoints;
			this.textArea =textArea;
		}
	}
}
