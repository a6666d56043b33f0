/*
 * Builds a single-page-size PDF 1.4 document in memory and writes it to a file on close. Fonts are
 * registered with their measured glyph widths, then text is drawn into page streams or into named
 * object streams through the shared `current` builder. That builder must be opened with BeginPage
 * or StartObject before DrawText is called. ClosePDFFile numbers every object, adds each
 * pdfAllPages object to every page's content list, builds the cross-reference table from character
 * offsets, and writes Latin-1 bytes to the stream opened by InitPDFFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace ClassePDFplus
{
    internal class clsPDFCreator
    {
        /// <summary>
        /// The integer value of each enum member is used as an index into the static tables below,
        /// so adding a member needs a matching entry in each table.
        /// </summary>
        public enum pdfScaleMode { pdfCentimeter }

        public enum pdfPaperSize { pdfA4 }

        public enum pdfPageOrientation { pdfPortrait }

        public enum pdfFontStyle { pdfNormal, pdfItalic, pdfBoldItalic }

        public enum pdfTextAlign { pdfAlignRight }

        public enum pdfObjectType { pdfAllPages }

        // Punti per unità di misura (pdfScaleMode) e dimensioni della carta in punti (pdfPaperSize)
        private static readonly double[] Units = { 72 / 2.54 };
        /// <summary>
        /// Units holds 72/2.54, about 28.346 points per centimetre; Papers holds the sheet size in
        /// points, with the width in column 0 and the height in column 1.
        /// </summary>
        private static readonly double[,] Papers = { { 595.28, 841.89 } };

        private static readonly string[] TrueTypeStyles = { "", ",Italic", ",BoldItalic" };
        private static readonly FontStyle[] DrawingStyles = { FontStyle.Regular, FontStyle.Italic, FontStyle.Bold | FontStyle.Italic };
        /// <summary>
        /// Only these three family names can be passed to LoadFontStandard; any other name throws
        /// KeyNotFoundException there.
        /// </summary>
        private static readonly Dictionary<string, string[]> StandardFonts = new Dictionary<string, string[]>
        {
            { "Times New Roman", new[] { "Times-Roman", "Times-Italic", "Times-BoldItalic" } },
            { "Arial", new[] { "Helvetica", "Helvetica-Oblique", "Helvetica-BoldOblique" } },
            { "Courier New", new[] { "Courier", "Courier-Oblique", "Courier-BoldOblique" } }
        };

        public string Title = "";
        public pdfScaleMode ScaleMode;
        public pdfPaperSize PaperSize;
        public float Margin;
        public pdfPageOrientation Orientation;
        public bool EncodeASCII85;

        private FileStream file;
        /// <summary>
        /// Maps a font ID to its PDF dictionary text and its 224 widths in thousandths of an em,
        /// for codes 32 to 255. The widths are used for right alignment.
        /// </summary>
        private readonly Dictionary<string, (string Dict, double[] Widths)> fonts = new Dictionary<string, (string, double[])>();
        private readonly List<StringBuilder> pages = new List<StringBuilder>();
        /// <summary>
        /// Named content streams; reusing a name replaces the earlier stream.
        /// </summary>
        private readonly Dictionary<string, (pdfObjectType Type, StringBuilder Content)> objects = new Dictionary<string, (pdfObjectType, StringBuilder)>();
        /// <summary>
        /// The stream that DrawText appends to; it is null outside BeginPage/EndPage and
        /// StartObject/EndObject, and drawing there fails.
        /// </summary>
        private StringBuilder current;

        public int Pages => pages.Count;

        /// <summary>
        /// Portrait takes the width from column 0 and the height from column 1; any other
        /// orientation swaps the two.
        /// </summary>
        private double Width => Orientation == pdfPageOrientation.pdfPortrait ? Papers[(int)PaperSize, 0] : Papers[(int)PaperSize, 1];

        private double Height => Orientation == pdfPageOrientation.pdfPortrait ? Papers[(int)PaperSize, 1] : Papers[(int)PaperSize, 0];

        public void InitPDFFile(string FileName)
        {
            // FileMode.Create truncates an existing file; the stream stays open until
            // ClosePDFFile.
            file = new FileStream(FileName, FileMode.Create);
        }

        public void LoadFont(string FontID, string FontName, pdfFontStyle Style)
        {
            double[] widths = Measure(FontName, Style);
            // The base font name drops spaces and adds the style suffix, so "Times New Roman" in
            // italic becomes TimesNewRoman,Italic. Loading the same FontID again replaces the
            // earlier entry.
            fonts[FontID] = ("<< /Type /Font /Subtype /TrueType /BaseFont /" + FontName.Replace(" ", "") + TrueTypeStyles[(int)Style]
                + " /FirstChar 32 /LastChar 255 /Widths [" + string.Join(" ", Array.ConvertAll(widths, N)) + "] /Encoding /WinAnsiEncoding >>", widths);
        }

        public void LoadFontStandard(string FontID, string FontName, pdfFontStyle Style)
        {
            // The Type1 standard names need no /Widths entry, but the widths are still measured
            // from the installed font so that right alignment works.
            fonts[FontID] = ("<< /Type /Font /Subtype /Type1 /BaseFont /" + StandardFonts[FontName][(int)Style] + " /Encoding /WinAnsiEncoding >>", Measure(FontName, Style));
        }

        public void BeginPage()
        {
            current = new StringBuilder();
            pages.Add(current);
        }

        public void EndPage()
        {
            current = null;
        }

        /// <summary>
        /// The object gets its own stream, which ClosePDFFile places after all page streams. Its
        /// position among pages does not matter.
        /// </summary>
        public void StartObject(string Name, pdfObjectType Type)
        {
            current = new StringBuilder();
            objects[Name] = (Type, current);
        }

        public void EndObject()
        {
            current = null;
        }

        public void DrawText(float X, float Y, string Text, string FontID, float FontSize, pdfTextAlign Align, float Angle)
        {
            // Positions are given in scale units from the top-left corner inside the margin, and
            // PDF measures from the bottom-left. With Margin 1 and Y 0.5 on A4, y = 841.89 − 1.5 ×
            // 28.346 ≈ 799.37.
            double unit = Units[(int)ScaleMode], cos = Math.Cos(Angle * Math.PI / 180), sin = Math.Sin(Angle * Math.PI / 180), x = (X + Margin) * unit, y = Height - (Y + Margin) * unit;
            if (Align == pdfTextAlign.pdfAlignRight)
            {
                // Il testo termina in X: si arretra della sua larghezza lungo la direzione di scrittura
                double w = 0;
                foreach (char c in Text)
                {
                    // Characters outside 32–255 add no width. A font ID that was never loaded
                    // throws KeyNotFoundException here, but only when aligning right.
                    w += c >= 32 && c <= 255 ? fonts[FontID].Widths[c - 32] * FontSize / 1000 : 0;
                }

                x -= w * cos;
                y -= w * sin;
            }

            // The text matrix [cos sin −sin cos x y] rotates the baseline by Angle around (x, y);
            // at 0° it is "1 0 0 1 x y".
            current.Append("BT /" + FontID + " " + N(FontSize) + " Tf " + N(cos) + " " + N(sin) + " " + N(-sin) + " " + N(cos)
                + " " + N(x) + " " + N(y) + " Tm (" + Escape(Text) + ") Tj ET\n");
        }

        public void ClosePDFFile()
        {
            // 1 catalogo, 2 albero delle pagine, 3 Info, 4 risorse, poi font, pagine con i loro contenuti e oggetti
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", "", "<< /Title (" + Escape(Title) + ") >>", "" };
            var resources = new StringBuilder("<< /ProcSet [/PDF /Text] /Font <<");
            foreach (var font in fonts)
            {
                objs.Add(font.Value.Dict);
                resources.Append(" /" + font.Key + " " + objs.Count + " 0 R");
            }

            objs[3] = resources + " >> >>";
            string shared = "", kids = "";
            // Shared objects are numbered after all fonts and the two objects per page, in the
            // same dictionary order used when they are appended. With one font, two pages and one
            // shared object, the pages are 6 and 8, their streams 7 and 9, and the shared stream
            // 10.
            int n = objs.Count + 2 * pages.Count;
            foreach (var obj in objects.Values)
            {
                n++;
                if (obj.Type == pdfObjectType.pdfAllPages)
                {
                    shared += " " + n + " 0 R";
                }
            }

            foreach (var page in pages)
            {
                kids += " " + (objs.Count + 1) + " 0 R";
                // Before the add, objs.Count + 1 is this page's number and objs.Count + 2 is the
                // number of the content stream added on the next line.
                objs.Add("<< /Type /Page /Parent 2 0 R /Resources 4 0 R /MediaBox [0 0 " + N(Width) + " " + N(Height) + "] /Contents [" + (objs.Count + 2) + " 0 R" + shared + "] >>");
                objs.Add(Stream(page.ToString()));
            }

            foreach (var obj in objects.Values)
            {
                objs.Add(Stream(obj.Content.ToString()));
            }

            objs[1] = "<< /Type /Pages /Kids [" + kids + " ] /Count " + pages.Count + " >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder("xref\n0 " + (objs.Count + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objs.Count; i++)
            {
                // Each entry is exactly 20 bytes, as the xref format needs. The offset is
                // pdf.Length in characters, which matches bytes because the whole text is written
                // as single-byte Latin-1.
                xref.Append(pdf.Length.ToString("D10") + " 00000 n \n");
                pdf.Append(i + 1 + " 0 obj\n" + objs[i] + "\nendobj\n");
            }

            // pdf.Length is read before this append, so startxref points at the start of the
            // "xref" keyword.
            pdf.Append(xref + "trailer\n<< /Size " + (objs.Count + 1) + " /Root 1 0 R /Info 3 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n");
            byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
            file.Write(bytes, 0, bytes.Length);
            file.Close();
        }

        private string Stream(string Data)
        {
            string filter = "";
            if (EncodeASCII85)
            {
                Data = ASCII85(Data);
                filter = " /Filter /ASCII85Decode";
            }

            // /Length is taken after encoding, so it counts the ASCII85 characters when the filter
            // is applied.
            return "<< /Length " + Data.Length + filter + " >>\nstream\n" + Data + "\nendstream";
        }

        // Codifica ASCII85: 4 byte diventano 5 caratteri da '!' a 'u', 'z' per 4 byte nulli
        private static string ASCII85(string Data)
        {
            var result = new StringBuilder();
            for (int i = 0; i < Data.Length; i += 4)
            {
                int count = Math.Min(4, Data.Length - i);
                uint value = 0;
                for (int j = 0; j < 4; j++)
                {
                    // Packs up to four characters big-endian as low bytes, padding a short final
                    // group with zeros.
                    value = value << 8 | (j < count ? (byte)Data[i + j] : 0u);
                }

                // 'z' stands only for a full group of four zero bytes; a padded tail of zeros is
                // still written in long form.
                if (value == 0 && count == 4)
                {
                    result.Append('z');
                    continue;
                }

                var group = new char[5];
                for (int j = 4; j >= 0; j--)
                {
                    group[j] = (char)('!' + value % 85);
                    value /= 85;
                }

                // A partial group of n bytes writes n + 1 characters, so the single byte "A" gives
                // two characters.
                result.Append(group, 0, count + 1);
            }

            return result + "~>";
        }

        // Larghezze dei caratteri da 32 a 255 in millesimi di em, misurate sul font installato
        private static double[] Measure(string FontName, pdfFontStyle Style)
        {
            // 224 slots cover codes 32 through 255.
            var widths = new double[224];
            using (var bitmap = new Bitmap(1, 1))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontName, 1000, DrawingStyles[(int)Style], GraphicsUnit.Pixel))
            using (var format = new StringFormat(StringFormat.GenericTypographic))
            {
                // Measuring a 1000-pixel font gives widths directly in thousandths of an em.
                // GenericTypographic drops layout padding, and MeasureTrailingSpaces keeps the
                // space from measuring as zero.
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                for (int i = 0; i < widths.Length; i++)
                {
                    widths[i] = Math.Round(graphics.MeasureString(((char)(i + 32)).ToString(), font, PointF.Empty, format).Width);
                }
            }

            return widths;
        }

        private static string Escape(string Text)
        {
            // Backslashes are doubled first; otherwise the backslashes added before parentheses
            // would be doubled too.
            return Text.Replace(@"\", @"\\").Replace("(", @"\(").Replace(")", @"\)");
        }

        private static string N(double Value)
        {
            // Prints at most three decimals with a dot and no trailing zeros, for example 28.346
            // or 10.
            return Value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
