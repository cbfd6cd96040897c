/*
 * Presents a panel of layout controls: three icon buttons that choose page scope, four radio
 * buttons plus a numeric box that choose photo scale, and a label that shows the resulting output
 * size. The constructor stores a template, refreshes the size text, sets which buttons are
 * enabled, and then selects a scale radio button. Callers read the choices back through
 * GetScaleChoice, GetScaleRatio and GetPushedButton. Every radio or numeric change ends in
 * UpdateSizeText, which reads the shared template field and does nothing while that field is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dranefen.GUI;
using RadioButton = Dranefen.GUI.RadioButton;


[ToolboxItem(true)]
public sealed partial class PrintScaleControl:UserControl
{
    public PrintScaleControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The template is stored before the scale choice is applied, so the CheckedChanged handlers
    /// raised by SetScaleChoice can already compute the size text.
    /// </summary>
    public PrintScaleControl(Dranefen.PluginsInterface.AutoDesigner.TemplateGlobalParameters template, bool allowPrint, bool allowPrintWeb, DisplayOptions printMode)
        : this()
    {
        this.template=template;            
        TemplateParametersChanged();
        SetRightButtonEnabled(allowPrint);
        SetMiddleButtonEnabled(allowPrintWeb);
        SetScaleChoice(printMode);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing&&(components!=null))
            components.Dispose();
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        taskPanelGroup1=new TaskPanelGroup();
        taskPanel1=new TaskPanel();
        iconButton1=new IconButton();
        iconButton3=new IconButton();
        iconButton2=new IconButton();
        taskPanel2=new TaskPanel();
        rbSizeFull=new RadioButton();
        numericSize=new NumericUpDown();
        rbSizeWeb=new RadioButton();
        rbSizeCustom=new RadioButton();
        rbSizePrinter=new RadioButton();
        lbSizeScale=new Label();
        taskPanel3=new TaskPanel();
        label1=new Label();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanelGroup1)).BeginInit();
        this.taskPanelGroup1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel1)).BeginInit();
        this.taskPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel2)).BeginInit();
        this.taskPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericSize)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel3)).BeginInit();
        this.taskPanel3.SuspendLayout();
        this.SuspendLayout();
        // 
        // taskPanelGroup1
        // 
        this.taskPanelGroup1.AutoSize=true;
        this.taskPanelGroup1.AutoSizeMode=AutoSizeMode.GrowAndShrink;
        this.taskPanelGroup1.Controls.Add(this.taskPanel1);
        this.taskPanelGroup1.Controls.Add(this.taskPanel2);
        this.taskPanelGroup1.Controls.Add(this.taskPanel3);
        this.taskPanelGroup1.Location=new Point(0, 0);
        this.taskPanelGroup1.Name="taskPanelGroup1";
        this.taskPanelGroup1.Size=new Size(221, 295);
        this.taskPanelGroup1.TabIndex=7;
        // 
        // taskPanel1
        // 
        this.taskPanel1.Controls.Add(this.iconButton1);
        this.taskPanel1.Controls.Add(this.iconButton3);
        this.taskPanel1.Controls.Add(this.iconButton2);
        this.taskPanel1.EnableStateChange=false;
        this.taskPanel1.Location=new Point(5, 5);
        this.taskPanel1.MinimumSize=new Size(51, 34);
        this.taskPanel1.Name="taskPanel1";
        this.taskPanel1.Size=new Size(211, 109);
        this.taskPanel1.State=TaskPanel.StateTypes.Expanded;
        this.taskPanel1.TabIndex=0;
        this.taskPanel1.TabStop=false;
        this.taskPanel1.Text="Choose Design";
        // 
        // iconButton1
        // 
        iconButton1.Anchor=AnchorStyles.Top;
        iconButton1.BaseColor=Color.Empty;
        iconButton1.ButtonsGroupMember=true;
        iconButton1.EnablePushState=true;
        iconButton1.Image=ImageResources4.GetBitmap31();
        iconButton1.ImageAlignment=StringAlignment.Center;
        iconButton1.Location=new Point(132, 5);
        iconButton1.Name="iconButton1";
        iconButton1.ShadowEnabled=ExpandedBoolean.True;
        iconButton1.Size=new Size(64, 67);
        iconButton1.SkinPath="Skin_Data_IconButton";
        iconButton1.TabIndex=2;
        iconButton1.Text="Multiple";
        iconButton1.TextAlign=ContentAlignment.BottomCenter;
        // 
        // iconButton3
        // 
        iconButton3.Anchor=AnchorStyles.Top;
        iconButton3.BaseColor=Color.Empty;
        iconButton3.ButtonsGroupMember=true;
        iconButton3.EnablePushState=true;
        iconButton3.Image=ImageResources4.GetBitmap30();
        iconButton3.ImageAlignment=StringAlignment.Center;
        iconButton3.Location=new Point(2, 5);
        iconButton3.Name="iconButton3";
        iconButton3.Pushed=true;
        iconButton3.ShadowEnabled=ExpandedBoolean.True;
        iconButton3.Size=new Size(64, 67);
        iconButton3.SkinPath="Skin_Data_IconButton";
        iconButton3.TabIndex=0;
        iconButton3.Text="Cover";
        iconButton3.TextAlign=ContentAlignment.BottomCenter;
        // 
        // iconButton2
        // 
        iconButton2.Anchor=AnchorStyles.Top;
        iconButton2.BaseColor=Color.Empty;
        iconButton2.ButtonsGroupMember=true;
        iconButton2.EnablePushState=true;
        iconButton2.Image=ImageResources4.GetBitmap29();
        iconButton2.ImageAlignment=StringAlignment.Center;
        iconButton2.Location=new Point(67, 5);
        iconButton2.Name="iconButton2";
        iconButton2.Pushed=true;
        iconButton2.ShadowEnabled=ExpandedBoolean.True;
        iconButton2.Size=new Size(64, 67);
        iconButton2.SkinPath="Skin_Data_IconButton";
        iconButton2.TabIndex=1;
        iconButton2.Text="Single";
        iconButton2.TextAlign=ContentAlignment.BottomCenter;
        // 
        // taskPanel2
        // 
        this.taskPanel2.Controls.Add(this.rbSizeFull);
        this.taskPanel2.Controls.Add(this.numericSize);
        this.taskPanel2.Controls.Add(this.rbSizeWeb);
        this.taskPanel2.Controls.Add(this.rbSizeCustom);
        this.taskPanel2.Controls.Add(this.rbSizePrinter);
        this.taskPanel2.Controls.Add(this.lbSizeScale);
        this.taskPanel2.EnableStateChange=false;
        this.taskPanel2.Location=new Point(5, 119);
        this.taskPanel2.MinimumSize=new Size(51, 34);
        this.taskPanel2.Name="taskPanel2";
        this.taskPanel2.Size=new Size(211, 82);
        this.taskPanel2.State=TaskPanel.StateTypes.Expanded;
        this.taskPanel2.TabIndex=1;
        this.taskPanel2.TabStop=false;
        this.taskPanel2.Text="Photo size";
        // 
        // rbSizeFull
        // 
        rbSizeFull.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        rbSizeFull.Checked=true;
        rbSizeFull.Location=new Point(5, 6);
        rbSizeFull.Name="rbSizeFull";
        rbSizeFull.Pushed=false;
        rbSizeFull.Size=new Size(59, 16);
        rbSizeFull.SkinPath="Skin_Data_RadioButton";
        rbSizeFull.TabIndex=0;
        rbSizeFull.Text="Original";
        rbSizeFull.TextAlign=ContentAlignment.MiddleLeft;
        rbSizeFull.CheckedChanged+=new RadioButton.CheckedChangedHandler(OnRadioButtonChecked);
        // 
        // numericSize
        // 
        numericSize.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        numericSize.Location=new Point(66, 28);
        numericSize.Maximum=new Decimal(new int[]{
        200,
        0,
        0,
        0});
        numericSize.Minimum=new Decimal(new int[]{
        5,
        0,
        0,
        0});
        numericSize.Name="numericSize";
        numericSize.Size=new Size(41, 20);
        numericSize.TabIndex=4;
        numericSize.Value=new Decimal(new int[]{
        100,
        0,
        0,
        0});
        numericSize.Visible=false;
        numericSize.ValueChanged+=new EventHandler(OnSizeChanged);
        // 
        // rbSizeWeb
        // 
        rbSizeWeb.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        rbSizeWeb.Checked=false;
        rbSizeWeb.Location=new Point(120, 6);
        rbSizeWeb.Name="rbSizeWeb";
        rbSizeWeb.Pushed=false;
        rbSizeWeb.Size=new Size(48, 16);
        rbSizeWeb.SkinPath="Skin_Data_RadioButton";
        rbSizeWeb.TabIndex=2;
        rbSizeWeb.Text="Web";
        rbSizeWeb.TextAlign=ContentAlignment.MiddleLeft;
        rbSizeWeb.CheckedChanged+=new RadioButton.CheckedChangedHandler(OnRadioButtonChecked);
        // 
        // rbSizeCustom
        // 
        rbSizeCustom.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        rbSizeCustom.Checked=false;
        rbSizeCustom.Location=new Point(5, 28);
        rbSizeCustom.Name="rbSizeCustom";
        rbSizeCustom.Pushed=false;
        rbSizeCustom.Size=new Size(60, 16);
        rbSizeCustom.SkinPath="Skin_Data_RadioButton";
        rbSizeCustom.TabIndex=3;
        rbSizeCustom.Text="Custom";
        rbSizeCustom.TextAlign=ContentAlignment.MiddleLeft;
        rbSizeCustom.CheckedChanged+=new RadioButton.CheckedChangedHandler(
            delegate(object sender, EventArgs args)
                {
                    OnSourceSizeChanged();
                });
        // 
        // rbSizePrinter
        // 
        rbSizePrinter.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        rbSizePrinter.Checked=false;
        rbSizePrinter.Location=new Point(69, 6);
        rbSizePrinter.Name="rbSizePrinter";
        rbSizePrinter.Pushed=false;
        rbSizePrinter.Size=new Size(46, 16);
        rbSizePrinter.SkinPath="Skin_Data_RadioButton";
        rbSizePrinter.TabIndex=1;
        rbSizePrinter.Text="Print";
        rbSizePrinter.TextAlign=ContentAlignment.MiddleLeft;
        rbSizePrinter.CheckedChanged+=new RadioButton.CheckedChangedHandler(OnRadioButtonChecked);
        // 
        // lbSizeScale
        // 
        lbSizeScale.Anchor=AnchorStyles.Bottom|AnchorStyles.Left;
        lbSizeScale.AutoSize=true;
        lbSizeScale.Location=new Point(106, 31);
        lbSizeScale.Name="lbSizeScale";
        lbSizeScale.Size=new Size(15, 13);
        lbSizeScale.TabIndex=6;
        lbSizeScale.Text="%";
        lbSizeScale.Visible=false;
        // 
        // taskPanel3
        // 
        this.taskPanel3.Controls.Add(label1);
        this.taskPanel3.EnableStateChange=false;
        this.taskPanel3.Location=new Point(5, 206);
        this.taskPanel3.MinimumSize=new Size(51, 34);
        this.taskPanel3.Name="taskPanel3";
        this.taskPanel3.Size=new Size(211, 84);
        this.taskPanel3.State=TaskPanel.StateTypes.Expanded;
        this.taskPanel3.TabIndex=2;
        this.taskPanel3.TabStop=false;
        this.taskPanel3.Text="Slideshow";
        // 
        // label1
        // 
        label1.Anchor=AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
        label1.Location=new Point(3, 4);
        label1.Name="label1";
        label1.Size=new Size(192, 47);
        label1.TabIndex=4;
        label1.Text="Photo Layout options are not available in the Slideshow";
        label1.TextAlign=ContentAlignment.MiddleCenter;
        // 
        // PrintScaleControl
        // 
        this.AutoScaleDimensions=new SizeF(6F, 13F);
        this.AutoScaleMode=AutoScaleMode.Font;
        this.Controls.Add(this.taskPanelGroup1);
        this.Name="DesignerForm";
        this.Size=new Size(223, 292);
        ((System.ComponentModel.ISupportInitialize)(this.taskPanelGroup1)).EndInit();
        this.taskPanelGroup1.ResumeLayout(false);
        this.taskPanelGroup1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel1)).EndInit();
        this.taskPanel1.ResumeLayout(false);
        this.taskPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel2)).EndInit();
        this.taskPanel2.ResumeLayout(false);
        this.taskPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numericSize)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.taskPanel3)).EndInit();
        this.taskPanel3.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    IContainer components=null;
    RadioButton rbSizeFull;
    RadioButton rbSizeWeb;
    RadioButton rbSizePrinter;
    RadioButton rbSizeCustom;
    Label lbSizeScale;
    IconButton iconButton1;
    IconButton iconButton2;
    IconButton iconButton3;
    Label label1;
    NumericUpDown numericSize;
    private TaskPanelGroup taskPanelGroup1;
    private TaskPanel taskPanel1;
    private TaskPanel taskPanel2;
    private TaskPanel taskPanel3;
    /// <summary>
    /// May be null; TemplateParametersChanged and UpdateSizeText return early in that case.
    /// </summary>
    Dranefen.PluginsInterface.AutoDesigner.TemplateGlobalParameters template;

    private void TemplateParametersChanged()
    {
        // With no template, the custom box visibility and the size text are left as they are.
        if (template==null) return;
        OnSourceSizeChanged();
        UpdateSizeText();
    }

    public Dranefen.PluginsInterface.AutoDesigner.TemplateGlobalParameters GetTemplate()
    {
        return template;
    }

    public void SetTemplate(Dranefen.PluginsInterface.AutoDesigner.TemplateGlobalParameters value)
    {
        template=value;
        TemplateParametersChanged();
    }

    public bool IsRightButtonEnabled()
    {
        return iconButton1.Enabled;
    }

    public void SetRightButtonEnabled(bool value)
    {
        iconButton1.Enabled=value;
    }

    public bool IsMiddleButtonEnabled()
    {
        return iconButton2.Enabled;
    }

    public void SetMiddleButtonEnabled(bool value)
    {
        iconButton2.Enabled=value;
        // Enabling the middle button also pushes it; disabling it pushes iconButton3 instead, so
        // one of the two is always pushed.
        iconButton2.Pushed=IsMiddleButtonEnabled(); iconButton3.Pushed=!iconButton2.Pushed;
    }

    public DisplayOptions GetScaleChoice()
    {
        // Checked in a fixed order, with Custom as the fallback when none of the other three is
        // checked.
        if (rbSizeFull.Checked) return DisplayOptions.SourceSize;
        if (rbSizePrinter.Checked) return DisplayOptions.PrinterSurfaceSize;
        if (rbSizeWeb.Checked) return DisplayOptions.WebSurfaceSize;
        return DisplayOptions.CustomSize;
    }

    public void SetScaleChoice(DisplayOptions value)
    {
        switch (value)
        {
        case DisplayOptions.SourceSize:
            rbSizeFull.Checked=true;
            break;
        case DisplayOptions.PrinterSurfaceSize:
            rbSizePrinter.Checked=true;
            break;
        case DisplayOptions.WebSurfaceSize:
            rbSizeWeb.Checked=true;
            break;
        case DisplayOptions.CustomSize:
            rbSizeCustom.Checked=true;
            break;
        }
    }

    public double GetScaleRatio()
    {
        if (rbSizeWeb.Checked) return template.WebSurfaceSizeRatio;
        if (rbSizePrinter.Checked) return template.PrinterSurfaceSizeRatio;
        // The numeric box ranges from 5 to 200, so this gives 0.05 to 2.0; for example, 150
        // becomes 1.5.
        if (rbSizeCustom.Checked) return (double)numericSize.Value/100.0;
        return 1.0; //source size (100%)
    }

    public PageScope GetPushedButton()
    {
        // iconButton1 is tested before iconButton3, and Single is returned when neither is pushed.
        if (iconButton1.Pushed) return PageScope.Cover;
        if (iconButton3.Pushed) return PageScope.Multiple;
        return PageScope.Single;
    }

    private void OnSourceSizeChanged()
    {
        // The numeric box and its "%" label are shown only while Custom is checked.
        numericSize.Visible=lbSizeScale.Visible=rbSizeCustom.Checked;
        UpdateSizeText();
    }

    private void UpdateSizeText()
    {
        if (template==null) return;
        // The average of the horizontal and vertical resolution, used only for display.
        float dpi=(template.PrintSetting.Dpi.HorizontalResolution+template.PrintSetting.Dpi.VerticalResolution)/2.0f;
        float scaleSize=1.0f;
        if (rbSizePrinter.Checked) scaleSize=(float)(template.PrinterSurfaceSizeRatio);
        else if (rbSizeWeb.Checked) scaleSize=(float)(template.WebSurfaceSizeRatio);
        else if (rbSizeCustom.Checked) scaleSize=(float)numericSize.Value/100.0f;

        Units units=Dranefen.Global.MainApplication.Configuration.PrintUnits;
        double ratio=UnitsUpDown.GetConvertionRate(Units.Pixels, units);

        SizeF sz=new SizeF(template.SurfaceSize.Width*scaleSize, template.SurfaceSize.Height*scaleSize);
        // Pixels divided by each axis's resolution; for example, a 1000x800 surface at scale 0.5
        // and 100 dpi gives 5x4, which is then multiplied by the unit rate.
        SizeF converted=new SizeF(template.SurfaceSize.Width*scaleSize/template.PrintSetting.Dpi.HorizontalResolution, template.SurfaceSize.Height*scaleSize/template.PrintSetting.Dpi.VerticalResolution);
        // Replaces label1's initial Slideshow text. The "#.#" format drops a trailing zero, so 5.0
        // prints as "5".
        label1.Text=string.Format("{0}x{1}px ({2:#.#}x{3:#.#}{4} {5:#.#}dpi)", sz.Width, sz.Height, converted.Width*ratio, converted.Height*ratio, units, dpi);
    }

    private void OnRadioButtonChecked(object sender, EventArgs e)
    {
        UpdateSizeText();
    }

    private void OnSizeChanged(object sender, EventArgs e)
    {
        // Goes through OnSourceSizeChanged, which refreshes both the visibility and the text.
        OnSourceSizeChanged();
    }
}
