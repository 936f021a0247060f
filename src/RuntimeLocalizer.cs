using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Velacheck
{
    /// <summary>
    /// Switches the UI language of an open form: sets the UI culture (of this thread and of the
    /// worker threads, for the messages) and sets the captions that have a translation (a Text
    /// entry in the form's French resources) on the child controls and tool strip items to their
    /// text in the chosen culture. Nothing else is re-applied, so texts the program set while it
    /// runs (connection state, paths, status) stay as they are. Controls the form keeps outside
    /// its control tree (tab pages taken out of view) are passed as detached.
    /// </summary>
    public static class RuntimeLocalizer
    {
        public static void ChangeCulture(Form form, string cultureName, params Control[] detached)
        {
            CultureInfo culture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            // only what has a translation: the entries of the French resources
            ResourceSet translated = resources.GetResourceSet(new CultureInfo("fr"), true, false);
            if (translated != null)
            {
                applyToControls(form.Controls, resources, culture, translated);
                applyToControls(detached, resources, culture, translated);
            }
        }

        private static void applyToControls(System.Collections.IEnumerable controls, ComponentResourceManager resources, CultureInfo culture, ResourceSet translated)
        {
            foreach (Control c in controls)
            {
                if (translated.GetString(c.Name + ".Text") != null)
                {
                    c.Text = resources.GetString(c.Name + ".Text", culture);
                }

                if (c is ToolStrip)
                {
                    applyToItems(((ToolStrip)c).Items, resources, culture, translated);
                }

                applyToControls(c.Controls, resources, culture, translated);
            }
        }

        private static void applyToItems(ToolStripItemCollection items, ComponentResourceManager resources, CultureInfo culture, ResourceSet translated)
        {
            foreach (ToolStripItem item in items)
            {
                if (translated.GetString(item.Name + ".Text") != null)
                {
                    item.Text = resources.GetString(item.Name + ".Text", culture);
                }

                if (item is ToolStripDropDownItem)
                {
                    applyToItems(((ToolStripDropDownItem)item).DropDownItems, resources, culture, translated);
                }
            }
        }
    }
}
