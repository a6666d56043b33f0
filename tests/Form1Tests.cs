/*
 * Tests for the PDF output. The first test drives the demo form both with and without ASCII85, and
 * the second calls clsPDFCreator directly to check coordinates, right alignment and escaping. Read
 * decodes any ASCII85 streams first, so both tests search the same plain text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace ClassePDFplus.Tests
{
    public class Form1Tests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PressToStartWritesTheTwoPageDemo(bool ascii85)
        {
            var form = My.MyProject.Forms.Form1;
            form.Show();
            form.chkASCII85.Checked = ascii85;
            form.Command1.PerformClick();
            string path = Path.Combine(My.MyProject.Application.Info.DirectoryPath, "Demo.pdf"), pdf = Read(path);

            // The raw file contains the literal text only when the streams are not encoded.
            Assert.Equal(ascii85, !File.ReadAllText(path).Contains("Quatanix"));
            Assert.Contains("/Title (Demo Report)", pdf);
            Assert.Contains("/Count 2", pdf);
            for (int page = 1; page <= 2; page++)
            {
                for (int line = 1; line <= 3; line++)
                {
                    Assert.Contains("(Quatanix" + line + "  in Page " + page + " ) Tj", pdf);
                }
            }

            // Il piè di pagina, definito dopo le due pagine, raggiunge entrambe
            Assert.Contains("(di 2) Tj", pdf);
            // Each page lists exactly two content streams: its own and the footer shared by all
            // pages.
            Assert.Equal(2, Regex.Matches(pdf, @"/Contents \[\d+ 0 R \d+ 0 R\]").Count);
            Assert.Matches(@"^\d+[.,]\d\d$", form.lblEnd.Text);
            Assert.True(form.Command1.Enabled);
            form.Close();
        }

        [Fact]
        public void TextIsPlacedFromTheTopLeftRightAlignedAndEscaped()
        {
            string path = Path.GetTempFileName(), text = @"W(i)\ ";
            var creator = new clsPDFCreator { Margin = 1f };
            creator.InitPDFFile(path);
            creator.LoadFont("F", "Times New Roman", clsPDFCreator.pdfFontStyle.pdfNormal);
            creator.BeginPage();
            creator.DrawText(18f, 0.5f, text, "F", 10f, clsPDFCreator.pdfTextAlign.pdfAlignRight, 0f);
            creator.EndPage();
            creator.ClosePDFFile();
            string pdf = Read(path);
            File.Delete(path);

            double[] widths = Regex.Match(pdf, @"/Widths \[(.*?)\]").Groups[1].Value.Split(' ').Select(Number).ToArray();
            Match place = Regex.Match(pdf, @"1 0 0 1 (\S+) (\S+) Tm \(W\\\(i\\\)\\\\ \) Tj");
            Assert.True(place.Success);
            Assert.True(widths['W' - 32] > widths['i' - 32]);
            // Margin 1 plus X 18 puts the right edge at 19 cm, about 538.58 points. The start
            // position plus the summed widths scaled by 10/1000 must land there.
            Assert.Equal(19 * 72 / 2.54, Number(place.Groups[1].Value) + text.Sum(c => widths[c - 32]) * 10 / 1000, 2);
            Assert.Equal(841.89 - 1.5 * 72 / 2.54, Number(place.Groups[2].Value), 2);
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        // Il PDF come testo Latin-1, con i flussi ASCII85 decodificati
        private static string Read(string path)
        {
            string pdf = File.ReadAllText(path, Encoding.GetEncoding("ISO-8859-1"));
            // The lazy match stops at the first "~>", and the ASCII85 alphabet never contains '~'.
            // The filter entry is removed, so encoded and plain files give the same text.
            return Regex.Replace(pdf, @"/Filter /ASCII85Decode >>\nstream\n(.*?)~>", m => ">>\nstream\n" + DecodeASCII85(m.Groups[1].Value), RegexOptions.Singleline);
        }

        private static string DecodeASCII85(string text)
        {
            var result = new StringBuilder();
            // 'z' is the shorthand for a zero group, so it is expanded to five '!' before
            // decoding.
            text = text.Replace("z", "!!!!!");
            for (int i = 0; i < text.Length; i += 5)
            {
                int count = Math.Min(5, text.Length - i);
                long value = 0;
                for (int j = 0; j < 5; j++)
                {
                    // A short final group is padded with 'u' (84). long is used because five
                    // base-85 digits can exceed the uint range.
                    value = value * 85 + (j < count ? text[i + j] - '!' : 84);
                }

                // A group of n characters yields n − 1 bytes, taken from the highest byte down.
                for (int j = 0; j < count - 1; j++)
                {
                    result.Append((char)(value >> (24 - 8 * j) & 255));
                }
            }

            return result.ToString();
        }
    }
}
