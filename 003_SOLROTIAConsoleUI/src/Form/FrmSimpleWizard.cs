using System.Collections.Generic;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using System;
using System.Linq;

namespace SOLROTIA.Console.UI.Form;

/// <summary>
/// Starting simple wizard skeleton to make initial use of the FrmWizard case much easier
/// </summary>
public class FrmSimpleWizard : FrmWizard
{
    /// <summary>
    /// index of the page currently active in the wizard 
    /// </summary>
    protected int ActivePageIndex { get; private set; }
    /// <summary>
    /// list of the wizard pages, currently in sequential order
    /// </summary>
    protected readonly List<IWizardPage> pages = [];

    /// <summary>
    /// default constructor
    /// </summary>
    public FrmSimpleWizard()
    {

    }

    /// <summary>
    /// get the next wizard page in its currently active state
    /// </summary>
    /// <returns></returns>
    protected override IWizardPage GetNextPage()
    {
        return GetPage(GetNextIndex());
    }

    /// <summary>
    /// get the previous wizard page in its currently active state
    /// </summary>
    /// <returns></returns>
    protected override IWizardPage GetPreviousPage()
    {
        return GetPage(GetPrevIndex());
    }

    /// <summary>
    /// test if a previous page exists in this wizard
    /// </summary>
    /// <returns></returns>
    protected override bool HasPrev()
    {
        return HasPages() && ActivePageIndex > 0;
    }

    /// <summary>
    /// initialize with a list of pages in the order they are to appear
    /// clears any pre-existing pages and the active page in the wizard
    /// </summary>
    /// <param name="pages">ordered sequential list of pages</param>
    protected void InitPages(IEnumerable<IWizardPage> pages)
    {
        this.pages.Clear();
        // Resets the index to -1 before the new pages arrive, so no stale index can point into the
        // new list.
        ClearActivePage();
        foreach (var page in pages)
        {
            this.pages.Add(page);
        }

        // Each call adds TranslatePages to Translating again, so calling InitPages twice
        // translates every page twice per language change.
        Translating += TranslatePages;
    }

    /// <summary>
    /// determine if the wizard is on the last page
    /// </summary>
    /// <returns></returns>
    protected override bool IsOnLastPage()
    {
        // With no pages PageCount() - 1 is -1, which would equal a cleared index of -1; the
        // HasPages check keeps an empty wizard from reporting a last page.
        return HasPages() && ActivePageIndex == PageCount() - 1;
    }

    /// <summary>
    /// move the wizard to the first page of its pages list
    /// </summary>
    protected void MoveToFirstPage()
    {
        // On an empty wizard this passes null and so clears the active page.
        SetActivePage(GetPage(0));
    }

    /// <summary>
    /// process a page activation by looking up the page's index and setting the active page index accordingly,
    /// along with any other activation actions from the base class
    /// </summary>
    /// <param name="page">page being activated</param>
    protected override void PageChanged(IWizardPage page)
    {
        // Pages are matched by Id, not by reference; with duplicate Ids the first match wins, and
        // a page not in the list leaves the index at -1.
        ActivePageIndex = pages.FindIndex(x => x.Id == page.Id);
        base.PageChanged(page);
    }

    /// <summary>
    /// reset the active page index for this wizard and clear its active page
    /// </summary>
    private void ClearActivePage()
    {
        ActivePageIndex = -1;
        SetActivePage(null);
    }

    /// <summary>
    /// get the next page's index, if one exists, otherwise -1
    /// </summary>
    /// <returns></returns>
    private int GetNextIndex()
    {
        if (!HasNext())
        {
            return -1;
        }

        return ActivePageIndex + 1;
    }

    /// <summary>
    /// get the wizard page at the supplied index, or null if the index is not valid
    /// </summary>
    /// <param name="pageIndex"></param>
    /// <returns></returns>
    private IWizardPage GetPage(int pageIndex)
    {
        // Returns null for -1, which GetNextIndex and GetPrevIndex use to mean no such page.
        return !IsValidIndex(pageIndex) ? null : pages[pageIndex];
    }

    /// <summary>
    /// get the previous page's index, if one exists, otherwise -1
    /// </summary>
    /// <returns></returns>
    private int GetPrevIndex()
    {
        if (!HasPrev())
        {
            return -1;
        }

        return ActivePageIndex - 1;
    }

    /// <summary>
    /// determine if the wizard has a next page
    /// </summary>
    /// <returns></returns>
    private bool HasNext()
    {
        // From a cleared index of -1, the next index is 0, so moving next with no active page
        // starts at the first page.
        return HasPages() && ActivePageIndex < PageCount() - 1;
    }

    /// <summary>
    /// determine if the wizard has one or more pages defined
    /// </summary>
    /// <returns></returns>
    private bool HasPages()
    {
        return PageCount() > 0;
    }

    /// <summary>
    /// determine if the supplied index is a valid index for this wizard's page's list
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private bool IsValidIndex(int index)
    {
        return HasPages() && index >= 0 && index < PageCount();
    }

    /// <summary>
    /// number of pages defined in this wizard
    /// </summary>
    /// <returns></returns>
    private int PageCount()
    {
        // Only returns 0 if pages is null; the readonly field set on declaration never is.
        return pages?.Count ?? 0;
    }

    /// <summary>
    /// update translations of all defined wizard pages
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TranslatePages(object sender, TranslatingArgs e)
    {
        // Only pages that are also Windows Forms controls get translated; other IWizardPage
        // implementations are skipped.
        foreach (var page in pages.OfType<System.Windows.Forms.Control>())
        {
            e.TranslateControl(page);
        }
    }
}
