/*
 * Picks a font family and a whole point size for a starting font, keeping that font's style. The
 * constructor sets the size bounds to 5 and 12. Callers then adjust NoShowFontName, MinSize and
 * MaxSize and call InitData, which fills both lists and selects the starting font. Each selection
 * change in either list builds a new Font into SelectFont and the sample label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 字体设置: picks a font family and a whole point size between MinSize and MaxSize, keeping the
    /// style of the font it starts from. Set NoShowFontName, MinSize and MaxSize, then call InitData
    /// before showing; SelectFont holds the choice.
    /// </summary>
    public class UserFontDialog1 : Form
    {
        private readonly Font m_Font;
        private readonly List<string> m_NoShowFontName = new List<string>();
        private ListBox lstName;
        private ListBox lstSize;
        protected Label lblSample;
        private Button btnOk;
        private Button btnCancel;

        public UserFontDialog1(Font font)
        {
            m_Font = font ?? Control.DefaultFont;
            MinSize = 5;
            MaxSize = 12;
            InitializeComponent();
        }

        /// <summary>Font family names left out of the list.</summary>
        public List<string> NoShowFontName
        {
            get { return m_NoShowFontName; }
        }

        public int MinSize { get; set; }

        public int MaxSize { get; set; }

        public Font SelectFont { get; private set; }

        public void InitData()
        {
            lstName.Items.Clear();
            foreach (FontFamily family in FontFamily.Families)
            {
                // Families sharing a name are listed once, and names in NoShowFontName are left
                // out.
                if (!m_NoShowFontName.Contains(family.Name) && !lstName.Items.Contains(family.Name))
                    lstName.Items.Add(family.Name);
            }
            if (!lstName.Items.Contains(m_Font.FontFamily.Name) && !m_NoShowFontName.Contains(m_Font.FontFamily.Name))
                lstName.Items.Insert(0, m_Font.FontFamily.Name);
            // If MinSize exceeds MaxSize, the size list stays empty, UpdateFont returns early, and
            // SelectFont stays null.
            lstSize.Items.Clear();
            for (int i = MinSize; i <= MaxSize; i++)
                lstSize.Items.Add(i);

            // The starting size is rounded, then clamped into range: 14.25 with bounds 5 to 12
            // gives 12, and 10.5 rounds to even, giving 10.
            int size = Math.Max(MinSize, Math.Min(MaxSize, (int)Math.Round(m_Font.Size)));
            lstName.SelectedItem = m_Font.FontFamily.Name;
            if (lstName.SelectedIndex < 0 && lstName.Items.Count > 0)
                lstName.SelectedIndex = 0;
            lstSize.SelectedItem = size;
            UpdateFont();
        }

        private void UpdateFont()
        {
            if (lstName.SelectedItem == null || lstSize.SelectedItem == null)
                return;
            SelectFont = new Font((string)lstName.SelectedItem, (int)lstSize.SelectedItem, m_Font.Style);
            lblSample.Font = SelectFont;
        }

        private void InitializeComponent()
        {
            lstName = new ListBox { Location = new Point(12, 12), Size = new Size(180, 160) };
            lstSize = new ListBox { Location = new Point(200, 12), Size = new Size(60, 160) };
            lblSample = new Label { Location = new Point(12, 180), Size = new Size(248, 40), Text = "行情 AaBb 123", BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter };
            btnOk = new Button { Location = new Point(104, 228), Size = new Size(75, 23), Text = "确定", DialogResult = DialogResult.OK };
            btnCancel = new Button { Location = new Point(185, 228), Size = new Size(75, 23), Text = "取消", DialogResult = DialogResult.Cancel };
            lstName.SelectedIndexChanged += (s, e) => UpdateFont();
            lstSize.SelectedIndexChanged += (s, e) => UpdateFont();
            Controls.AddRange(new Control[] { lstName, lstSize, lblSample, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(272, 262);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "字体设置";
        }
    }
}
