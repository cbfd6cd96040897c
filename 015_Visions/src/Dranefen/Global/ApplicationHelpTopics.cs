namespace Dranefen.Global
{
    /// <summary>
    /// The pages of the program's help.
    /// </summary>
    public enum ApplicationHelpTopics
    {
        Visions,
        StartPage,
        Editor,
        EditResizing,
        Export,
        FileDisplay,
        History,
        ImageEffects,
        ImageOutput,
        Improvements,
        OutputResize,
        RGBRotationAngle,
        SettingsPanel,
        Slideshow,
        SlideshowImageView,
        Tool,
        Design,
        Dashbaord,
        Instaboard,
        Penguin,
        IntroAutoDesigner,
        TemplateEditor,
        TemplateLayers,
        TemplatePages,
        AuAdd_Image,
        AuAdvanced_Options,
        AuEnhance_Image,
        AuRemove_Picture,
        NetServicesTopicApp,
        NetServicesTopicRecent,
        NetServicesTopicSearch,
        NetServicesTopicTab,
        ShowroomPanel,
        ShowroomPanelAbout,
        ShowroomPanelFindingPhotos,
        ShowroomPanelPhotoInfo,
        ShowroomPanelSortingPhotos
    }
}
