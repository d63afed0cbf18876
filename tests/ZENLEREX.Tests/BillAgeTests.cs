/*
 * xUnit tests that drive the bill-age window through the Window helper. They cover loading the
 * saved brackets into the styled grid, a server failure, recomputing brackets on Enter, refusing
 * days out of order, deleting rows, saving by button or F6 and reloading, page setup reaching the
 * preview, printing to a PDF, preview page content and paging, help by button and F1, and exit.
 * Each test opens its own Window on a temporary data file. The expected row strings are BillAgeID,
 * Days, SEDays, StartDays and EndDays joined by commas.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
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
                // A clean load must not raise any message box.
                Assert.Empty(window.Messages);
                Assert.Equal("1,0,0-29天,0,29", window.Row(1));
                Assert.Equal("2,30,30-59天,30,59", window.Row(2));
                Assert.Equal("3,60,过期60天以上,60,2147483647", window.Row(3));
                // The row after the data is blank, since the grid keeps one empty row for new
                // entries.
                Assert.Equal(",,,,", window.Row(4));
                // 9 rows means 1 header row plus 8, so the minimum row count pads the grid even
                // when there are only 3 brackets.
                Assert.Equal(9, window.Grid.Rows.Count);
            }
        }

        [Fact]
        public void LoadShowsTheServersFailure()
        {
            // Content that is not XML makes the server's ReadXml fail, so exactly one message box
            // with the failure text is expected, and the grid stays blank.
            using (Window window = new Window("not xml"))
            {
                Assert.Single(window.Messages);
                Assert.NotEqual("", window.Messages[0]);
                Assert.Equal(",,,,", window.Row(1));
            }
        }

        [Fact]
        public void EnterRecomputesTheBracketsAndMovesToTheNextRow()
        {
            // An empty ZENLEREX root holds no brackets, so data entry starts on row 1.
            using (Window window = new Window("<ZENLEREX/>"))
            {
                window.Enter(1, "0");
                // A lone bracket is open-ended: it ends at int.MaxValue and is labelled as overdue
                // from its start day.
                Assert.Equal("1,0,过期0天以上,0,2147483647", window.Row(1));
                Assert.Equal(2, window.Grid.Row);
                window.Enter(2, "30");
                window.Enter(3, "60");
                window.Enter(4, "90");
                // Each new start closes the previous bracket one day earlier. For example,
                // entering 30 makes row 1 end at 29 and read 0-29天.
                Assert.Equal("1,0,0-29天,0,29", window.Row(1));
                Assert.Equal("2,30,30-59天,30,59", window.Row(2));
                Assert.Equal("3,60,60-89天,60,89", window.Row(3));
                Assert.Equal("4,90,过期90天以上,90,2147483647", window.Row(4));
                // Every Enter also moves the current row down by one.
                Assert.Equal(5, window.Grid.Row);
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void DaysOutOfOrderAreRefusedAndNotSaved()
        {
            using (Window window = new Window(Window.Saved))
            {
                // 20 after 60 is out of order, so one warning appears, the cursor stays on row 4,
                // and the typed 20 is kept without the bracket being recomputed.
                window.Enter(4, "20");
                Assert.Equal(new[] { "帐龄总天数应从小到大！" }, window.Messages);
                Assert.Equal(4, window.Grid.Row);
                Assert.Equal(",20,,,", window.Row(4));
                window.Click("SaveButton");
                // Saving adds a second message, and the data file must still hold exactly the
                // original text, so nothing was written.
                Assert.Equal(2, window.Messages.Count);
                Assert.Equal(Window.Saved, File.ReadAllText(window.DataFile));
            }
        }

        [Fact]
        public void DeleteRemovesTheCurrentRowButNotTheHeader()
        {
            using (Window window = new Window(Window.Saved))
            {
                // With the header row current, Delete must remove nothing.
                window.Grid.Row = 0;
                window.Click("DelButton");
                Assert.Equal("2,30,30-59天,30,59", window.Row(2));
                window.Grid.Row = 2;
                window.Click("DelButton");
                // Deleting row 2 lets row 1 run up to the next start day, 59, and renumbers the
                // row that follows.
                Assert.Equal("1,0,0-59天,0,59", window.Row(1));
                Assert.Equal("2,60,过期60天以上,60,2147483647", window.Row(2));
                Assert.Equal(",,,,", window.Row(3));
            }
        }

        [Fact]
        public void SaveWithButtonOrF6KeepsTheBracketsForTheNextStart()
        {
            using (Window window = new Window(Window.Saved))
            {
                window.Enter(4, "90");
                window.Click("SaveButton");
                // Days is set on row 5 without pressing Enter. After reloading, row 4 ends at 119,
                // which shows that saving itself recomputes the brackets.
                window.Grid[5, "Days"] = 120;
                window.Key(window.Grid, Keys.F6);
                Assert.Equal(new[] { "保存完毕！", "保存完毕！" }, window.Messages);
                window.Form.Close();
                // Reopening on the same data file shows what the saves wrote.
                window.Open();
                Assert.Equal("4,90,90-119天,90,119", window.Row(4));
                Assert.Equal("5,120,过期120天以上,120,2147483647", window.Row(5));
            }
        }

        [Fact]
        public void PageSetupChoiceIsUsedByThePreview()
        {
            using (Window window = new Window(Window.Saved))
            {
                // The page setup dialog is answered by ticking the control labelled L&andscape and
                // then pressing OK, both found by their texts.
                window.Click("PrintSetButton", form =>
                {
                    ((RadioButton)All(form).First(c => c.Text == "L&andscape")).Checked = true;
                    ((Button)All(form).First(c => c.Text == "OK")).PerformClick();
                });
                bool landscape = false;
                // Only the preview's page settings are read, and the preview dialog is then
                // closed.
                window.Click("PrintViewButton", form => { landscape = ((PrintPreviewDialog)form).Document.DefaultPageSettings.Landscape; form.Close(); });
                Assert.True(landscape);
            }
        }

        [Fact]
        public void PrintSendsTheTitleAndTheGridToThePrinter()
        {
            // The printout is looked for as a new PDF in the PDF folder under the user profile.
            // PDFs that were there before the print are ignored.
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "PDF"));
            folder.Create();
            List<string> before = folder.GetFiles("*.pdf").Select(f => f.Name).ToList();
            using (Window window = new Window(Window.Saved))
            {
                window.Click("PrintButton");
                string text = "";
                // Polls every half second for up to 60 seconds, until a new PDF's text contains
                // the last bracket's label.
                for (int i = 0; i < 120 && !text.Contains("过期60天以上"); i++)
                {
                    Thread.Sleep(500);
                    FileInfo pdf = folder.GetFiles("*.pdf").FirstOrDefault(f => !before.Contains(f.Name));
                    if (pdf != null) text = PdfText(pdf.FullName);
                }
                Assert.Contains("帐龄分析", text);
                Assert.Contains("0-29天", text);
                Assert.Contains("30-59天", text);
                Assert.Contains("过期60天以上", text);
            }
        }

        [Fact]
        public void PreviewShowsThePrintedPages()
        {
            PreviewPageInfo page = Assert.Single(PreviewPages(Window.Saved));
            Bitmap image = (Bitmap)page.Image; //100 pixels an inch: nothing above the 1-inch top margin
            // A pixel counts as blank when its red channel is above 128.
            Assert.True(Enumerable.Range(0, 100).All(y => Enumerable.Range(0, image.Width).All(x => image.GetPixel(x, y).R > 128)));
            // 60 brackets, with start days 0, 10, …, 590, must not fit on one page, so the preview
            // has to run to more than one page.
            string sixtyBrackets = "<ZENLEREX>" + string.Concat(Enumerable.Range(0, 60).Select(i => "<GridDataTable><BillAgeID>" + (i + 1)
                + "</BillAgeID><StartDays>" + i * 10 + "</StartDays><EndDays>" + (i * 10 + 9) + "</EndDays><SEDays>x</SEDays></GridDataTable>")) + "</ZENLEREX>";
            Assert.True(PreviewPages(sixtyBrackets).Length > 1);
        }

        private static PreviewPageInfo[] PreviewPages(string data)
        {
            using (Window window = new Window(data))
            {
                PrintDocument document = null;
                // The preview's document is taken and printed again through a
                // PreviewPrintController to obtain the page images.
                window.Click("PrintViewButton", form => { document = ((PrintPreviewDialog)form).Document; form.Close(); });
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();
                Assert.Equal("帐龄分析", document.DocumentName);
                return preview.GetPreviewPageInfo();
            }
        }

        [Fact]
        public void HelpButtonAndF1ShowTheHelpText()
        {
            using (Window window = new Window(Window.Saved))
            {
                window.Click("SysHelpButton");
                window.Key(window.Grid, Keys.F1);
                // The button and F1 must each show the help text, which begins with 帐龄分析设置, and
                // the grid must stay unchanged.
                Assert.Equal(2, window.Messages.Count(m => m.StartsWith("帐龄分析设置")));
                Assert.Equal("1,0,0-29天,0,29", window.Row(1));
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

        private static IEnumerable<Control> All(Control parent)
        {
            // Lists every descendant control depth first, each control followed by its own
            // children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static string PdfText(string file)
        {
            // With "-" as the output, pdftotext writes the extracted text to standard output,
            // which is read here as UTF-8.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            using (Process process = Process.Start(start))
                return process.StandardOutput.ReadToEnd();
        }
    }
}
