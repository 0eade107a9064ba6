// Stand-in for the Localization.CultureManager component, which switches a form's language while it
// is open. Setting UICulture applies the managed control's localized texts again in that culture:
// to the control itself ("$this") and to every control, menu item and component that the control
// keeps in a field of the same name as its resources. Other properties, such as Visible, stay.
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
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
            FieldInfo[] fields = managed.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ResourceSet neutral = resources.GetResourceSet(CultureInfo.InvariantCulture, true, false);
            foreach (DictionaryEntry entry in neutral)
            {
                string key = (string)entry.Key;
                int dot = key.LastIndexOf('.');
                if (!(entry.Value is string) || dot < 0)
                    continue;
                string name = key.Substring(0, dot);
                object target = name == "$this" ? managed : fields.FirstOrDefault(f => f.Name == name)?.GetValue(managed);
                PropertyInfo property = target?.GetType().GetProperty(key.Substring(dot + 1), typeof(string));
                if (property != null && property.CanWrite)
                    property.SetValue(target, resources.GetString(key, culture));
            }
        }
    }
}
