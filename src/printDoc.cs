/*
 * OnBeginPrint splits the text into lines and resets the cursor once per print job. Each
 * OnPrintPage call then draws from that cursor down the margin box, and asks for another page
 * while lines remain.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace NORBEDOR
{
    /// <summary>
    /// Prints TextToPrint in PrinterFont, line after line, over as many pages as it needs.
    /// </summary>
    class printDoc : PrintDocument
    {
        public Font PrinterFont;
        public string TextToPrint;
        string[] lines;
        int nextLine;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            lines = (TextToPrint ?? "").Replace("\r", "").Split('\n');
            nextLine = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            float lineHeight = PrinterFont.GetHeight(e.Graphics);
            float top = e.MarginBounds.Top;
            // A line is drawn only if it fits whole above the bottom margin. A null text becomes
            // one empty line.
            while (nextLine < lines.Length && top + lineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(lines[nextLine], PrinterFont, Brushes.Black, e.MarginBounds.Left, top);
                top += lineHeight;
                nextLine++;
            }
            e.HasMorePages = nextLine < lines.Length;
        }
    }
}
