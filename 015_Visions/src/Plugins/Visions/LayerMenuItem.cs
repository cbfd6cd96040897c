/*
 * A menu item labelled with a layer's title and category, such as "Roads - Maps", that hands its
 * layer to the owning LayerPreviewBox's CheckLayer when clicked.
 */
using System;
using System.Windows.Forms;
using Dranefen.PluginsInterface.AutoDesigner;

sealed class LayerMenuItem : ToolStripMenuItem
{
	private Layer _layer;
	private LayerPreviewBox _parent;

	public LayerMenuItem(LayerPreviewBox parent, Layer layer)
		: base(String.Format("{0} - {1}", layer.MetaData.Title, layer.MetaData.Category))
	{
		_layer = layer;
		_parent = parent;
	}

	public Layer GetLayer()
	{
		return _layer;
	}

	protected override void OnClick(EventArgs e)
	{
		base.OnClick(e);
		_parent.CheckLayer(_layer);
	}
}
