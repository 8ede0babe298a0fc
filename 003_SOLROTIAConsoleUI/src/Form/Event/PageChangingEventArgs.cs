using System;
using SOLROTIA.Console.UI.Interfaces;

namespace SOLROTIA.Console.UI.Form.Event;

/// <summary>
/// Raised by the wizard when it moves from one page to another.
/// </summary>
public class PageChangingEventArgs : EventArgs
{
    public IWizardPage CurrentPage { get; set; }

    public IWizardPage NextPage { get; set; }
}
