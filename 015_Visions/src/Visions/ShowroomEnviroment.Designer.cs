using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dranefen.Showroom
{
	public partial class ShowroomEnviroment : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ShowroomMenuStrip in_menu;
		private System.Windows.Forms.ToolStripMenuItem MENU_INOPEN;
		private System.Windows.Forms.ToolStripMenuItem IM_OPEN_FILES;
		private System.Windows.Forms.ToolStripMenuItem IM_OPEN_FOLDERS;
		private System.Windows.Forms.ToolStripMenuItem IM_EXIT;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem IM_SELECTALL;
		private System.Windows.Forms.ToolStripMenuItem IM_SORT;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem IM_STARTSLIDESHOW;
		private System.Windows.Forms.ToolStripMenuItem it_startslidesettings;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem MENU_HELP;
		private System.Windows.Forms.ToolStripMenuItem IM_HELPITEM1;
		private System.Windows.Forms.ToolStripMenuItem IM_HELPITEM2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem IM_HELPITEM3;
		private Dranefen.GUI.Components.ToolTip h2j;
		private System.Windows.Forms.ContextMenuStrip MENU_INTHMBS_CM;
		private System.Windows.Forms.ToolStripMenuItem IM_CM_OPEN;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem IM_CM_HELP;
		private System.Windows.Forms.ToolStripMenuItem IM_CM_ALWANIM;
		private ShowroomMenuStrip im_menu;
		private System.Windows.Forms.ToolStripMenuItem FAVLISTS;
		private System.Windows.Forms.ToolStripMenuItem FL_VIEWIMAGES;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem FL_ADD;
		private System.Windows.Forms.ToolStripMenuItem FL_NEW;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem FL_RENAME;
		private System.Windows.Forms.ToolStripMenuItem FL_REMOVE;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem IM_HIDEMENU;
		private System.Windows.Forms.ToolStripMenuItem IM_FLITEM1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem IM_FLITEM2;
		private ShowroomMenuStrip main_menu;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM1;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM2;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM3;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM4;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM5;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM6;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM7;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM8;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM9;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM10;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM11;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem MM_ITEM12;
		private System.Windows.Forms.ContextMenuStrip FLISTS_ITEMS_CM;
		private System.Windows.Forms.ToolStripMenuItem FLI_CM_VIEWIMAGES;
		private System.Windows.Forms.ToolStripMenuItem FLI_CM_ITEM2;
		private System.Windows.Forms.ToolStripMenuItem FLI_CM_ITEM3;
		private System.Windows.Forms.ToolStripMenuItem FLI_CM_ITEM4;
		private System.Windows.Forms.ToolStripMenuItem FLI_CM_ITEM5;
		private System.Windows.Forms.Panel panel1;
		private Dranefen.GUI.SimplePanel albums;
		private System.Windows.Forms.VScrollBar vsb1;
		private Dranefen.GUI.IconButton back2;
		private Dranefen.GUI.IconButton next2;
		private Dranefen.GUI.SimplePanel panel2;
		private Dranefen.GUI.Controls.ControlHider panel3;
		private Dranefen.GUI.SimplePanel panel4;
		private Dranefen.GUI.IconButton newalbum;
		private Dranefen.GUI.IconButton remalbum;
		private Dranefen.GUI.IconButton emailalbum;
		private Dranefen.GUI.IconButton albumaddthumbnail;
		private Dranefen.GUI.IconButton renamealbum;
		private Dranefen.GUI.IconButton membernewuser;
		private Dranefen.GUI.IconButton memberregisteruser;
		private Dranefen.GUI.IconButton memberediterprofile;
		private Dranefen.GUI.SimplePanel panel5;
		private Dranefen.GUI.IconButton memberedituser;
		private System.Windows.Forms.Panel panel6;
		private Dranefen.GUI.IconButton thumbnailclear;
		private Dranefen.GUI.IconButton thumbnaildel;
		private Dranefen.GUI.HorizontalTrackBar thumbnailsize;
		private Dranefen.GUI.IconButton thumbselectall;
		private Dranefen.GUI.IconButton thumbcancelselect;
		private Dranefen.GUI.IconButton albumadd;
		private Dranefen.GUI.IconButton albumremove;
		private Dranefen.GUI.IconButton thumbnailbutton;
		internal ThumbnailIconList thumbnailbrowser_icons;
		private System.Windows.Forms.Label albumtotitems;
		private	Dranefen.GUI.Separator s1;
		private System.Windows.Forms.ContextMenuStrip windowslist_cm;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_CLOSEALL;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_SAVEALL;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_CANCELALL;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_SAVEASALL;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_ITEM5;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_ITEM6;
		private System.Windows.Forms.ToolStripMenuItem WL_CM_ITEM7;
		private Dranefen.GUI.IconButton test;
		private System.Windows.Forms.ContextMenuStrip menuitemcmlist;
		private Dranefen.GUI.IconButton itemsButton;
		private System.Windows.Forms.ToolStripMenuItem MICM_DELETEITEMS;
		private System.Windows.Forms.ToolStripMenuItem MICM_CUTWITHOPTIONS;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPYWITHOPTIONS;
		private System.Windows.Forms.ToolStripMenuItem MICM_CUT_NOOPTIONS;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPY_NOOPTIONS;
		private System.Windows.Forms.ToolStripMenuItem MICM_RENAME;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPYSHORTCUTTO;
		private System.Windows.Forms.ToolStripMenuItem MICM_MOVETO;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPYFILENAMETOCLIPBOARD;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPYPATHFILENAMETOCLIPBOARD;
		private System.Windows.Forms.ToolStripMenuItem MICM_COPYTO;
		private System.Windows.Forms.ToolStripMenuItem MICM_EMAIL;
		private System.Windows.Forms.ToolStripMenuItem IM_CM_SHOWCONFIG;
		private System.Windows.Forms.ToolStripMenuItem IM_CM_SHOWALBUMS;
		private System.Windows.Forms.ToolStripMenuItem MICM_EDIT;
		private System.Windows.Forms.ToolStripMenuItem MICM_EDITWITH;
		private System.Windows.Forms.ToolStripMenuItem MICM_SAVE;
		private System.Windows.Forms.ToolStripMenuItem MICM_UNDO;
		private System.Windows.Forms.ToolStripMenuItem MICM_SAVEAS;
		private System.Windows.Forms.ToolStripMenuItem TCM_DELETE;
		private System.Windows.Forms.ToolStripMenuItem TCM_DELETE_OTHERS;
		private System.Windows.Forms.ToolStripMenuItem TCM_HIDE;
		private System.Windows.Forms.ToolStripMenuItem TCM_HIDE_OTHERS;
		private Dranefen.GUI.IconButton closecolorpicker;
		private System.Windows.Forms.ToolStripMenuItem TCM_SELECT_OTHERS;
		private System.Windows.Forms.ToolStripMenuItem TCM_TOGGLE;
		private System.Windows.Forms.ToolStripMenuItem TCM_RENAME;
		private System.Windows.Forms.ToolStripMenuItem TCM_IMGOPT1;
		private System.Windows.Forms.ToolStripMenuItem TCM_IMGOPT2;
		private System.Windows.Forms.ToolStripMenuItem TCM_IMGOPT3;
		private Dranefen.GUI.IconButton checkFav;
		private Dranefen.GUI.IconButton findfolders;
		private System.Windows.Forms.ToolStripMenuItem TCM_IMGOPT4;
		private System.Windows.Forms.ToolStripMenuItem TCMIC_SAVEAS;
		private System.Windows.Forms.ToolStripMenuItem TCMIC_PRINT;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem TCMIC_WALLPAPER;
		private bool isInitialized;
		private readonly string captionText;
		private readonly string statusText;
		private readonly float minimumScale;
		private readonly float maximumScale;
		private bool isBusy;
		private int selectedIndex;
		private int scrollPosition;
		private AlbumsPanel albumsPanel;
		private Dranefen.General.OnIdleCommand idleCommand;
		private int lastThumbnailSize;
		private Dranefen.General.BaseApplicationPanel applicationPanel;
		private bool isModifierPressed;
		private System.Windows.Forms.Keys pressedKeys;
		private bool isDragging;
		private Dranefen.ImageViewer.ImageViewerForm imageViewer;
		private System.Drawing.StringFormat stringFormat;
		private System.Drawing.Font textFont;
		private int itemHeight;
		private bool needsRefresh;
		private Dranefen.GUI.GraphicTreeNodeSelectionCollection selectedNodes;
		private bool isClosing;
		private System.Windows.Forms.Timer refreshTimer;
		private int hoverIndex;
		private int dragStartX;
		private int dragStartY;
		private bool isMouseDown;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		static ShowroomEnviroment()
		{
		}
	}
}
