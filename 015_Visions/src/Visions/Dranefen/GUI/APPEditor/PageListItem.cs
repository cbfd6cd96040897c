using System;
using System.Globalization;
using System.Windows.Forms;
using Dranefen.PluginsInterface.AutoDesigner;

/// <summary>
/// A page in the designer's list of pages: its number, its title and, for a copy, the number of the page it copies.
/// </summary>
public sealed class PageListItem : ListViewItem {

    PagesContainer pages;

    Page page;

    public PageListItem(PagesContainer pages, Page page)
        : base(new String[] { String.Empty, String.Empty, String.Empty }) {
        this.pages = pages;
        SetPage(page);
    }

    public Page GetPage() {
        return page;
    }

    public void SetPage(Page page) {
        this.page = page;
        OrderCard();
    }

    /// <summary>
    /// Shows the page's place in the project, its title and the page it copies.
    /// </summary>
    public void OrderCard() {
        SubItems[0].Text = (pages.IndexOf(page) + 1).ToString(CultureInfo.CurrentCulture);
        SubItems[1].Text = page.Title;
        SubItems[2].Text = page is CopyPage
                ? String.Format(CultureInfo.CurrentCulture, "= {0}", pages.IndexOf((page as CopyPage).CopyOf) + 1)
                : String.Empty;
        ToolTipText = page.Title;
    }
}
