/*
 * Handles the context-menu actions on the photo shown in the viewer and on the rectangle selected
 * in it: editing, ordering prints, opening article items, queueing for the dark room, toggling
 * favourites, saving the selection as XML, pasting it into a mailing and downloading the photo.
 * Most handlers share one guard: they act only when a selection, a selected photo and its PhotoID
 * all exist, and show a warning when the photo exists but has no PhotoID.
 * editSelectionMenu_Opening sets which actions are enabled or visible before the menu appears.
 * Callbacks that may arrive off the UI thread post themselves back with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Dranefen.Flickr;
using Dranefen.FlickrServices;
using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.GUI;
using UpdateManager;

namespace Dranefen.Visions.Flickr {
    [ToolboxItem(false)]
    internal sealed partial class UploadPanel : UserControl {

        /// <summary>
        /// Signature shared by the EditSelectedPhoto event and by BeginInvoke, which calls it with
        /// the object array { this, e }.
        /// </summary>
        internal delegate void EditSelectedPhotoDelegate(object sender, EditSelectedPhotoEventArgs e);

        /// <summary> Occurs when selected photo edit is requested. </summary>
        internal event EditSelectedPhotoDelegate EditSelectedPhoto;

        /// <summary> Invokes an edit selected photo request. </summary>
        private void InvokeEditSelectedPhoto(EditSelectedPhotoEventArgs e) {
            // With no subscribers the request is dropped silently.
            if (this.EditSelectedPhoto != null) {
                // When called from a worker thread, the event is queued to the UI thread and this
                // method returns at once, so subscribers run later and not within this call.
                if (this.InvokeRequired) {
                    this.BeginInvoke(this.EditSelectedPhoto, new object[] { this, e });
                    return;
                }

                this.EditSelectedPhoto(this, e);
            }
        }

        /// <summary> FlickrConnector object used to perform Flickr queries. </summary>
        private FlickrConnector Connector { get { return this.connector.Caller; } }

        /// <summary>
        /// Does currently logged target user allow to manage its content?
        /// </summary>
        private bool UserCanManageContent {
            // True only when all three hold: write permission was granted, the provider is Flickr
            // and the account is Pro; any one failing gives false.
            get {
                return connector.ApplicationPermissoions == PermissionLevels.Write &&
                    connector.Provider == TargetProvider.Flickr &&
                    accountType == UserAccountType.Flickr_Pro;
            }
        }

        #region EditSelection staff

        private void editSelectionButton_Click(object sender, EventArgs e) {
            if (this.SelectedPhoto != null) {
                // A photo without a PhotoID cannot be edited, so the user is warned and no event
                // is raised.
                if (this.SelectedPhoto.PhotoID == null) {
                    MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, this);
                }
                else if (this.SelectedPhoto.LargeInfo != null) {
                    this.InvokeEditSelectedPhoto(new EditSelectedPhotoEventArgs(this.SelectedPhoto.PhotoID, this.SelectedPhoto.LargeInfo.Title,
                        this.SelectedPhoto.IsPublic, this.SelectedPhoto.IsFamily, this.SelectedPhoto.IsFriend));
                }
                else {
                    this.InvokeEditSelectedPhoto(new EditSelectedPhotoEventArgs(this.SelectedPhoto.PhotoID, this.SelectedPhoto.PhotoID,
                        this.SelectedPhoto.IsPublic, this.SelectedPhoto.IsFamily, this.SelectedPhoto.IsFriend));
                }
            }
        }

        private void buySelectionButton_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                // The button stays disabled until BuySelectionCompleted runs, which keeps repeated
                // clicks from adding the same order twice.
                this.buySelectionButton.Enabled = false;

                // The order carries the thumbnail, the current source URL and the selection's
                // width and height, together with the aspect-ratio setting.
                Dranefen.Flickr.OrdersToolBox2.AddOrder(this.SelectedPhoto.ThumbnailUrl, this.GetCurrentPhotoSourceUrl(), this.selection.Width,
                    this.selection.Height, this.PreserveRatio, false, new OrderCompletedDelegate(this.BuySelectionCompleted));
            }
            else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, this);
            }
        }

        /// <summary>
        /// Called back when the order finishes, possibly on another thread; it reposts itself to
        /// the UI thread before touching the button.
        /// </summary>
        private void BuySelectionCompleted() {
            if (this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(this.BuySelectionCompleted));
                return;
            }

            this.buySelectionButton.Enabled = true;
        }

        private void articleItemsButton_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                OrdersToolBox.OpenArticleItemsToolBox(this.SelectedPhoto.ThumbnailUrl, this.GetCurrentPhotoSourceUrl(), this.selection.Width,
                    this.selection.Height, this.PreserveRatio, this.SelectedPhoto.Orientation);
            }
            else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, this);
            }
        }

        private void darkRoomButton_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                // DarkRoom.AddPhotosToQueue takes a list, so the single selected photo is wrapped
                // in a one-item list.
                List<DarkRoomPhotoEntry> photos = new List<DarkRoomPhotoEntry>();
                photos.Add(new DarkRoomPhotoEntry(this.SelectedPhoto.ThumbnailUrl, this.GetCurrentPhotoSourceUrl(),
                    this.connector.Provider, this.SelectedPhoto.PhotoID));

                DarkRoom.AddPhotosToQueue(false, photos);
            }
            else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, this);
            }
        }

        private void showInGalleryButton_Click(object sender, EventArgs e) {
            // Unlike the other actions, this needs no selection rectangle, only a photo with a
            // PhotoID.
            if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                this.ZoomInOnPhoto(this.SelectedPhoto.PhotoID);
            }
        }

        private void editSelectionMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Without an image or a selection, every selection action is disabled; with both, all
            // four are enabled.
            if (this.imageViewer.Image == null || this.selection == null) {
                this.editSelectionButton.Enabled = false;
                this.buySelectionButton.Enabled = false;
                this.darkRoomButton.Enabled = false;
                this.articleItemsButton.Enabled = false;

                this.addFaveButton.Visible = false;
                this.removeFaveButton.Visible = false;
            }
            else {
                this.editSelectionButton.Enabled = true;
                this.buySelectionButton.Enabled = true;
                this.darkRoomButton.Enabled = true;
                this.articleItemsButton.Enabled = true;
            }

            // This block decides the favourite buttons on every opening, whatever the branch above
            // set them to; for a photo whose IsFave is true, only the remove button shows.
            if (this.selectedPhoto != null) {
                this.addFaveButton.Visible = this.selectedPhoto.IsFave == false;
                this.removeFaveButton.Visible = this.selectedPhoto.IsFave == true;
            } else {
                this.addFaveButton.Visible = false;
                this.removeFaveButton.Visible = false;
            }
        }

        /// <summary>
        /// After the connector call, the local IsFave flag is set so the next menu opening shows
        /// the remove button instead.
        /// </summary>
        private void addFaveButton_Click(object sender, EventArgs e) {
            if (this.selectedPhoto != null) {
                this.connector.Favorites_Add(this.selectedPhoto.PhotoID);
                this.selectedPhoto.IsFave = true;
            }
        }

        /// <summary>
        /// Mirrors addFaveButton_Click: the favourite is removed through the connector and the
        /// local flag cleared, so the add button shows next time.
        /// </summary>
        private void removeFaveButton_Click(object sender, EventArgs e) {
            if (this.selectedPhoto != null) {
                this.connector.Favorites_Remove(this.selectedPhoto.PhotoID);
                this.selectedPhoto.IsFave = false;
            }
        }

        #endregion

        /// <summary> Saves the selected image. </summary>
        private void saveSelectionButton_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                // The source URL is fetched first, and the save dialog opens only inside the
                // callback that receives it; the button is passed along with the request.
                this.Connector.GetPhotoSourceUrl(this.SelectedPhoto.PhotoID, this.saveSelectionButton, delegate(string sourceUrl) {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "VISIONS selections (*.visions)|*.visions";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                        // Writes a VisionsSelection root holding Source, Dimensions, PhotoID and
                        // PreserveAspect; a selection of 800 by 600 gives Dimensions "800 x 600".
                        XmlWriter writer = XmlWriter.Create(saveFileDialog.FileName);

                        writer.WriteStartDocument();

                        writer.WriteStartElement("VisionsSelection");

                        writer.WriteStartElement("Source");
                        writer.WriteValue(sourceUrl.ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("Dimensions");
                        writer.WriteValue(this.selection.Width + " x " + this.selection.Height);
                        writer.WriteEndElement();

                        writer.WriteStartElement("PhotoID");
                        writer.WriteValue(this.SelectedPhoto.PhotoID);
                        writer.WriteEndElement();

                        writer.WriteStartElement("PreserveAspect");
                        // bool.ToString gives "True" or "False", and ToLower turns these into
                        // "true" or "false".
                        writer.WriteValue(this.PreserveRatio.ToString().ToLower());
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                        writer.WriteEndDocument();

                        // Closing the writer flushes the XML and releases the file; the document
                        // is only complete on disk after this.
                        writer.Close();
                    }
                });
            } else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, this);
            }
        }

        /// <summary> Pastes the selected image in the mailing context menu. </summary>
        private void PasteInMailingToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                // The mailing panel is passed with the request, and the paste happens only once
                // the source URL arrives in the callback.
                this.Connector.GetPhotoSourceUrl(this.SelectedPhoto.PhotoID, this.memoBoardControlPanel, delegate(string sourceUrl) {
                    // The current image and selection are saved by FileUtils, and the returned
                    // identifier links the stored image to the mailing entry.
                    string selectionUID = FileUtils.SavePastedMailingImage(this.imageViewer.Image, this.imageViewer.Selection);
                    // Both the full image size and the selection size are passed, along with the
                    // PhotoID, and the image is added with the FitOnMem sizing mode.
                    MailToolBox.AddImageFromCopyOrCut(sourceUrl, selectionUID, this.imageViewer.Image.Width, this.imageViewer.Image.Height,
                        this.SelectedPhoto.PhotoID, this.selection.Width, this.selection.Height, false, Dranefen.Memo.ImageSizingMode.FitOnMem);
                });
            } else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, this);
            }
        }

        /// <summary> Downloads the selected image. </summary>
        private void downloadSelectionButton_Click(object sender, EventArgs e) {
            if (this.selection != null && this.SelectedPhoto != null && this.SelectedPhoto.PhotoID != null) {
                // The downloader gets the provider, user ID, auth token, key appendix and user
                // type from the connector's Caller, plus the photo ID.
                FlickrPhotoDownloader downloader = new FlickrPhotoDownloader(this.connector.Provider, this.connector.Caller.UserIDOnService,
                    this.connector.Caller.AuthToken, this.connector.Caller.KeyAppendix, this.connector.Caller.UserTypeOnService, this.SelectedPhoto.PhotoID);

                // The grid is disabled and the viewer's SelectionChanged handler detached; until
                // it is attached again, selection changes in the viewer do not reach
                // SelectionChanged.
                this.imagesGridPanel.Enabled = false;
                this.imageViewer.SelectionChanged -= new EventHandler(this.SelectionChanged);

                // The progress handler is attached before the download starts, so no early
                // progress event is missed.
                downloader.DownloadProgress += new TransferProgressHandler(this.FlickrPhoto_DownloadProgress);
                downloader.BeginPhotoDownload();
            } else if (this.SelectedPhoto != null && this.SelectedPhoto.PhotoID == null) {
                MsgBox.Show("TargetImageDetailedInfoNotAvailable", "ErrorMessageCaption", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, this);
            }
        }
    }
}
