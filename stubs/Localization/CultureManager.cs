// Stand-in for the Localization.CultureManager component, which switches a form's language while it
// is open. Setting UICulture applies the managed control's localized resources again in that
// culture: to the control itself ("$this") and to every control, menu item and component that
// the control keeps in a field of the same name as its resources.
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Localization
{
    public class CultureManager : Component
    {
        private CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;

        public CultureManager(IContainer container)
        {
            container.Add(this);
        }

        public Control ManagedControl { get; set; }

        public CultureInfo UICulture
        {
            get { return uiCulture; }
            set
            {
                uiCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                if (ManagedControl != null)
                    ApplyResources(ManagedControl, value);
            }
        }

        private static void ApplyResources(Control managed, CultureInfo culture)
        {
            var resources = new ComponentResourceManager(managed.GetType());
            managed.SuspendLayout();
            resources.ApplyResources(managed, "$this", culture);
            foreach (FieldInfo field in managed.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(managed) is Component component && component != managed)
                    resources.ApplyResources(component, field.Name, culture);
            }
            managed.ResumeLayout();
        }
    }
}
