// Stand-in for Add-in Express's Outlook forms (AddinExpress.OL): a form that Add-in Express
// embeds in a region of Outlook's windows, and the manager that says which form goes where.
// The host's windows are not rebuilt, so no form is ever embedded or shown here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AddinExpress.OL
{
    public enum ADXOlExplorerLayout { Unknown, RightSubpane, LeftSubpane, TopSubpane, BottomSubpane, DockRight }

    public enum ADXOlExplorerItemTypes { olMailItem = 1, olContactItem = 4 }

    public enum ADXOlInspectorLayout { Unknown, RightSubpane, LeftSubpane, TopSubpane, BottomSubpane }

    public enum ADXOlInspectorItemTypes { olMail = 1 }

    /// <summary>
    /// InspectorObj is the Outlook inspector the form is shown in (null in an explorer);
    /// ADXBeforeFormShow comes before the form is shown there.
    /// </summary>
    public class ADXOlForm : Form
    {
        public event EventHandler ADXBeforeFormShow;

        public object InspectorObj { get; set; }
    }

    public class ADXOlFormsCollectionItem
    {
        public string FormClassName { get; set; }
        public ADXOlExplorerLayout ExplorerLayout { get; set; }
        public ADXOlExplorerItemTypes ExplorerItemTypes { get; set; }
        public ADXOlInspectorLayout InspectorLayout { get; set; }
        public ADXOlInspectorItemTypes InspectorItemTypes { get; set; }
        public bool AlwaysShowHeader { get; set; }
    }

    public class ADXOlFormsManager : Component
    {
        public ADXOlFormsManager(IContainer container)
        {
            Items = new List<ADXOlFormsCollectionItem>();
            if (container != null)
                container.Add(this);
        }

        public List<ADXOlFormsCollectionItem> Items { get; private set; }
    }
}
