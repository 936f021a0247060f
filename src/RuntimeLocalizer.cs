using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Velacheck
{
    /// <summary>
    /// Switches the UI language of an open form: sets the thread's UI culture and re-applies the
    /// form's localized resources (texts, sizes, positions) to the form, every child control, every
    /// tool strip item and every grid column.
    /// </summary>
    public static class RuntimeLocalizer
    {
        public static void ChangeCulture(Form form, string cultureName)
        {
            CultureInfo culture = new CultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;

            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            resources.ApplyResources(form, "$this", culture);
            applyToControls(form.Controls, resources, culture);
        }

        private static void applyToControls(Control.ControlCollection controls, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (Control c in controls)
            {
                resources.ApplyResources(c, c.Name, culture);

                if (c is ToolStrip)
                {
                    applyToItems(((ToolStrip)c).Items, resources, culture);
                }
                else if (c is DataGridView)
                {
                    foreach (DataGridViewColumn col in ((DataGridView)c).Columns)
                    {
                        resources.ApplyResources(col, col.Name, culture);
                    }
                }

                applyToControls(c.Controls, resources, culture);
            }
        }

        private static void applyToItems(ToolStripItemCollection items, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name, culture);

                if (item is ToolStripDropDownItem)
                {
                    applyToItems(((ToolStripDropDownItem)item).DropDownItems, resources, culture);
                }
            }
        }
    }
}
