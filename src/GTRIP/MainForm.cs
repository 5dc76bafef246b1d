using System.Drawing;
using System.Windows.Forms;

namespace GTRIP
{
    /// <summary>
    /// The main window: the printer's platen with the print image on it. No art ships, so the
    /// image is a blank coloured placeholder that DAndDChanger lets the user move and resize.
    /// </summary>
    class MainForm : Form
    {
        Panel platenPanel;
        PictureBox imageBox;

        public MainForm()
        {
            Text = "GTRIP";
            ClientSize = new Size(440, 520);

            platenPanel = new Panel();
            platenPanel.Location = new Point(20, 20);
            platenPanel.Size = new Size(400, 480);
            platenPanel.BackColor = Color.DimGray;
            Controls.Add(platenPanel);

            imageBox = new PictureBox();
            imageBox.Location = new Point(100, 120);
            imageBox.Size = new Size(200, 160);
            imageBox.BackColor = Color.SteelBlue;
            platenPanel.Controls.Add(imageBox);

            new DAndDChanger(imageBox);
        }

        public void SetImageRect(RectangleF rect)
        {
            imageBox.Bounds = Rectangle.Round(rect);
        }
    }
}
