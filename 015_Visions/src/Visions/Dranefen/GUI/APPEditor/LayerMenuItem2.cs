using System;
using System.Windows.Forms;
using Dranefen.PluginsInterface.AutoDesigner;

/// <summary>
/// Context-menu item that gives what was dropped on overlapping layers to one of them.
/// </summary>
sealed class LayerMenuItem2 : ToolStripMenuItem
{
    private AutoDesignerPanel _panel;
    private LayerPreviewBox.ContextRequestEventArgs _request;
    private Layer _layer;

    public LayerMenuItem2(AutoDesignerPanel panel, LayerPreviewBox.ContextRequestEventArgs request, Layer layer)
        : base(String.Format("{0} - {1}", layer.MetaData.Title, layer.MetaData.Category))
    {
        _panel = panel;
        _request = request;
        _layer = layer;
    }

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        _panel.HandleLayerDrop(_layer, _request);
    }
}
