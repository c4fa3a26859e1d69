/*
 * Wires the DataBaseRepair title buttons to the window they sit in and runs it. Their ButtonClick
 * handlers minimize, toggle maximize or close the form, and the maximize button is told its new
 * status after each toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataBaseRepair;

namespace DataBaseRepairExample
{
    /// <summary>
    /// A borderless window with the title panel, its three title buttons and the three text buttons.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "DataBaseRepair controls", FormBorderStyle = FormBorderStyle.None, ClientSize = new Size(670, 120) };
            TitlePanel title = new TitlePanel();
            // The buttons sit 30 pixels apart near the right edge of the 670-pixel client area. At
            // 28 or 29 pixels wide, as the tests size them, they neither overlap nor pass the
            // edge.
            MinimizeButton min = new MinimizeButton { Location = new Point(577, 6) };
            MaxButton max = new MaxButton { Location = new Point(607, 6) };
            CloseButton close = new CloseButton { Location = new Point(637, 6) };
            title.Controls.AddRange(new Control[] { min, max, close });
            min.ButtonClick += (s, e) => form.WindowState = FormWindowState.Minimized;
            max.ButtonClick += (s, e) =>
            {
                bool maximized = form.WindowState == FormWindowState.Maximized;
                form.WindowState = maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                // maximized is read before the state changes, so this passes 0 when going back to
                // Normal and 1 when maximizing.
                max.changeStatus(maximized ? 0 : 1);
            };
            close.ButtonClick += (s, e) => form.Close();

            TextButton textButton = new TextButton { Text = "Repair", Location = new Point(20, 60) };
            TextSmallButton smallButton = new TextSmallButton { Text = "Scan", Location = new Point(160, 64) };
            TextPicButton picButton = new TextPicButton { Location = new Point(240, 58) };
            picButton.Text = "Export";
            form.Controls.AddRange(new Control[] { title, textButton, smallButton, picButton });
            Application.Run(form);
        }
    }
}
