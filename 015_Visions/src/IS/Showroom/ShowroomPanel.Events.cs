/*
 * Event handlers for the showroom panel that gather image paths and pass them to mailing,
 * print-ordering or help routines. Three handlers read albums from KvwmqHVcR0: if more than one
 * album is selected they take the Images of every selected album, otherwise the Images of a single
 * album, and they keep duplicate paths. The toolbar print handler instead scans each selected
 * folder node in axa for image files and skips paths it already has. The help handlers each open
 * one fixed help topic for this panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Dranefen.Global;
using Dranefen.Global.Mail;
using Dranefen.Showroom.Albums;

using Dranefen.GUI;

namespace Dranefen.Showroom
{
	public partial class ShowroomPanel :Dranefen.General.BaseApplicationPanel
	{
		//--------------------------------------------------------------------------------
		private void SendMailToolButton_Click(object e, EventArgs h)
		{
			Album album = KvwmqHVcR0.SelectedAlbum;
			String[] photos;
			List<String> lphotos = new List<String>();
			// With two selected albums holding 3 and 4 images, lphotos ends with 7 paths, in album
			// order.
			if(KvwmqHVcR0.SelectionCount > 1)
			{
				AlbumsList albums = KvwmqHVcR0.GetSelectedAlbums();
				foreach(Album alb in albums)
				{
					lphotos.AddRange(alb.Images);
				}
			}
			else
			{
				lphotos.AddRange(album.Images);
			}
			// The list is copied into an array of exactly its length because SendImages takes a
			// String array.
			photos = new String[lphotos.Count];
			lphotos.CopyTo(photos);
			ImageMailer.SendImages(photos, this);
		}

		//--------------------------------------------------------------------------------
		private void HelpCommand_Executed(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.ShowroomPanel);
		}

		//--------------------------------------------------------------------------------
		private void HelpAbout_Executed(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.ShowroomPanelAbout);
		}

		//--------------------------------------------------------------------------------
		private void HelpFindingPhotos_Executed(object sender, HelpEventArgs e)
		{
			MainApplication.ShowHelp(this, ApplicationHelpTopics.ShowroomPanelFindingPhotos);
		}

		//--------------------------------------------------------------------------------
		private void HelpPhotoInfo_Executed(object sender, HelpEventArgs e)
		{
			Global.MainApplication.ShowHelp(this, ApplicationHelpTopics.ShowroomPanelPhotoInfo);
		}

		//--------------------------------------------------------------------------------
		private void HelpSortingPhotos_Executed(object sender, HelpEventArgs e)
		{
			Global.MainApplication.ShowHelp(this, ApplicationHelpTopics.ShowroomPanelSortingPhotos);
		}

		//--------------------------------------------------------------------------------
		private void OrderPrintsToolButton_Click(object e, EventArgs h)
		{
			List<String> photos = new List<String>();
			foreach(GraphicTreeNode node in axa.SelectedNodes)
			{
				// Each pattern gets its own search, so one file can be found more than once: a
				// three-letter pattern such as "*.jpe" also matches "photo.jpeg", which "*.jpeg"
				// finds again.
				foreach(String pattern in ("*.jpg;*.jpe;*.jpeg;*.png;*.bmp;*.gif").Split(';'))
				{
					// The cast requires every selected node to be a FolderTreeNode; any other node
					// type throws InvalidCastException.
					foreach(String file in Directory.GetFiles(
					((FolderTreeNode) node).Path,
					pattern,
					SearchOption.TopDirectoryOnly))
					{
						// This check keeps a file found by two patterns from being listed twice.
						if(!photos.Contains(file))
						{
							photos.Add(file);
						}
					}
				}
			}
			Global.MainApplication.ShowOrderPrintsDialog(this, photos);
		}

		//--------------------------------------------------------------------------------
		private void BtnMail_Executing(object sender, EventArgs e)
		{
			Album album = KvwmqHVcR0.SelectedAlbum;
			String[] photos;
			List<String> allPhotos = new List<String>();
			if(KvwmqHVcR0.SelectionCount > 1)
			{
				AlbumsList albums = KvwmqHVcR0.GetSelectedAlbums();
				foreach(Album alb in albums)
				{
					allPhotos.AddRange(alb.Images);
				}
			}
			else
			{
				allPhotos.AddRange(album.Images);
			}
			photos = new String[allPhotos.Count];
			allPhotos.CopyTo(photos);
			// The paths are collected the same way as in SendMailToolButton_Click, then passed
			// with this panel to lyHqFcBrGc.
			lyHqFcBrGc(this, photos);
		}

		//--------------------------------------------------------------------------------
		private void ContextMenuOrderPhotos_Click(object e, EventArgs h)
		{
			// When only one album is selected, ContextMenuAlbum is used instead of SelectedAlbum,
			// and the list goes to the dialog without an array copy.
			Album album = KvwmqHVcR0.ContextMenuAlbum;
			List<String> photos = new List<String>();
			if(KvwmqHVcR0.SelectionCount > 1)
			{
				AlbumsList albums = KvwmqHVcR0.GetSelectedAlbums();
				foreach(Album alb in albums)
				{
					photos.AddRange(alb.Images);
				}
			}
			else
			{
				photos.AddRange(album.Images);
			}
			Global.MainApplication.ShowOrderPrintsDialog(this, photos);
		}
	}
}
