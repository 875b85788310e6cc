// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor; a grid column's ColumnEdit creates its in-place editor with CreateEditor().
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        /// <summary>
        /// RepositoryItemButtonEdit, RepositoryItemTimeEdit, RepositoryItemRadioGroup and
        /// RepositoryItemMarqueeProgressBar do not override this, so each of them gets a plain
        /// TextEdit in this stub, while DevExpress creates a ButtonEdit, TimeEdit, RadioGroup or
        /// MarqueeProgressBarControl for them.
        /// </summary>
        public virtual BaseEdit CreateEditor() { return new TextEdit(this); }

        // Returns false when a handler cancels the change.
        public bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }
        public void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        public virtual string GetDisplayText(object value) { return DisplayFormat.GetDisplayText(value); }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so settings made between them take effect
        /// at once, while DevExpress holds back the item's change notifications until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public void RaiseButtonClick(object sender, EditorButton b) { ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b)); }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public int DropDownRows { get; set; } = 7;
        public KeyShortcut CloseUpKey { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public event EventHandler SelectedValueChanged;
        public void RaiseSelectedValueChanged(object sender) { SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }
        public override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public override BaseEdit CreateEditor() { return new DateEdit(this); }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public HorzAlignment ColorAlignment { get; set; }
        public override BaseEdit CreateEditor() { return new ColorEdit(this); }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        public new void AddRange(IEnumerable<RadioGroupItem> items) { base.AddRange(items); }
    }

    // One choice of several; a BarEditItem shows it as checked menu entries.
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        readonly List<RepositoryItem> list = new List<RepositoryItem>();
        public int Count { get { return list.Count; } }
        public RepositoryItem this[int i] { get { return list[i]; } }
        public void Add(RepositoryItem item) { list.Add(item); }
        public void AddRange(RepositoryItem[] items) { list.AddRange(items); }
        public IEnumerator<RepositoryItem> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
