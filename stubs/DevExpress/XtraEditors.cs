// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // An editor: a WinForms control hosted inside, with its settings in Properties and its value in EditValue.
    public abstract class BaseEdit : Control
    {
        readonly RepositoryItem properties;
        protected BaseEdit(RepositoryItem properties, Control inner)
        {
            this.properties = properties; Inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.Leave += (s, e) => OnLeave(e);
            Controls.Add(inner);
            Size = new Size(100, 20);
        }
        protected Control Inner { get; }
        public RepositoryItem Properties { get { return properties; } }
        public abstract object EditValue { get; set; }
        public event EventHandler EditValueChanged;
        protected void OnEditValueChanged() { properties.RaiseEditValueChanged(this); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
        /// <summary>
        /// Appearance is copied to the inner control only once, when the control is created, and
        /// AppearanceFocused and AppearanceDisabled are never applied, while DevExpress editors
        /// follow appearance changes at any time.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            var a = properties.Appearance;
            if (a.Options.UseBackColor) Inner.BackColor = a.BackColor;
            if (a.Options.UseForeColor) Inner.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) Inner.Font = a.Font;
        }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        public TextEdit(RepositoryItem properties) : base(properties, new TextBox()) { Inner.TextChanged += (s, e) => OnEditValueChanged(); }
        /// <summary>
        /// The getter always gives the text as a string, so an assigned 5 reads back as "5", while
        /// a DevExpress TextEdit returns the assigned object until the user edits it.
        /// </summary>
        public override object EditValue { get { return Inner.Text; } set { Inner.Text = value == null ? "" : Convert.ToString(value); } }
    }

    public class DateEdit : BaseEdit
    {
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        public DateEdit(RepositoryItemDateEdit properties) : base(properties, new DateTimePicker { Format = DateTimePickerFormat.Short })
        { ((DateTimePicker)Inner).ValueChanged += (s, e) => OnEditValueChanged(); }
        public override object EditValue
        {
            get { return ((DateTimePicker)Inner).Value; }
            // Null or unparsable text leaves the previous date in place, and the getter never
            // returns null, while a DevExpress DateEdit accepts null and shows an empty box.
            set { if (value is DateTime d) ((DateTimePicker)Inner).Value = d; else if (value != null && DateTime.TryParse(value.ToString(), out d)) ((DateTimePicker)Inner).Value = d; }
        }
    }

    // A colour swatch; clicking it opens the colour dialog.
    public class ColorEdit : BaseEdit
    {
        Color color = Color.Empty;
        public ColorEdit() : this(new RepositoryItemColorEdit()) { }
        public ColorEdit(RepositoryItemColorEdit properties) : base(properties, new Panel())
        {
            Inner.Paint += (s, e) => { using (var b = new SolidBrush(color.IsEmpty ? SystemColors.Window : color)) e.Graphics.FillRectangle(b, Inner.ClientRectangle); };
            Inner.Click += (s, e) =>
            {
                using (var d = new ColorDialog { Color = color })
                    if (d.ShowDialog(this) == DialogResult.OK) EditValue = d.Color;
            };
        }
        public override object EditValue
        {
            get { return color; }
            set { color = value is Color c ? c : value is int i ? Color.FromArgb(i) : Color.Empty; Inner.Invalidate(); OnEditValueChanged(); }
        }
    }

    // A combo box on its item list, with extra buttons (Glyph and the like) on the right raising ButtonClick.
    public class ComboBoxEdit : BaseEdit
    {
        readonly ComboBox box;
        bool filling;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        public ComboBoxEdit(RepositoryItemComboBox properties) : base(properties, new ComboBox())
        {
            box = (ComboBox)Inner;
            box.FlatStyle = FlatStyle.Flat;
            properties.Items.Changed += (s, e) => Fill();
            properties.Buttons.Changed += (s, e) => MakeButtons();
            box.SelectedIndexChanged += (s, e) =>
            {
                if (filling) return;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseSelectedValueChanged(this);
                OnEditValueChanged();
            };
            box.TextUpdate += (s, e) => OnEditValueChanged();
            box.DropDown += (s, e) => { foreach (var b in Properties.Buttons) if (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown) { RaiseButton(b); break; } };
            Fill();
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        public event EventHandler SelectedIndexChanged;
        public event ButtonPressedEventHandler ButtonClick;

        public int SelectedIndex { get { return box.SelectedIndex; } set { box.SelectedIndex = value < box.Items.Count ? value : -1; } }
        public object SelectedItem { get { return box.SelectedItem; } set { box.SelectedItem = value; } }

        public override object EditValue
        {
            get { return box.SelectedIndex >= 0 ? box.SelectedItem : (box.Text.Length > 0 ? box.Text : null); }
            set
            {
                int i = box.Items.IndexOf(value);
                if (i < 0 && value != null) for (int k = 0; k < box.Items.Count; k++) if (Convert.ToString(box.Items[k]) == value.ToString()) { i = k; break; }
                if (i >= 0) { box.SelectedIndex = i; return; }
                box.SelectedIndex = -1;
                box.Text = value == null ? "" : value.ToString();
                OnEditValueChanged();
            }
        }

        protected override void OnCreateControl()
        {
            box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            base.OnCreateControl();
        }

        void Fill()
        {
            object sel = box.SelectedItem;
            filling = true;
            try
            {
                box.BeginUpdate();
                box.Items.Clear();
                foreach (var item in Properties.Items) box.Items.Add(item);
                box.EndUpdate();
                if (sel != null) box.SelectedIndex = box.Items.IndexOf(sel);
            }
            finally { filling = false; }
            if (sel != null && box.SelectedIndex < 0) { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); OnEditValueChanged(); }
        }

        void MakeButtons()
        {
            for (int i = Controls.Count - 1; i >= 0; i--) if (Controls[i] is Button) Controls.RemoveAt(i);
            foreach (var b in Properties.Buttons)
            {
                if (!b.Visible || b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown) continue;
                var eb = b;
                var btn = new Button { Text = string.IsNullOrEmpty(b.Caption) ? "..." : b.Caption, Dock = b.IsLeft ? DockStyle.Left : DockStyle.Right, FlatStyle = FlatStyle.Flat, Enabled = b.Enabled, TabStop = false };
                btn.Width = b.Width > 0 ? b.Width : TextRenderer.MeasureText(btn.Text, Font).Width + 8;
                if (b.Appearance.Options.UseBackColor) btn.BackColor = b.Appearance.BackColor;
                if (b.Appearance.Options.UseForeColor) btn.ForeColor = b.Appearance.ForeColor;
                btn.Click += (s, e) => RaiseButton(eb);
                Controls.Add(btn);
            }
            box.BringToFront();
        }

        void RaiseButton(EditorButton b)
        {
            var e = new ButtonPressedEventArgs(b);
            Properties.RaiseButtonClick(this, b);
            ButtonClick?.Invoke(this, e);
        }
    }

    public class SimpleButton : Button
    {
        public BorderStyles ButtonStyle { get { return style; } set { style = value; FlatStyle = value == BorderStyles.Flat || value == BorderStyles.UltraFlat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; } }
        BorderStyles style;
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 30; }
        public RepositoryItemMarqueeProgressBar Properties { get; } = new RepositoryItemMarqueeProgressBar();
        public object EditValue { get; set; }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar { }
    public class VScrollBar : System.Windows.Forms.VScrollBar { }

    public class XtraForm : Form
    {
        /// <summary>
        /// LookAndFeel and Appearance are only held here and nothing reads them, while a DevExpress
        /// XtraForm paints itself by them.
        /// </summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
