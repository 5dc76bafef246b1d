/*
 * Drives DAndDChanger through a MainForm and through a bare control. Mouse events are raised by
 * calling the protected Control handlers through reflection, so no window has to be shown. The
 * tests then compare the resulting Bounds, or the rectangles passed to the Limit methods, with
 * exact values.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GTRIP;
using Xunit;

public class MainFormTests
{
    /// <summary>
    /// Looks up the non-public instance method, for example OnMouseDown, on Control and invokes it
    /// with a one-click event at the given point and zero wheel delta.
    /// </summary>
    static void Raise(Control ctrl, string szEvent, MouseButtons button, int x, int y)
    {
        typeof(Control).GetMethod("On" + szEvent, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(ctrl, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
    }

    /// <summary>
    /// One down, one move and one up with the left button, so each drag changes the bounds in a
    /// single step.
    /// </summary>
    static void Drag(Control ctrl, Point from, Point to)
    {
        Raise(ctrl, "MouseDown", MouseButtons.Left, from.X, from.Y);
        Raise(ctrl, "MouseMove", MouseButtons.Left, to.X, to.Y);
        Raise(ctrl, "MouseUp", MouseButtons.Left, to.X, to.Y);
    }

    [Fact]
    public void DraggingTheImageMovesItAndDraggingAnEdgeResizesItKeepingItsAspect()
    {
        using (MainForm form = new MainForm())
        {
            // The first child of the form is the platen panel, and its first child is the image
            // box, as MainForm adds them.
            Control image = form.Controls[0].Controls[0];
            Assert.Equal(new Rectangle(100, 120, 200, 160), image.Bounds);

            // The press is away from every edge, so the box moves by (30, 20) from 100,120 to
            // 130,140 and keeps its size.
            Drag(image, new Point(100, 80), new Point(130, 100));
            Assert.Equal(new Rectangle(130, 140, 200, 160), image.Bounds);

            // the right edge: 40 wider, the height follows at 200:160, left and bottom stay
            Drag(image, new Point(198, 80), new Point(238, 80));
            // 240 × 160 / 200 = 192 high; the bottom stays at 140 + 160 = 300, so the top is 300 −
            // 192 = 108.
            Assert.Equal(new Rectangle(130, 108, 240, 192), image.Bounds);

            // the top edge: 16 taller, the width follows, right and bottom stay
            Drag(image, new Point(100, 2), new Point(100, -14));
            // 192 + 16 = 208 high and 208 × 200 / 160 = 260 wide; the right edge stays at 130 +
            // 240 = 370, so left is 110, and the bottom stays at 300, so top is 92.
            Assert.Equal(new Rectangle(110, 92, 260, 208), image.Bounds);
        }
    }

    [Fact]
    public void LimitsKeepTheSizeFrom4To4000AndThePositionWithin4000()
    {
        using (Panel parent = new Panel())
        using (Control ctrl = new Control { Size = new Size(200, 100) })
        {
            parent.Controls.Add(ctrl);
            DAndDChanger changer = new DAndDChanger(ctrl);

            RectangleF rect = new RectangleF(0, 0, 2, 1);
            // Both results come out at the control's 200:100 aspect: 2x1 grows until the short
            // side is 4, giving 8x4.
            changer.LimitSize(ref rect);
            Assert.Equal(new RectangleF(0, 0, 8, 4), rect);

            rect = new RectangleF(0, 0, 9000, 100);
            changer.LimitSize(ref rect);
            // 9000 wide is capped at 4000, and the height becomes 2000 from the control's aspect,
            // not the 100 it had.
            Assert.Equal(new RectangleF(0, 0, 4000, 2000), rect);

            rect = new RectangleF(-5000, 3990, 100, 50);
            changer.LimitPos(ref rect);
            // x is raised to −4000; y drops to 3950 so that the bottom edge, 3950 + 50, stays at
            // 4000.
            Assert.Equal(new RectangleF(-4000, 3950, 100, 50), rect);

            rect = new RectangleF(5000, -5000, 9000, 10);
            changer.LimitArea(ref rect);
            // Matches LimitSize followed by LimitPos: the size becomes 4000x2000, then x drops to
            // 0 so the right edge is 4000, and y rises to −4000.
            Assert.Equal(new RectangleF(0, -4000, 4000, 2000), rect);
        }
    }
}
