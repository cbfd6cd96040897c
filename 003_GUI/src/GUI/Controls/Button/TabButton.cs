using System.Runtime.CompilerServices;
namespace Dranefen.GUI
{
	/// <summary>
	/// <b>TabButton</b> extends the functionality of the standard button allowing it to be part of a group, but still function indenpentaly.
	/// The most useful addition is added properties to control both cross-referenced pannel and drag-drop event handling. 
	/// It is usually combined into groups by <b>TabbedPanelsHost</b> class.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	sealed public class TabButton : Button
	{

		string normalSkinPath;
		string selectedSkinPath;
		HostedPanel relatedPanel = null;

		static TabButton( )
		{
		}

		public TabButton( )
		{
			normalSkinPath = "Skin_Data_TabButton_Normal";
			selectedSkinPath = "Skin_Data_TabButton_Selected";
		}

		protected override string DefaultSkinPath {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return normalSkinPath; }
		}

		public override SkinType SkinType {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return SkinType.Custom; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { base.SkinType = value; }
		}

		protected override System.Drawing.Color DefaultBaseColor {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get {
				if( BaseColorType == SkinType.Inherit ) {
					SkinnedForm frm = this.FindForm( ) as SkinnedForm;
					if( frm != null && frm.SkinDesign.TabButton.BaseColor != System.Drawing.Color.Empty )
						return frm.SkinDesign.TabButton.BaseColor;
				}
				return base.DefaultBaseColor;
			}
		}

		/// <summary>
		/// Reference off all childs panels by the panel that hide/show them
		/// </summary>
		public HostedPanel RelatedPanel {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return relatedPanel; }
			[MethodImpl( MethodImplOptions.NoInlining )]
			set { relatedPanel = value; }
		}

		public override bool AllowDrop {
			[MethodImpl( MethodImplOptions.NoInlining )]
			get { return ( ( TabbedPanelsHost )relatedPanel.Host ).SelectTabOnDragEnter; }
		}


		#region Drag and Drop Handling

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnDragEnter( System.Windows.Forms.DragEventArgs drgevent )
		{
			TabbedPanelsHost host = relatedPanel.Host as TabbedPanelsHost;
			if( host.SelectTabOnDragEnter ) {
				host.SelectTab( this );
			}
			base.OnDragEnter( drgevent );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		protected override void OnDragLeave( System.EventArgs e )
		{
			TabbedPanelsHost host = relatedPanel.Host as TabbedPanelsHost;
			if( host.SelectTabOnDragEnter ) {
				host.SelectTab( null );
			}
			base.OnDragLeave( e );
		}
		#endregion


		/// <summary>
		/// Applies the SelectedSkin
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void ApplySelectedSkin( )
		{
			SkinPath = selectedSkinPath;
		}

		/// <summary>
		/// Applies the NormalSkin
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void ApplyNormalSkin( )
		{
			SkinPath = normalSkinPath;
		}
	}
}
