using System.Linq;
using System.Windows.Forms;
using Welbelix;
using Xunit;

namespace OSTContactConverter.Tests
{
    public class WindowTests
    {
        private const string NotActivated = "Not activated - OST Free Converter Wizard v6.0";

        [Fact]
        public void StartShowsTheMainWindowNotActivated()
        {
            using (UiHost host = new UiHost())
            {
                UiHost.WaitUntil(() => host.Ui(() => host.Form.Text) == NotActivated, "the licence check");
                Assert.Equal(new[] { "&File", "&Help" }, host.Get<MenuStrip>("menuStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(5, host.Get<ToolStrip>("toolStrip").Items.OfType<ToolStripButton>().Count());
                Assert.Equal(new[] { "From", "Subject", "Date" }, host.Get<FastObjectListView>("itemListView").Columns.Cast<ColumnHeader>().Skip(3).Select(c => c.Text));
                Assert.Equal("Open OST...", host.Get<Button>("browseButton").Text);
                Assert.Equal("OST Contacts", host.Get<Button>("contactButton").Text);
            }
        }
    }
}
