/*
 * Handles user actions in the print preview dialog and loads the images it will print. The
 * SetImage overloads turn file paths, in-memory images or plain keys into one thumbnail ID per
 * image frame, record any caller keys in imageIDs, store the optional image request handler and
 * rebuild the thumbnails. Settings and button events update the current layout or the list of
 * selected image indices in lastRunSelections. Most changes end in BeginUpdatePreview, which
 * defers the redraw through an idle command instead of drawing at once. The loadingSettings flag
 * stops the settings handlers from saving or redrawing while values are being set
 * programmatically.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI.Controls;
using Dranefen.GUI.Design;
using Dranefen.Resources;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace Dranefen.GUI.Dialogs
{
	public sealed partial class PrintPreviewDialog : SkinnedForm
	{
		private void btnPageSetup_Click( object sender, EventArgs e )
		{
			// The page setup dialog shows metric units when the runner width is in cm or mm and
			// shows inches when it is in inches. For any other unit it follows whether the current
			// region uses the metric system.
			switch( nudRunnerWidth.Units )
			{
				case Units.cm:
				case Units.mm:
					dlgPageSetup.EnableMetric = true;
					break;
				case Units.inches:
					dlgPageSetup.EnableMetric = false;
					break;
				default:
					if( System.Globalization.RegionInfo.CurrentRegion.IsMetric )
						dlgPageSetup.EnableMetric = true;
					else
						dlgPageSetup.EnableMetric = false;
					break;
			}

			dlgPageSetup.Document = document;
			if( dlgPageSetup.ShowDialog() == DialogResult.OK )
			{
				// Printer settings are copied back only when the user confirms, and only then is a
				// redraw scheduled.
				document.PrinterSettings = dlgPageSetup.PrinterSettings;
				BeginUpdatePreview();
			}
		}

		private void pnlBackColor_BackColorChanged( object sender, EventArgs e )
		{
			// Values set while settings are loading must not be written back to the layout or
			// trigger a redraw.
			if( loadingSettings )
				return;

			CurrentLayout().SetBackColor( pnlBackColor.BackColor );
			SaveLayout();
			BeginUpdatePreview();
		}

		private void cbxUnits_SelectedIndexChanged( object sender, EventArgs e )
		{
			// The selected item's text must match a Units member name exactly, or Enum.Parse
			// throws. All five numeric inputs then share that unit.
			Units units = (Units)Enum.Parse( typeof( Units ), cbxUnits.SelectedItem.ToString() );
			nudRunnerWidth.Units = nudRunnerHeight.Units = nudLeftMargin.Units = nudBorderWidth.Units = nudSpacing.Units = units;
		}

		private void ValidateNumbers( object sender, KeyPressEventArgs e )
		{
			// Every key press is marked as handled, so the control does not act on typed
			// characters.
			e.Handled = true;
		}

		private void colorPanel_Click( object sender, EventArgs e )
		{
			this.colorPanel_Click( sender as Panel );
		}

		private void colorPanel_Click( Panel sender )
		{
			using( ColorDialog dialog = new ColorDialog() )
			{
				// Expects the sender to be a Panel. Its current colour becomes the dialog's
				// starting colour, and the preview is redrawn only when a new colour is accepted.
				dialog.Color = sender.BackColor;
				this.SetNaturalColor( dialog );
				if( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					sender.BackColor = dialog.Color;
					this.BeginUpdatePreview();
				}
			}
		}

		private void btnDeselectAll_Click( object sender, EventArgs e )
		{
			ClearSelection();
			// The loop treats the first imageCount child controls of the panel as the thumbnail
			// boxes, in the same order as the selection indices.
			for( int i = 0; i < imageCount; i++ )
			{
				CheckedPictureBox box = panel.Controls[i] as CheckedPictureBox;
				box.Selected = false;
			}
		}

		private void btnSelectAll_Click( object sender, EventArgs e )
		{
			// FillImageSelection already adds every index, so SelectImage finds each index present
			// and adds nothing twice. For example, imageCount 3 leaves the selection as 0, 1, 2.
			FillImageSelection();
			for( int i = 0; i < imageCount; i++ )
			{
				SelectImage( i );
				CheckedPictureBox box = panel.Controls[i] as CheckedPictureBox;
				box.Selected = true;
			}
		}

		private void btnSettings_Click( object sender, EventArgs e )
		{
			// The button toggles between the preview and settings panels. InitializeSettings runs
			// only the first time the settings panel opens.
			if( panelSwitcher.SelectedPanel != pnlImagePreview )
			{
				btnSettings.Text = "";
				panelSwitcher.SelectedPanel = pnlImagePreview;
				return;
			}

			btnSettings.Text = "";
			panelSwitcher.SelectedPanel = pnlSettings;
			if( !settingsInitialized )
			{
				settingsInitialized = true;
				InitializeSettings();
			}
		}

		private void btnBack_Click( object sender, EventArgs e )
		{
			panelSwitcher.SelectedPanel = pnlImagePreview;
		}

		private void btnApplyToAll_Click( object sender, EventArgs e )
		{
			if( thumbnails == null )
				return;

			// Only a Yes answer applies the current border flag, colours, border width and spacing
			// to every image.
			if( MessageBoxEx.Show( Encoding.Unicode.GetString( Convert.FromBase64String( "QQBwAHAAbAB5ACAAYwB1AHIAcgBlAG4AdAAgAHMAZQB0AHQAaQBuAGcAcwAgAHQAbwAgAGEAbABsACAAaQBtAGEAZwBlAHMAPwA=" ) ), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this ) == DialogResultType.Yes )
				ApplySettings( chkDrawBorder.Checked, pnlBorderColor.BackColor, pnlBackColor.BackColor, (float)nudBorderWidth.Value, (float)nudSpacing.Value );
		}

		private void settingsValue_Changed( object sender, EventArgs e )
		{
			if( loadingSettings )
				return;

			// The idle command is created on first use with a 200 interval. Every change then
			// touches that one shared command, and ApplyPageSettings runs from its Idle event.
			if( settingsIdle == null )
			{
				settingsIdle = new OnIdleCommand( 200 );
				settingsIdle.Idle += new EventHandler( settingsIdle_Idle );
			}

			settingsIdle.Touch();
		}

		private void settingsIdle_Idle( object sender, EventArgs e )
		{
			// The idle event is passed through InvokeManager so that ApplyPageSettings runs
			// against the form's controls.
			InvokeManager.Generic.InvokeMethod( this, new InvokeHandler( ApplyPageSettings ) );
		}

		private void ApplyPageSettings()
		{
			// The page box counts from 1 and pageIndex counts from 0, so page 1 gives index 0.
			pageIndex = (int)nudPage.Value - 1;
			// Apply to All is enabled only when the current page's layout differs from the
			// default.
			if( CurrentLayout().IsCustomized() )
				EnableApplyToAll();
			else
				btnApplyToAll.Enabled = false;

			BeginUpdatePreview();
		}

		private void hpvImage_PictureClick( object sender, EventArgs e )
		{
			int index;
			CheckedPictureBox selected;

			// Clicks are ignored during a multi-selection. Otherwise the box's Selected state is
			// copied into lastRunSelections by its position among the panel's controls.
			if( isMultiSelecting )
				return;

			index = panel.Controls.IndexOf( sender as CheckedPictureBox );
			selected = panel.Controls[index] as CheckedPictureBox;

			if( selected.Selected )
				SelectImage( index );
			else
				DeselectImage( index );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnVisibleChanged( EventArgs e )
		{
			base.OnVisibleChanged( e );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnShown( EventArgs e )
		{
			// The first preview is drawn directly, not through the deferred BeginUpdatePreview.
			panelSwitcher.SelectedPanel = pnlImagePreview;
			UpdatePreview();
			base.OnShown( e );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnClosing(CancelEventArgs e)
		{
			// Settings are saved first, then the idle commands are stopped before the thumbnails
			// are disposed and cleared.
			SaveSettings();
			StopIdleCommands();
			DisposeThumbnails();
			thumbnails.Clear();
			UpdatePreview();
			base.OnClosing(e);
		}

		private void SetChecked( CheckBox checkBox, bool value )
		{
			// When called from another thread, the method calls itself again on the checkbox's
			// thread through Invoke.
			if( checkBox.InvokeRequired )
				checkBox.Invoke( new SetCheckedHandler( SetChecked ), new object[] { checkBox, value } );
			else
				checkBox.Checked = value;
		}

		private void SelectImage( int index )
		{
			// The list is kept free of duplicates, so selecting an index twice stores it once.
			if( !lastRunSelections.Contains( index ) )
				lastRunSelections.Add( index );
		}

		private void DeselectImage( int index )
		{
			if( lastRunSelections.Contains( index ) )
				lastRunSelections.Remove( index );
		}

		private void FillImageSelection()
		{
			lastRunSelections.Clear();
			for( int i = 0; i < imageCount; i++ )
				lastRunSelections.Add( i );
		}

		private void ClearSelection()
		{
			lastRunSelections.Clear();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( string path )
		{
			List<string> paths = new List<string>();
			paths.Add( path );
			SetImage( paths );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( List<string> paths )
		{
			SetImage( paths, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( List<string> paths, ImageRequestHandler handler )
		{
			try
			{
				// Marks the thumbnails as file based. Each existing path is opened only long
				// enough to count its frames, and paths that do not exist are skipped.
				usingDynamicImages = true;
				thumbnails.Clear();
				foreach( string path in paths )
				{
					if( File.Exists( path ) )
					{
						FileStream fs = null;
						System.Drawing.Image image = null;
						try
						{
							fs = File.OpenRead( path );
							image = System.Drawing.Image.FromStream( fs, true, false );
							// Frames are counted along the first frame dimension, and each frame
							// gets its own ID. For example, a three-page TIFF gives (path,0),
							// (path,1) and (path,2).
							int jumlahFrame = image.GetFrameCount( new FrameDimension( image.FrameDimensionsList[0] ) );
							for( int i = 0; i < jumlahFrame; i++ )
							{
								thumbnails.Add( new ThumbnailID( path, i ) );
							}
						}
						catch
						{
							// Load errors are rethrown after the stream and image are disposed.
							// The outer catch then empties the thumbnail list.
							throw;
						}
						finally
						{
							Memory.DisposeObject( fs );
							Memory.DisposeObject( image );
						}
					}
				}

				imageRequestHandler = handler;
				RefreshThumbnails();
			}
			catch
			{
				ClearThumbnail();
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( Dictionary<object, string> thumbnailsPaths, ImageRequestHandler handler )
		{
			// imageIDs maps each path back to the caller's key. The list overload does not clear
			// it afterwards.
			imageIDs.Clear();
			foreach( KeyValuePair<object, string> item in thumbnailsPaths )
				imageIDs.Add( item.Value, item.Key );

			List<string> paths = new List<string>( thumbnailsPaths.Values );
			SetImage( paths, handler );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( Image image )
		{
			List<Image> images = new List<Image>();
			images.Add(image);
			SetImage(images);
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( List<Image> images )
		{
			SetImage( images, null );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( List<Image> images, ImageRequestHandler handler )
		{
			try
			{
				usingDynamicImages = false;
				thumbnails.Clear();
				foreach( Image image in images )
					if( image != null )
					{
						int jumlahFrame = image.GetFrameCount( new FrameDimension( image.FrameDimensionsList[0] ) );
						for( int i = 0; i < jumlahFrame; i++ )
						{
							thumbnails.Add( new ThumbnailID( image, i ) );
						}
					}

				imageRequestHandler = handler;
				RefreshThumbnails();
			}
			catch
			{
				ClearThumbnail();
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( Dictionary<object, Image> thumbnails, ImageRequestHandler handler )
		{
			imageIDs.Clear();
			foreach( KeyValuePair<object, Image> item in thumbnails )
				imageIDs.Add( item.Value, item.Key );

			List<Image> images = new List<Image>( thumbnails.Values );
			SetImage( images, handler );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void SetImage( List<object> keys, ImageRequestHandler handler )
		{
			try
			{
				imageIDs.Clear();
				thumbnails.Clear();

				// Keys are given the string IDs "0", "1", "2" and so on, in order, each with frame
				// 0. Three keys give IDs "0" to "2" in both imageIDs and thumbnails.
				int i = 0;
				foreach( object key in keys )
				{
					string k = i.ToString();
					imageIDs.Add( k, key );
					thumbnails.Add( new ThumbnailID( k, 0 ) );
					i++;
				}

				usingDynamicImages = false;
				imageRequestHandler = handler;
				RefreshThumbnails(false);
			}
			catch
			{
				ClearThumbnail();
			}
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		private void ClearThumbnail()
		{
			thumbnails.Clear();
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void BeginUpdatePreview()
		{
			// Nothing is scheduled while the preview is suspended or the form is hidden. Otherwise
			// the idle command is created once with UpdatePreviewTimeout and IdleAction, and each
			// later call touches that same command.
			if( suspendPreview )
				return;

			if( !this.Visible )
				return;

			if( idleAction == null )
			{
				idleAction = new OnIdleCommand( UpdatePreviewTimeout, IdleAction );
			}

			idleAction.Touch();
		}
	}
}
