/*
 * A dialog for picking one of three AdvancedPictureBox selection types and entering two width and
 * height pairs. Each property setter stores its value and pushes it into the matching controls.
 * The control event handlers write the user's edits back into the same backing fields, so the
 * getters return what the dialog last showed when OK or Cancel closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Editor
{
	sealed partial class FillingSizeForm : SkinnedForm
	{
		public AdvancedPictureBox.SelectionTypes SelectionType
		{
			get => _SelectionType;
            set
			{
				_SelectionType = value;
				// Any other value leaves the radio buttons as they were, so the stored type can
				// then differ from the checked button.
				switch (value){case AdvancedPictureBox.SelectionTypes.StretchToSize:{ rbStretchToSize.Checked = true; break;}
				case AdvancedPictureBox.SelectionTypes.FillImageInSize:{ rbFillImageInSize.Checked = true; break;}
				case AdvancedPictureBox.SelectionTypes.FitToSize:{ rbFitToSize.Checked = true; break;}
				default:{ break;}
				}
			}
		}

		public Size WantedSize
		{
			get => _WantedSize;
            set
			{
				_WantedSize = value;
				// NumericUpDown throws for values outside its Minimum and Maximum, here 1 to 1000,
				// so a zero or oversized dimension fails at this point.
				numWidth.Value = (decimal)_WantedSize.Width;
				numHeight.Value = (decimal)_WantedSize.Height;
			}
		}

		public Size nonClientAreaSize
		{
			get => _nonClientAreaSize;
            set
			{
				_nonClientAreaSize = value;
				// Same range check, with limits of 1 to 5000.
				numNonClientWidth.Value = (decimal)_nonClientAreaSize.Width;
				numNonClientHeight.Value = (decimal)_nonClientAreaSize.Height;
			}
        }

		private void rbStretchToSize_CheckedChanged(object sender, EventArgs e)
		{
			_SelectionType = AdvancedPictureBox.SelectionTypes.StretchToSize;
		}

		private void rbFillImageInSize_CheckedChanged(object sender, EventArgs e)
		{
			_SelectionType = AdvancedPictureBox.SelectionTypes.FillImageInSize;
		}

		private void rbFitToSize_CheckedChanged(object sender, EventArgs e)
		{
			_SelectionType = AdvancedPictureBox.SelectionTypes.FitToSize;
		}

		private void numWidth_ValueChanged(object sender, EventArgs e)
		{
			// Setting Width in place compiles only because _WantedSize is a field; through a
			// property it would change a copy.
			_WantedSize.Width = (int)numWidth.Value;
		}

		private void numHeight_ValueChanged(object sender, EventArgs e)
		{
			_WantedSize.Height = (int)numHeight.Value;
		}

		private void numNonClientWidth_ValueChanged(object sender, EventArgs e)
		{
			_nonClientAreaSize.Width = (int)numNonClientWidth.Value;
		}

		private void numNonClientHeight_ValueChanged(object sender, EventArgs e)
		{
			_nonClientAreaSize.Height = (int)numNonClientHeight.Value;
		}
	}
}
