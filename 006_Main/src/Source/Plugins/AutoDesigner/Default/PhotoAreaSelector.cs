using System;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;

namespace Dranefen.Plugins.AutoDesigner
{
	/// <summary>
	/// Picks the part of a photo a photo layer shows: a rectangle of the layer's proportions, drawn with the mouse on the
	/// turned photo; <see cref="Area"/> is in the photo's pixels.
	/// </summary>
	public class PhotoAreaSelector : SkinnedForm
	{
		private System.Windows.Forms.Panel photoPanel;
		private Dranefen.GUI.Button btnOK;
		private Dranefen.GUI.Button btnCancel;
		private Bitmap photo;
		private Size naturalSize;
		private Rectangle area;
		private Point dragStart;

		public PhotoAreaSelector(string file, RotateFlipType rotateFlip, Size naturalSize, Rectangle area)
		{
			InitializeComponent();
			using (Bitmap source = new Bitmap(file))
				this.photo = new Bitmap(source);
			this.photo.RotateFlip(rotateFlip);
			this.naturalSize = naturalSize.Width > 0 && naturalSize.Height > 0 ? naturalSize : this.photo.Size;
			this.area = area != Rectangle.Empty ? area : FitArea(new Point(this.photo.Width / 2, this.photo.Height / 2), this.photo.Size);
		}

		/// <summary>
		/// Gets the part of the photo picked, in the turned photo's pixels.
		/// </summary>
		public Rectangle Area
		{
			get { return this.area; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.photo != null)
			{
				this.photo.Dispose();
				this.photo = null;
			}
			base.Dispose(disposing);
		}

		private Rectangle GetPhotoBounds()
		{
			Size client = this.photoPanel.ClientSize;
			double scale = Math.Min((double)client.Width / this.photo.Width, (double)client.Height / this.photo.Height);
			Size size = new Size((int)(this.photo.Width * scale), (int)(this.photo.Height * scale));
			return new Rectangle((client.Width - size.Width) / 2, (client.Height - size.Height) / 2, size.Width, size.Height);
		}

		private Point ToPhoto(Point location)
		{
			Rectangle bounds = GetPhotoBounds();
			return new Point(
				Math.Max(0, Math.Min(this.photo.Width, (int)((location.X - bounds.X) * (double)this.photo.Width / Math.Max(1, bounds.Width)))),
				Math.Max(0, Math.Min(this.photo.Height, (int)((location.Y - bounds.Y) * (double)this.photo.Height / Math.Max(1, bounds.Height)))));
		}

		// The largest rectangle of the layer's proportions that fits in the given size, centred on the point and kept in the photo.
		private Rectangle FitArea(Point center, Size size)
		{
			double ratio = (double)this.naturalSize.Width / this.naturalSize.Height;
			int width = Math.Min(size.Width, (int)(size.Height * ratio));
			int height = (int)(width / ratio);
			int x = Math.Max(0, Math.Min(this.photo.Width - width, center.X - width / 2));
			int y = Math.Max(0, Math.Min(this.photo.Height - height, center.Y - height / 2));
			return new Rectangle(x, y, width, height);
		}

		private void photoPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				this.dragStart = ToPhoto(e.Location);
		}

		private void photoPanel_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			Point end = ToPhoto(e.Location);
			Size size = new Size(Math.Abs(end.X - this.dragStart.X), Math.Abs(end.Y - this.dragStart.Y));
			if (size.Width < 2 || size.Height < 2)
				return;
			this.area = FitArea(new Point((end.X + this.dragStart.X) / 2, (end.Y + this.dragStart.Y) / 2), size);
			this.photoPanel.Invalidate();
		}

		private void photoPanel_Paint(object sender, PaintEventArgs e)
		{
			Rectangle bounds = GetPhotoBounds();
			e.Graphics.DrawImage(this.photo, bounds);
			double scale = (double)bounds.Width / this.photo.Width;
			Rectangle shown = new Rectangle(bounds.X + (int)(this.area.X * scale), bounds.Y + (int)(this.area.Y * scale),
				(int)(this.area.Width * scale), (int)(this.area.Height * scale));
			using (Pen pen = new Pen(Color.White, 2f))
				e.Graphics.DrawRectangle(pen, shown);
		}

		private void InitializeComponent()
		{
			this.photoPanel = new System.Windows.Forms.Panel();
			this.btnOK = new Dranefen.GUI.Button();
			this.btnCancel = new Dranefen.GUI.Button();
			this.ContainerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContainerPanel
			// 
			this.ContainerPanel.Controls.Add(this.photoPanel);
			this.ContainerPanel.Controls.Add(this.btnOK);
			this.ContainerPanel.Controls.Add(this.btnCancel);
			this.ContainerPanel.Size = new Size(479, 362);
			// 
			// photoPanel
			// 
			this.photoPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.photoPanel.BackColor = Color.Black;
			this.photoPanel.Cursor = Cursors.Cross;
			this.photoPanel.Location = new Point(0, 0);
			this.photoPanel.Name = "photoPanel";
			this.photoPanel.Size = new Size(479, 332);
			this.photoPanel.TabIndex = 0;
			this.photoPanel.Paint += new PaintEventHandler(this.photoPanel_Paint);
			this.photoPanel.MouseDown += new MouseEventHandler(this.photoPanel_MouseDown);
			this.photoPanel.MouseMove += new MouseEventHandler(this.photoPanel_MouseMove);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Image = null;
			this.btnOK.Location = new Point(313, 337);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(80, 22);
			this.btnOK.SkinPath = "Skin_Data_Button";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Image = null;
			this.btnCancel.Location = new Point(395, 337);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 22);
			this.btnCancel.SkinPath = "Skin_Data_Button";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// PhotoAreaSelector
			// 
			base.ClientSize = new Size(489, 394);
			this.Name = "PhotoAreaSelector";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Photo Source Bounds";
			this.ContainerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
