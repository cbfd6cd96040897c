/*
 * Draws a highlight overlay on the picture for each NoteEditor found in an attached ControlsList,
 * and lets the mouse pick one of them as the current selection. Painting and hit-testing share the
 * same steps: each note's region comes from ToDisplayRectangle(ImageSize) and is mapped to the
 * screen with ImageToScreen. Mouse movement updates the hovered note and a press updates the
 * selected note. Both feed OnPaint through Invalidate. Nothing is drawn or hit-tested until
 * SetShowSelection(true) has been called and a list is attached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;

internal sealed class SelectionPictureBox : AdvancedPictureBox
{
	/// <summary>
	/// Container whose Controls are scanned by painting and hit-testing; while null the overlay
	/// does nothing.
	/// </summary>
	private ControlsList visibleControls;
	/// <summary>
	/// Changed only through SetShowSelection; gates OnPaint, OnMouseMove and OnMouseDown alike.
	/// </summary>
	private bool isGalleryVisible = false;
	private NoteEditor selectionGalleryFile, mouseOverGalleryFile;

	private Color selectionColor = Color.Yellow;
	private Color mouseOverColor = Color.Orange;
	private Color defaultColor = Color.White;
	/// <summary>
	/// Black at alpha 100 of 255, used for the outline shadow and the text shadow.
	/// </summary>
	private Color shadowColor = Color.FromArgb(100, Color.Black);

	public SelectionPictureBox()
	{
		ResetSelectionOnSameLocation = false;
		DrawSelection = false;
	}

	public NoteEditor GetSelected()
	{
		return selectionGalleryFile;
	}

	/// <summary>
	/// Raises the change event only when the value really differs, so setting the same note again
	/// fires nothing. It does not repaint; OnMouseDown invalidates after calling it.
	/// </summary>
	public void SetSelected(NoteEditor galleryFile)
	{
		if (selectionGalleryFile != galleryFile)
		{
			selectionGalleryFile = galleryFile;
			OnSelectionGalleryFileChanged(this, EventArgs.Empty);
		}
	}

	public Dranefen.GUI.ControlsList GetControlList()
	{
		return visibleControls;
	}

	public void SetControlList(Dranefen.GUI.ControlsList value)
	{
		visibleControls = value;
	}

	public bool GetShowSelection()
	{
		return isGalleryVisible;
	}

	/// <summary>
	/// Repaints at once so the overlay appears or vanishes. The colour setters do not invalidate,
	/// so new colours show on the next repaint.
	/// </summary>
	public void SetShowSelection(bool value)
	{
		isGalleryVisible = value;
		Invalidate();
	}

	public Color GetSelectionColor()
	{
		return selectionColor;
	}

	public void SetSelectionColor(Color value)
	{
		selectionColor = value;
	}

	public Color GetHoverColor()
	{
		return mouseOverColor;
	}

	public void SetHoverColor(Color value)
	{
		mouseOverColor = value;
	}

	public Color GetNormalColor()
	{
		return defaultColor;
	}

	public void SetNormalColor(Color value)
	{
		defaultColor = value;
	}

	public Color GetOutlineColor()
	{
		return shadowColor;
	}

	public void SetOutlineColor(Color value)
	{
		shadowColor = value;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		if (!isGalleryVisible || visibleControls == null)
			return;

		foreach (Control control in visibleControls.Controls)
		{
			NoteEditor currentGalleryFile = control as NoteEditor;

			if (currentGalleryFile == null)
				continue;

			System.Drawing.RectangleF lastSelectionBounds;
			Rectangle selectionRect;

			// While a drag-selection is in progress, the selected note follows the live
			// LastSelection bounds, truncated to whole pixels, instead of its stored rectangle.
			if (IsSelecting && currentGalleryFile == selectionGalleryFile)
			{
				lastSelectionBounds = this.LastSelection.GetBounds();
				selectionRect = new Rectangle(
					(int)lastSelectionBounds.X, (int)lastSelectionBounds.Y,
					(int)lastSelectionBounds.Width, (int)lastSelectionBounds.Height);
			}
			else
				selectionRect = currentGalleryFile.ToDisplayRectangle(ImageSize);

			Rectangle screenPosition = ImageToScreen(selectionRect);
			Color color;

			// The hover colouring applies only to unselected notes; a selected note under the
			// cursor keeps its selected colouring.
			color = currentGalleryFile == mouseOverGalleryFile && currentGalleryFile != selectionGalleryFile ?
				selectionColor :
				currentGalleryFile == selectionGalleryFile ?
					mouseOverColor :
					defaultColor;

			// While the selection is being moved, only the selected note is shifted by
			// SelectionOffset, in screen pixels.
			if (IsSelectionMoving)
			{
				if (currentGalleryFile == selectionGalleryFile)
					screenPosition.Offset(SelectionOffset);
			}

			if (screenPosition.Size != Size.Empty)
			{
				// Unselected notes get a 2-pixel outline over a shadow copy shifted by (1,1). The
				// selected note gets only the fill and the label.
				if (currentGalleryFile != selectionGalleryFile)
				{
					screenPosition.Offset(1, 1);
					e.Graphics.DrawRectangle(new Pen(shadowColor, 2.0f), screenPosition);
					screenPosition.Offset(-1, -1);
					e.Graphics.DrawRectangle(new Pen(color, 2.0f), screenPosition);
				}

				// Fill at alpha 50. The default colour is swapped for black, so plain notes are
				// faintly darkened rather than washed white.
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(50, (color == defaultColor ? Color.Black : color))), screenPosition);

				// The label is drawn in shadow at (+3,+2), then in white at (+2,+1), which gives a
				// 1-pixel drop shadow. The text is the author name and note text joined by "x".
				screenPosition.Offset(3, 2);
				var text = string.Format("{0}x{1}", currentGalleryFile.GetAuthorName(), currentGalleryFile.GetNoteText());
				e.Graphics.DrawString(text, Font, new SolidBrush(shadowColor), screenPosition);
				screenPosition.Offset(-1, -1);
				e.Graphics.DrawString(text, Font, new SolidBrush(Color.White), screenPosition);
			}
		}
	}

	/// <summary>
	/// The first note in list order whose stored screen rectangle contains the cursor becomes the
	/// hover target. The control repaints only when that target changes, not on every move.
	/// </summary>
	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		if (!isGalleryVisible || visibleControls == null)
			return;

		bool isUpdating = false;

		foreach (Control control in visibleControls.Controls)
		{
			NoteEditor fileCtrl = control as NoteEditor;

			if (fileCtrl == null)
				continue;

			Rectangle imageCtrlLocation = fileCtrl.ToDisplayRectangle(ImageSize);

			Rectangle screenPosition = ImageToScreen(imageCtrlLocation);

			if (Geometry.IsPointInRectangle(e.Location, screenPosition))
			{
				if (fileCtrl != mouseOverGalleryFile)
				{
					mouseOverGalleryFile = fileCtrl;
					Invalidate();
				}
				isUpdating = true;
				break;
			}
		}

		// The cursor is over no note, so the hover is cleared with one repaint.
		if (!isUpdating && mouseOverGalleryFile != null)
		{
			mouseOverGalleryFile = null;
			Invalidate();
		}
	}

	/// <summary>
	/// Hit-testing runs before the base handler, so the selection and its event are already updated
	/// when base processing begins. A press outside every note keeps the current selection.
	/// </summary>
	protected override void OnMouseDown(MouseEventArgs e)
	{
		if (isGalleryVisible && visibleControls != null)
		{
			foreach (Control control in visibleControls.Controls)
			{
				NoteEditor file = control as NoteEditor;
				if (file == null)
					continue;

				Rectangle imageCtrlLocation = file.ToDisplayRectangle(ImageSize);
				Rectangle screenLocation = ImageToScreen(imageCtrlLocation);

				if (Geometry.IsPointInRectangle(e.Location, screenLocation))
				{
					SetSelected(file);
					Invalidate();
					break;
				}
			}
		}
		base.OnMouseDown(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		base.OnMouseUp(e);
		// Repaints after release so positions drawn during a drag are redrawn.
		Invalidate();
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);
		mouseOverGalleryFile = null;
		Invalidate();
	}

	#region SelectionGalleryFileChanged event

	/// <summary>
	/// Kept private; subscribers go through AddSelectionChanged and RemoveSelectionChanged.
	/// </summary>
	private event EventHandler SelectionGalleryFileChanged;

	public void AddSelectionChanged(EventHandler handler)
	{
		SelectionGalleryFileChanged += handler;
	}

	public void RemoveSelectionChanged(EventHandler handler)
	{
		SelectionGalleryFileChanged -= handler;
	}

	private void OnSelectionGalleryFileChanged(object sender, EventArgs e)
	{
		// Checked for null so that raising the event with no subscribers does nothing.
		SelectionPictureBox thisObject = this;
		if (thisObject.SelectionGalleryFileChanged != null)
			thisObject.SelectionGalleryFileChanged(sender, e);
	}

	#endregion
}
