/*
 * Lets the user drag a control with the mouse to move it, or drag one of its edges to resize it
 * while keeping the width-to-height ratio of changeSize. The constructor hooks the control's mouse
 * events. MouseDown records the pointer, the bounds and the ratio and picks a drag area. MouseMove
 * sets the cursor and builds new bounds from those recorded values, and MouseUp ends the drag. The
 * bounds are clamped by LimitArea and passed to MainForm.SetImageRect on the parent's parent
 * instead of being set on the control here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GTRIP
{
    class DAndDChanger
    {
        /// <summary>
        /// Size bounds in pixels for both dimensions; MAX_SIZE also bounds position, keeping the
        /// rectangle inside -4000..4000 on each axis.
        /// </summary>
        const int MIN_SIZE = 4;
        const int MAX_SIZE = 4000;

        /// <summary>
        /// Thickness in pixels of the band inside each side of the control where a press starts a
        /// resize instead of a move.
        /// </summary>
        const int AREA_WIDTH = 6;
        /// <summary>
        /// Bit flags, so edges can be combined with | and tested with ChkDAndDArea; testing against
        /// Resize matches any of the four edges.
        /// </summary>
        enum DAndDArea
        {
            None = 0,
            Top = 1,
            Bottom = 2,
            Left = 4,
            Right = 8,
            Move = 16,
            Resize = Top | Bottom | Left | Right,
            All = Top | Bottom | Left | Right | Move,
        }

        Control changeCtrl;
        Control parentCtrl;
        /// <summary>
        /// Reference size whose width/height ratio every resize and clamp preserves; it is read
        /// from the control at construction and is public, so callers can replace it.
        /// </summary>
        public Size changeSize;
        public Size parentSize;
        Cursor defaultCursor;
        DAndDArea lastMouseDownArea;
        /// <summary>
        /// Bounds, pointer position (in control coordinates), ratio and area captured at MouseDown;
        /// each MouseMove during the drag computes from these rather than from the control's bounds
        /// left by earlier moves.
        /// </summary>
        Rectangle lastMouseDownRectange;
        Point lastMouseDownPoint;
        float lastMouseDownRate;

        /// <summary>
        /// Uses the control's current Parent, so the control must already be parented or reading
        /// parent.ClientSize in the other constructor throws.
        /// </summary>
        public DAndDChanger(Control ctrl)
            : this(ctrl, ctrl.Parent)
        {
        }

        public DAndDChanger(Control ctrl, Control parent)
        {
            changeCtrl = ctrl;
            parentCtrl = parent;
            changeSize = ctrl.Size;
            parentSize = parent.ClientSize;

            defaultCursor = ctrl.Cursor;

            changeCtrl.MouseDown += changeCtrl_MouseDown;
            changeCtrl.MouseMove += changeCtrl_MouseMove;
            changeCtrl.MouseUp += changeCtrl_MouseUp;
        }

        void changeCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            lastMouseDownPoint = e.Location;
            lastMouseDownRectange.Location = changeCtrl.Location;
            lastMouseDownRectange.Size = changeCtrl.Size;
            // The ratio comes from changeSize, not from the control's current size, so a control
            // already distorted is pulled back to the reference proportions.
            lastMouseDownRate = (float)changeSize.Width / changeSize.Height;

            lastMouseDownArea = GetDAndDArea(e.Location);
            // Capturing the mouse keeps MouseMove and MouseUp arriving here even when the pointer
            // leaves the control mid-drag.
            if (lastMouseDownArea != DAndDArea.None)
                changeCtrl.Capture = true;
        }

        void changeCtrl_MouseMove(object sender, MouseEventArgs e)
        {
            // While a button is held the area chosen at MouseDown is kept, so leaving the edge
            // band mid-drag does not turn a resize into a move; with no button the area under the
            // pointer only drives the cursor.
            DAndDArea area = lastMouseDownArea;
            if (e.Button == MouseButtons.None)
                area = GetDAndDArea(e.Location);

            switch (area)
            {
                case DAndDArea.Top | DAndDArea.Left:
                case DAndDArea.Bottom | DAndDArea.Right:
                    changeCtrl.Cursor = Cursors.SizeNWSE;
                    break;
                case DAndDArea.Right | DAndDArea.Top:
                case DAndDArea.Left | DAndDArea.Bottom:
                    changeCtrl.Cursor = Cursors.SizeNESW;
                    break;
                case DAndDArea.Top:
                case DAndDArea.Bottom:
                    changeCtrl.Cursor = Cursors.SizeNS;
                    break;
                case DAndDArea.Left:
                case DAndDArea.Right:
                    changeCtrl.Cursor = Cursors.SizeWE;
                    break;
                case DAndDArea.Move:
                    changeCtrl.Cursor = Cursors.Hand;
                    break;
                default:
                    changeCtrl.Cursor = defaultCursor;
                    break;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Converts the pointer movement to parent coordinates by adding how far the
                // control itself has moved since the press. Example: pressed at e.X 10 with Left
                // 100; later the control is at Left 120 and e.X is 15, so offsetX = 15 - 10 + 120
                // - 100 = 25.
                int offsetX = e.X - lastMouseDownPoint.X + changeCtrl.Left - lastMouseDownRectange.Left;
                int offsetY = e.Y - lastMouseDownPoint.Y + changeCtrl.Top - lastMouseDownRectange.Top;
                float width = lastMouseDownRectange.Width;
                float height = lastMouseDownRectange.Height;

                if (ChkDAndDArea(area, DAndDArea.Left))
                    width -= offsetX;
                else if (ChkDAndDArea(area, DAndDArea.Right))
                    width += offsetX;

                if (ChkDAndDArea(area, DAndDArea.Top))
                    height -= offsetY;
                else if (ChkDAndDArea(area, DAndDArea.Bottom))
                    height += offsetY;

                if (width < MIN_SIZE)
                    width = MIN_SIZE;

                if (height < MIN_SIZE)
                    height = MIN_SIZE;

                // A single-edge drag sets one dimension, and the other follows from the ratio. The
                // added perpendicular flag picks which corner stays fixed. Example: ratio 2, width
                // 200 dragged right by 40 gives width 240 and height 120; with Top added, the left
                // and bottom edges stay put.
                if (ChkDAndDArea(area, DAndDArea.Resize))
                {
                    switch (area)
                    {
                        case DAndDArea.Left:
                            area |= DAndDArea.Bottom;
                            height = width / lastMouseDownRate;
                            break;
                        case DAndDArea.Right:
                            area |= DAndDArea.Top;
                            height = width / lastMouseDownRate;
                            break;
                        case DAndDArea.Top:
                            area |= DAndDArea.Left;
                            width = height * lastMouseDownRate;
                            break;
                        case DAndDArea.Bottom:
                            area |= DAndDArea.Right;
                            width = height * lastMouseDownRate;
                            break;
                    }
                }

                // Starts from the control's current bounds, so any coordinate the branches below
                // don't set keeps its present value.
                RectangleF rect = new Rectangle(changeCtrl.Location, changeCtrl.Size);

                if (ChkDAndDArea(area, DAndDArea.Move))
                {
                    rect.X = lastMouseDownRectange.Left + offsetX;
                    rect.Y = lastMouseDownRectange.Top + offsetY;
                }
                else if (ChkDAndDArea(area, DAndDArea.Resize))
                {
                    if (ChkDAndDArea(area, DAndDArea.Left))
                    {
                        // Anchors the right edge: the new left is the old right minus the new
                        // width.
                        rect.X = lastMouseDownRectange.Right - width;
                        rect.Width = width;
                    }
                    if (ChkDAndDArea(area, DAndDArea.Right))
                    {
                        rect.X = lastMouseDownRectange.Left;
                        rect.Width = width;
                    }
                    if (ChkDAndDArea(area, DAndDArea.Top))
                    {
                        rect.Y = lastMouseDownRectange.Bottom - height;
                        rect.Height = height;
                    }
                    if (ChkDAndDArea(area, DAndDArea.Bottom))
                    {
                        rect.Y = lastMouseDownRectange.Top;
                        rect.Height = height;
                    }
                }
                LimitArea(ref rect);

                // Only reports a change when the clamped bounds differ; the cast throws unless the
                // parent's parent is a MainForm.
                if (changeCtrl.Location != rect.Location || changeCtrl.Size != rect.Size)
                {
                    MainForm mainForm = (MainForm)parentCtrl.Parent;
                    mainForm.SetImageRect(rect);
                }
            }
        }

        void changeCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing the area makes later button-held moves use None, which leaves the rectangle
            // at the control's current bounds.
            lastMouseDownArea = DAndDArea.None;
            changeCtrl.Capture = false;
        }


        /// <summary>
        /// Clamps size first, then position, using the same code as LimitSize followed by LimitPos.
        /// Each size clamp recomputes the other side from the ratio. Example: ratio 2, width 5000
        /// gives width 4000 and height 2000.
        /// </summary>
        public void LimitArea(ref RectangleF rect)
        {
            float mWH = (float)changeSize.Width / changeSize.Height;

            //min size
            if (rect.Width < MIN_SIZE)
            {
                rect.Width = MIN_SIZE;
                // With a ratio above 1 this height can fall below MIN_SIZE, and the next check
                // then widens the rectangle again.
                rect.Height = rect.Width / mWH;
            }
            if (rect.Height < MIN_SIZE)
            {
                rect.Height = MIN_SIZE;
                rect.Width = rect.Height * mWH;
            }

            //max size
            if (rect.Width > MAX_SIZE)
            {
                rect.Width = MAX_SIZE;
                rect.Height = rect.Width / mWH;
            }
            if (rect.Height > MAX_SIZE)
            {
                rect.Height = MAX_SIZE;
                rect.Width = rect.Height * mWH;
            }

            if (rect.X < -MAX_SIZE)
            {
                rect.X = -MAX_SIZE;
            }

            if (rect.Y < -MAX_SIZE)
            {
                rect.Y = -MAX_SIZE;
            }

            // Uses the already clamped width, so the right edge ends at MAX_SIZE at most.
            if (rect.X > MAX_SIZE - rect.Width)
            {
                rect.X = MAX_SIZE - rect.Width;
            }
            if (rect.Y > MAX_SIZE - rect.Height)
            {
                rect.Y = MAX_SIZE - rect.Height;
            }
        }
        /// <summary>
        /// Only the size half of LimitArea, with the same ratio-preserving order of checks.
        /// </summary>
        public void LimitSize(ref RectangleF rect)
        {
            float mWH = (float)changeSize.Width / changeSize.Height;

            //min size
            if (rect.Width < MIN_SIZE)
            {
                rect.Width = MIN_SIZE;
                rect.Height = rect.Width / mWH;
            }
            if (rect.Height < MIN_SIZE)
            {
                rect.Height = MIN_SIZE;
                rect.Width = rect.Height * mWH;
            }

            //max size
            if (rect.Width > MAX_SIZE)
            {
                rect.Width = MAX_SIZE;
                rect.Height = rect.Width / mWH;
            }
            if (rect.Height > MAX_SIZE)
            {
                rect.Height = MAX_SIZE;
                rect.Width = rect.Height * mWH;
            }
        }
        /// <summary>
        /// Only the position half of LimitArea; it does not change width or height.
        /// </summary>
        public void LimitPos(ref RectangleF rect)
        {
            if (rect.X < -MAX_SIZE)
            {
                rect.X = -MAX_SIZE;
            }

            if (rect.Y < -MAX_SIZE)
            {
                rect.Y = -MAX_SIZE;
            }

            if (rect.X > MAX_SIZE - rect.Width)
            {
                rect.X = MAX_SIZE - rect.Width;
            }
            if (rect.Y > MAX_SIZE - rect.Height)
            {
                rect.Y = MAX_SIZE - rect.Height;
            }
        }

        bool ChkDAndDArea(DAndDArea area, DAndDArea flg)
        {
            // True when any bit of flg is set in area, so a combined area matches each of its
            // edges.
            return (area & flg) != DAndDArea.None;
        }

        /// <summary>
        /// Classifies a point in control coordinates. Corner hits collapse to one edge (top-left to
        /// Top, bottom-left to Left, bottom-right to Bottom, top-right to Right), and a point on no
        /// edge means Move. Example on a 100x50 control: (3,20) gives Left, (3,3) gives Top, and
        /// (50,25) gives Move.
        /// </summary>
        DAndDArea GetDAndDArea(Point pt)
        {
            DAndDArea area = DAndDArea.None;

            if (pt.Y  < AREA_WIDTH)
                area |= DAndDArea.Top;
            else if (pt.Y > changeCtrl.Height - AREA_WIDTH)
                area |= DAndDArea.Bottom;
            if (pt.X < AREA_WIDTH)
                area |= DAndDArea.Left;
            else if (pt.X > changeCtrl.Width - AREA_WIDTH)
                area |= DAndDArea.Right;

            if (area == (DAndDArea.Top | DAndDArea.Left))
                area = DAndDArea.Top;
            else if (area == (DAndDArea.Bottom | DAndDArea.Left))
                area = DAndDArea.Left;
            else if (area == (DAndDArea.Bottom | DAndDArea.Right))
                area = DAndDArea.Bottom;
            else if (area == (DAndDArea.Top | DAndDArea.Right))
                area = DAndDArea.Right;

            if (area == DAndDArea.None)
                area |= DAndDArea.Move;

            return area;
        }
    }
}
