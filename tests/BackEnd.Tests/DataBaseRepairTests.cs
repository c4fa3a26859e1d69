/*
 * xUnit tests drive the DataBaseRepair controls without a real mouse: helpers call their protected
 * On... handlers by reflection, read private fields such as images, pic and txt, and check which
 * of three frames is shown. The shown frame is told by the colour of pixel (1, 1), which the
 * button tests require to differ across frames. Test parallelization is disabled for the whole
 * assembly.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataBaseRepair;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    public class DataBaseRepairTests
    {
        private const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;

        // Calls a protected On... handler as Windows Forms does when the mouse acts on the control.
        private static void On(Control control, string handler, EventArgs e)
        {
            // GetMethod matches on the argument's runtime type, so a MouseEventArgs selects the
            // overload taking MouseEventArgs rather than EventArgs.
            control.GetType().GetMethod(handler, Hidden, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        private static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        private static IList Frames(Control control)
        {
            object images = Field<object>(control, "images");
            // The private images field holds an object whose Images property is cast to IList; an
            // ImageList's image collection satisfies that.
            return (IList)images.GetType().GetProperty("Images").GetValue(images, null);
        }

        private static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(1, 1);
        }

        // The frame shown, told by its colour, as ImageList hands out copies.
        private static int Shown(Control control, Image image)
        {
            IList frames = Frames(control);
            for (int i = 0; i < frames.Count; i++)
            {
                // Returns the first index whose colour matches, or -1 when none does.
                if (Pixel((Image)frames[i]) == Pixel(image))
                    return i;
            }
            return -1;
        }

        [Theory]
        [InlineData(typeof(CloseButton), 29, 17)]
        [InlineData(typeof(MinimizeButton), 28, 17)]
        [InlineData(typeof(MaxButton), 28, 17)]
        [InlineData(typeof(TextButton), 120, 30)]
        [InlineData(typeof(TextSmallButton), 55, 22)]
        public void ButtonsShowTheirStatesAndRaiseButtonClickOnAReleaseInside(Type type, int width, int height)
        {
            Control button = (Control)Activator.CreateInstance(type);
            new Form().Controls.Add(button);   // Mono sizes an AutoSize picture once it has a parent
            Func<Image> image = () => (Image)type.GetProperty("Image").GetValue(button, null);
            int clicks = 0;
            type.GetEvent("ButtonClick").AddEventHandler(button, new EventHandler((s, e) => { Assert.Same(button, s); clicks++; }));
            IList frames = Frames(button);
            Assert.Equal(3, frames.Count);
            // width and height come from the InlineData rows; both the first frame and the control
            // itself must have that size.
            Assert.Equal(new Size(width, height), ((Image)frames[0]).Size);
            Assert.Equal(new Size(width, height), button.Size);
            Assert.Equal(3, new[] { Pixel((Image)frames[0]), Pixel((Image)frames[1]), Pixel((Image)frames[2]) }.Distinct().Count());
            Assert.Equal(0, Shown(button, image()));

            // Entering gives frame 1, and a right press leaves it there. A left press gives frame
            // 2, and leaving returns to frame 0 even while the button is held.
            On(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(1, Shown(button, image()));
            On(button, "OnMouseDown", Mouse(MouseButtons.Right, 3, 3));
            Assert.Equal(1, Shown(button, image()));
            On(button, "OnMouseDown", Mouse(MouseButtons.Left, 3, 3));
            Assert.Equal(2, Shown(button, image()));
            On(button, "OnMouseLeave", EventArgs.Empty);
            Assert.Equal(0, Shown(button, image()));

            // A right release keeps the pressed frame. A left release at width + 5, outside the
            // control, resets to frame 0 without a click. Only the left release inside raises
            // ButtonClick, and frame 0 is shown afterwards.
            On(button, "OnMouseDown", Mouse(MouseButtons.Left, 3, 3));
            On(button, "OnMouseUp", Mouse(MouseButtons.Right, 3, 3));
            Assert.Equal(2, Shown(button, image()));
            On(button, "OnMouseUp", Mouse(MouseButtons.Left, width + 5, 3));
            Assert.Equal(0, Shown(button, image()));
            Assert.Equal(0, clicks);
            On(button, "OnMouseUp", Mouse(MouseButtons.Left, 3, 3));
            Assert.Equal(0, Shown(button, image()));
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void MaxButtonRefillsItsFramesOnlyForStatusOne()
        {
            MaxButton button = new MaxButton();
            object first = Frames(button)[0];
            // Status 0 keeps the same frame objects. Status 1 replaces them with three new frames,
            // and the first of these has the same colour as before.
            button.changeStatus(0);
            Assert.Same(first, Frames(button)[0]);
            button.changeStatus(1);
            Assert.Equal(3, Frames(button).Count);
            Assert.NotSame(first, Frames(button)[0]);
            Assert.Equal(Pixel((Image)first), Pixel((Image)Frames(button)[0]));
        }

        [Theory]
        [InlineData(typeof(TextButton))]
        [InlineData(typeof(TextSmallButton))]
        public void MakeTransparentKeysTheShownFrameAndEachLaterOneUntilEmpty(Type type)
        {
            Control button = (Control)Activator.CreateInstance(type);
            Action<Color> makeTransparent = c => type.GetMethod("MakeTransparent").Invoke(button, new object[] { c });
            Func<byte> alpha = () => Pixel((Image)type.GetProperty("Image").GetValue(button, null)).A;
            Color hover = Pixel((Image)Frames(button)[1]);

            // Keying the hover colour while frame 0 is shown and then passing Color.Empty leaves
            // the hover frame opaque once entered.
            makeTransparent(hover);
            makeTransparent(Color.Empty);
            On(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(255, alpha());

            On(button, "OnMouseLeave", EventArgs.Empty);
            // With the same key the normal frame stays opaque, since its colour differs, but the
            // hover frame turns transparent when it is shown next.
            makeTransparent(hover);
            Assert.Equal(255, alpha());
            On(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(0, alpha());

            makeTransparent(Pixel((Image)Frames(button)[2]));
            On(button, "OnMouseDown", Mouse(MouseButtons.Left, 3, 3));
            Assert.Equal(0, alpha());
        }

        [Fact]
        public void TextPicButtonCutsItsFramesCentresItsTextAndRaisesClickFromItsParts()
        {
            TextPicButton button = new TextPicButton();
            PictureBox pic = Field<PictureBox>(button, "pic");
            Label txt = Field<Label>(button, "txt");
            object sender = null;
            button.Click += (s, e) => sender = s;

            // After OnLoad there are three button-sized frames. Assert.Same requires pic.Image to
            // be the very first frame object held in the list.
            On(button, "OnLoad", EventArgs.Empty);
            Assert.Equal(3, Frames(button).Count);
            Assert.Equal(button.Size, ((Image)Frames(button)[0]).Size);
            Assert.Same(Frames(button)[0], pic.Image);

            button.Text = "Export";
            Assert.Equal("Export", txt.Text);
            // The label is centred with integer halves: a 100 by 30 button and a 40 by 12 label
            // put it at (30, 9).
            Assert.Equal(new Point((button.Width - txt.Width) / 2, (button.Height - txt.Height) / 2), txt.Location);

            // Mouse events on either child switch the picture's frame, and a click on either is
            // raised as the button's own Click with the button as sender.
            On(txt, "OnMouseEnter", EventArgs.Empty);
            Assert.Same(Frames(button)[1], pic.Image);
            On(pic, "OnMouseDown", Mouse(MouseButtons.Left, 3, 3));
            Assert.Same(Frames(button)[2], pic.Image);
            On(pic, "OnMouseLeave", EventArgs.Empty);
            Assert.Same(Frames(button)[0], pic.Image);

            On(txt, "OnClick", EventArgs.Empty);
            Assert.Same(button, sender);
            sender = null;
            On(pic, "OnClick", EventArgs.Empty);
            Assert.Same(button, sender);

            // Assigning a strip three button-heights tall re-cuts the frames, so the red pixel at
            // (1, 1) ends up in the frame shown. ToArgb is compared because Color equality also
            // compares names, and GetPixel gives an unnamed colour.
            Bitmap strip = new Bitmap(button.Width, button.Height * 3);
            strip.SetPixel(1, 1, Color.Red);
            button.BackgroundImage = strip;
            Assert.Equal(3, Frames(button).Count);
            Assert.Equal(Color.Red.ToArgb(), Pixel(pic.Image).ToArgb());
        }

        [Fact]
        public void TitlePanelShowsTheCaptionAndDragsItsFormUntilRelease()
        {
            Form form = new Form { Text = "Caption", Location = new Point(100, 50) };
            TitlePanel panel = new TitlePanel();
            form.Controls.Add(panel);
            On(panel, "OnLoad", EventArgs.Empty);
            Assert.Equal("Caption", Field<Label>(panel, "txt").Text);

            // A move with no button held leaves the form alone. A left press at (10, 5) and a move
            // to (14, 8) shift it by (4, 3), from (100, 50) to (104, 53), and moves after the
            // release leave it there.
            On(panel, "OnMouseMove", Mouse(MouseButtons.None, 30, 30));
            Assert.Equal(new Point(100, 50), form.Location);
            On(panel, "OnMouseDown", Mouse(MouseButtons.Left, 10, 5));
            On(panel, "OnMouseMove", Mouse(MouseButtons.Left, 14, 8));
            Assert.Equal(new Point(104, 53), form.Location);
            On(panel, "OnMouseUp", Mouse(MouseButtons.Left, 14, 8));
            On(panel, "OnMouseMove", Mouse(MouseButtons.None, 30, 30));
            Assert.Equal(new Point(104, 53), form.Location);
        }
    }
}
