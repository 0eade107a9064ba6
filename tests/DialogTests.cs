using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class DialogTests : TestBase
    {
        [Fact]
        public void OptionsAreShownAndSavedOnOkOnly()
        {
            using (var form = new OptionsForm())
            {
                form.Show();
                // KeepBase starts checked in the fresh database TestBase creates.
                Assert.True(Field<CheckBox>(form, "chkKeepBase").Checked);
                Field<CheckBox>(form, "chkExpertMode").Checked = true;
                Field<CheckBox>(form, "chkKeepOrbX").Checked = false;
                Field<ComboBox>(form, "comboLanguage").SelectedItem = "fr-FR";
                // Cancel discards the same changes that the second pass accepts, so expertMode
                // stays off.
                Field<Button>(form, "btnCancel").PerformClick();
            }
            Assert.False(new Options().expertMode);

            using (var form = new OptionsForm())
            {
                form.Show();
                Field<CheckBox>(form, "chkExpertMode").Checked = true;
                Field<CheckBox>(form, "chkKeepOrbX").Checked = false;
                Field<ComboBox>(form, "comboLanguage").SelectedItem = "fr-FR";
                Field<Button>(form, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            var options = new Options();
            Assert.True(options.expertMode);
            Assert.False(options.keepOrbXAlive);
            // keepFTXAlive was never touched, so it keeps its stored value.
            Assert.True(options.keepFTXAlive);
            Assert.Equal("fr-FR", options.culture);
        }

        [Fact]
        public void AboutShowsTitleVersionAndCopyright()
        {
            using (var form = new About())
            {
                // The labels are read without showing the form, so they must already be filled
                // when the form is built.
                Assert.Equal("Scenery Profiler", Field<Label>(form, "labelTitle").Text);
                Assert.Equal("Version " + typeof(About).Assembly.GetName().Version, Field<Label>(form, "labelVersion").Text);
                Assert.StartsWith("Copyright", Field<Label>(form, "labelCopyright").Text);
            }
        }
    }
}
