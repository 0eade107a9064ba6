/*
 * A language switcher docked at the bottom of its host. Each flag button sets this control's
 * culture manager to French (fr-FR) or British English (en-GB), then passes the same culture up
 * through any parent forms.
 */
namespace SceneryProfiler
    {
    using System;
    using System.Windows.Forms;

    public partial class LanguageBar : UserControl
        {
        public LanguageBar()
            {
            InitializeComponent();
            }

        private void toolStripFrench_Click( object sender, EventArgs e )
            {
            try
                {
                // The wait cursor is restored in the finally block even if the culture switch
                // throws.
                this.Cursor = Cursors.WaitCursor;
                cultureManager1.UICulture = new System.Globalization.CultureInfo( "fr-FR" );
                // If the parent is not a Form, the cast yields null and no parent forms are
                // updated.
                RecurseParents( this.Parent as Form, new System.Globalization.CultureInfo( "fr-FR" ) );
                }
            finally
                {
                this.Cursor = Cursors.Arrow;
                }
            }

        private void toolStripEnglish_Click( object sender, EventArgs e )
            {
            try
                {
                this.Cursor = Cursors.WaitCursor;
                cultureManager1.UICulture = new System.Globalization.CultureInfo( "en-GB" );
                RecurseParents( this.Parent as Form, new System.Globalization.CultureInfo( "en-GB" ) );
                }
            finally
                {
                this.Cursor = Cursors.Arrow;
                }
            }

        public void RecurseParents( Form control, System.Globalization.CultureInfo culture )
            {
            while (control != null)
                {
                if (control != null)
                    {
                    // The search covers all nested child controls, and only the first match is
                    // updated.
                    var languageBarControl = control.Controls.Find( "languageBar", true );
                    if (languageBarControl.Length > 0)
                        {
                        ((LanguageBar)languageBarControl[ 0 ]).cultureManager1.UICulture = culture;
                        }
                    }

                // The walk ends once a parent is not a Form.
                control = control.Parent as Form;
                }
            }

        private void LanguageBar_Load( object sender, EventArgs e )
            {
            this.Dock = DockStyle.Bottom;
            this.AutoSize = true;
            }
        }
    }
