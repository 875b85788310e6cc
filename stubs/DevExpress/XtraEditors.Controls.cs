// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls, .ViewInfo, .DXErrorProvider): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, Delete, Search, Clear, Glyph, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum FilterButtonShowMode { Default, SmartTag, Button }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// The imageAlignment argument is ignored and the stub keeps no image alignment, while the
        /// DevExpress button uses it to place its image.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, AppearanceObject appearance)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            Image = image; Shortcut = shortcut; if (appearance != null) Appearance.Assign(appearance);
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        readonly List<EditorButton> list = new List<EditorButton>();
        public event EventHandler Changed;
        public int Count { get { return list.Count; } }
        public EditorButton this[int i] { get { return list[i]; } }
        public void Add(EditorButton b) { list.Add(b); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(EditorButton[] buttons) { list.AddRange(buttons); Changed?.Invoke(this, EventArgs.Empty); }
        public void Clear() { list.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<EditorButton> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    // The items of a combo box; Changed tells the editor to refill its list.
    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler Changed;
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (var i in items) InnerList.Add(i); OnChanged(); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.ViewInfo
{
    // Named in `using` lines only.
    internal static class ViewInfoNamespace { }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    // Named in `using` lines only.
    internal static class DXErrorProviderNamespace { }
}
