using ChildFormClassLibrary;
using Xunit;

namespace Project.Tests
{
    public partial class MainFormTests
    {
        [Fact]
        public void Start_ShowsOneNewDocument()
        {
            Start(new string[0], mainForm =>
            {
                // MainForm_Load makes one new document, without the wizard, from its default choice
                // (the mail template without keywords).
                ChildForm childForm = Assert.IsType<ChildForm>(Assert.Single(mainForm.MdiChildren));
                Assert.Same(childForm, mainForm.ActiveMdiChild);
                Assert.NotEqual(0, childForm.TextLength);
                Assert.False(childForm.Modified);
                Assert.EndsWith("1", childForm.Caption);
                Exit(mainForm);
            });
        }
    }
}
