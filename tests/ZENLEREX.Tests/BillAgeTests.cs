using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZENLEREX.Tests
{
    public class BillAgeTests
    {
        [Fact]
        public void LoadShowsTheSavedBracketsInTheStyledGrid()
        {
            using (Window window = new Window(Window.Saved))
            {
                Assert.Equal("帐龄分析", window.Form.Text);
                Assert.Equal("天数", window.Grid.Cols[1].Caption);
                Assert.Empty(window.Messages);
                Assert.Equal("1,0,0-29天,0,29", window.Row(1));
                Assert.Equal("2,30,30-59天,30,59", window.Row(2));
                Assert.Equal("3,60,过期60天以上,60,2147483647", window.Row(3));
                Assert.Equal(",,,,", window.Row(4));
                Assert.Equal(9, window.Grid.Rows.Count);
            }
        }

        [Fact]
        public void LoadShowsTheServersFailure()
        {
            using (Window window = new Window("not xml"))
            {
                Assert.Single(window.Messages);
                Assert.NotEqual("", window.Messages[0]);
                Assert.Equal(",,,,", window.Row(1));
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            using (Window window = new Window(Window.Saved))
            {
                window.Click("ExitButton");
                Assert.True(window.Form.IsDisposed);
            }
        }
    }
}
