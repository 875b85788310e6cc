/*
 * Lets the user edit a list of plates, each with a name, a colour and an ordered goods list,
 * directly on UserManager.CustomPlate. The grid shows the plates, and focusing a row binds the
 * goods list box to that plate's GoodsList. Each change to either list follows the same steps:
 * detach the data source, change the list, reattach it, then restore focus or selection. Read-only
 * plates can't be deleted, renamed or moved, and a custom plate can't swap places with one. Goods
 * are added through a lookup opened by typing, and any close other than OK reloads the saved
 * plates from the user config directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// Dialog that edits UserManager.CustomPlate in place: every change lands on the shared list as
    /// it is made, so OK only closes and Cancel reloads the saved settings to undo. Row handles are
    /// used directly as list indexes, which holds because sorting, grouping and filtering are
    /// turned off on viewPlate.
    /// </summary>
    public class CustomPlateForm : Form
    {
        /// <summary>
        /// Disposed in Dispose only when non-null; InitializeComponent never assigns it, so it
        /// stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridPlate;
        private DevExpress.XtraGrid.Views.Grid.GridView viewPlate;
        /// <summary>
        /// Its editability is switched per row and per focus move by the focus handlers, and new
        /// values are checked by viewPlate_ValidatingEditor before they are stored.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        /// <summary>
        /// Edited through repositoryItemColorEdit1, which stays editable for read-only plates.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn columnColor;
        private Button btnPlateAdd;
        private Button btnPlateDelete;
        /// <summary>
        /// Holds no text; it receives the lookup keystrokes, and its position inside groupBox1
        /// decides where the lookup popup appears.
        /// </summary>
        private TextBox txtAdd;
        private Label label1;
        private GroupBox groupBox1;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Shows each goods item's Name and uses Id as the value, and is bound to the GoodsList of
        /// whichever plate has focus.
        /// </summary>
        private ListBox lstGoods;
        private Button btnClear;
        private Button btnDelete;
        private Button btnPlateMoveDown;
        private Button btnPlateMoveUp;
        private Label labelPlateName;
        private Label label2;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        /// <summary>
        /// Starts renaming the focused plate through ModifyPlateName.
        /// </summary>
        private Button button1;

        public CustomPlateForm()
        {
            InitializeComponent();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Binding happens here rather than in the constructor, so each showing binds to
            // whatever list UserManager holds at that moment.
            this.gridPlate.DataSource = UserManager.CustomPlate;
        }

        /// <summary>
        /// Updates the goods panel for the focused plate and turns row editing off after every
        /// focus move; renaming goes through button1, and the colour cell through
        /// FocusedColumnChanged.
        /// </summary>
        private void viewPlate_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // GetRow returns null for a handle that has no row, for example when the list is
            // empty; the goods panel then keeps showing the last plate.
            Plate plate = viewPlate.GetRow(e.FocusedRowHandle) as Plate;
            if (plate != null)
            {
                // The read-only test applies only while the name column has focus, so with the
                // colour column focused a read-only plate gets the same enabled buttons as a
                // custom one.
                if (plate.ReadOnly && viewPlate.FocusedColumn == columnName)
                {
                    viewPlate.OptionsBehavior.Editable = false;

                    btnPlateDelete.Enabled = false;
                    btnPlateMoveUp.Enabled = false;
                    btnPlateMoveDown.Enabled = false;

                    this.button1.Enabled = false;
                }
                else
                {
                    viewPlate.OptionsBehavior.Editable = false;

                    btnPlateDelete.Enabled = true;
                    btnPlateMoveUp.Enabled = true;
                    btnPlateMoveDown.Enabled = true;

                    this.button1.Enabled = true;
                }

                // The label shows the name and the goods count, so a plate named A with 3 goods
                // reads "A (3)"; every goods change below rebuilds it the same way.
                labelPlateName.Text = plate.Name + " (" + plate.GoodsList.Count + ")";
                // The list box is bound to the plate's own list, so the goods handlers change the
                // plate itself and not a copy.
                lstGoods.DataSource = plate.GoodsList;
            }
        }

        private void viewPlate_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // The event args carry only the columns, so the row comes from the view's focused
            // handle.
            Plate plate = viewPlate.GetRow(viewPlate.FocusedRowHandle) as Plate;
            if (plate != null)
            {
                // A read-only plate keeps its name fixed, but its colour cell stays editable.
                if (plate.ReadOnly && viewPlate.FocusedColumn == columnName)
                {
                    viewPlate.OptionsBehavior.Editable = false;
                }
                else
                {
                    viewPlate.OptionsBehavior.Editable = true;
                }
            }
        }

        private void btnPlateAdd_Click(object sender, EventArgs e)
        {
            PlateEditForm plateForm = new PlateEditForm();
            // Nothing is added unless PlateEditForm returns OK; it supplies both the code and the
            // name.
            if (plateForm.ShowDialog(this) == DialogResult.OK)
            {
                // The code is checked before the name, so an entry that duplicates both reports
                // only the code.
                if (UserManager.CustomPlate.Contains(plateForm.PlateCode))
                {
                    MessageDialog.Show(this, "已经添加了一个编号为[" + plateForm.PlateCode + "]的板块.");
                    return;
                }

                foreach (Plate item in UserManager.CustomPlate)
                {
                    // Only the entered name is trimmed, and the comparison is exact and
                    // case-sensitive, so names that differ only in case both pass.
                    if (item.Name == plateForm.PlateName.Trim())
                    {
                        MessageDialog.Show(this, "已经存在一个名称为[" + item.Name + "]的板块.");
                        return;
                    }
                }

                {
                    Plate plate = new Plate(plateForm.PlateCode, plateForm.PlateName);
                    // Detaching before the change and rebinding after makes the grid re-read the
                    // list; rebinding moves focus, so the new plate is focused again afterwards.
                    this.gridPlate.DataSource = null;
                    UserManager.CustomPlate.Add(plate);
                    this.gridPlate.DataSource = UserManager.CustomPlate;

                    this.viewPlate.FocusedRowHandle = UserManager.CustomPlate.IndexOf(plate);
                }
            }
        }

        private void txtAdd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only letters and digits open the lookup; txtAdd is read-only, so this is the only
            // way to add goods.
            if (!char.IsLetterOrDigit(e.KeyChar))
                return;

            Plate plate = this.viewPlate.GetRow(viewPlate.FocusedRowHandle) as Plate;
            if (plate != null)
            {
                // The pressed key goes into the lookup so it can start from that character.
                // txtAdd's location is relative to groupBox1, so groupBox1.PointToScreen turns it
                // into screen coordinates: the popup opens at groupBox1's screen origin plus (220,
                // 292).
                KeysWizardResult result = KeysWizard.ShowDialog(this, e,
                    KeysWizardFilters.Goods,
                    this.groupBox1.PointToScreen(txtAdd.Location));
                // Marks the key handled so the lookup consumes the keystroke.
                e.Handled = true;
                if (result.HasResult)
                {
                    // The lookup's Value and Value2 are passed on unchanged to find the goods
                    // item.
                    QuoteGoods goods = QuoteCategoryManager.FindGoods(result.Value, result.Value2);
                    // A plate never holds the same goods twice.
                    if (!plate.GoodsList.Contains(goods))
                    {
                        // Detaching first makes the list box re-read the list after the add. The
                        // new item is then selected, which is also the last index because Add
                        // appends.
                        this.lstGoods.DataSource = null;
                        plate.GoodsList.Add(goods);
                        this.labelPlateName.Text = plate.Name + " (" + plate.GoodsList.Count + ")";
                        this.lstGoods.DataSource = plate.GoodsList;
                        this.lstGoods.SelectedIndex = plate.GoodsList.IndexOf(goods);
                    }
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;

            if (plate != null && this.lstGoods.SelectedItem != null)
            {
                Goods goods = this.lstGoods.SelectedItem as Goods;
                if (goods != null && plate.GoodsList.Contains(goods))
                {
                    // The list box is detached before the removal so it doesn't draw from the list
                    // while it changes. The list's CurrencyManager is then refreshed so its count
                    // and position match the shorter list before the list box binds to it again.
                    this.lstGoods.DataSource = null;
                    plate.GoodsList.Remove(goods);
                    this.labelPlateName.Text = plate.Name + " (" + plate.GoodsList.Count + ")";;
                    ((CurrencyManager)this.lstGoods.BindingContext[plate.GoodsList]).Refresh();
                    this.lstGoods.DataSource = plate.GoodsList;
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            // Skipping an empty list avoids a pointless rebind.
            if (plate != null && plate.GoodsList.Count > 0)
            {
                // Same detach, change, refresh and rebind sequence as btnDelete_Click; the label
                // then reads for example "A (0)".
                this.lstGoods.DataSource = null;
                plate.GoodsList.Clear();
                this.labelPlateName.Text = plate.Name + " (" + plate.GoodsList.Count + ")";
                ((CurrencyManager)this.lstGoods.BindingContext[plate.GoodsList]).Refresh();
                this.lstGoods.DataSource = plate.GoodsList;
            }
        }

        private void btnPlateDelete_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            if (plate != null)
            {
                // This check is needed here as well as the button state, because the delete button
                // stays enabled for a read-only plate while the colour column has focus.
                if (plate.ReadOnly)
                {
                    MessageDialog.Show(this, "系统定义的板块不允许删除");

                    return;
                }

                // After removal the same handle holds the next plate; if the last plate was
                // removed, GetRow returns null and focus stays where rebinding left it.
                int index = this.viewPlate.FocusedRowHandle;
                this.gridPlate.DataSource = null;
                UserManager.CustomPlate.Remove(plate);
                this.gridPlate.DataSource = UserManager.CustomPlate;

                // Example: with four plates and the plate at handle 3 deleted, handle 3 no longer
                // exists, so focus isn't set.
                Plate firstDefinedPlateGoods = this.viewPlate.GetRow(index) as Plate;
                if (firstDefinedPlateGoods != null)
                {
                    this.viewPlate.FocusedRowHandle = index;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is saved here because edits were already applied to UserManager.CustomPlate.
            this.DialogResult = DialogResult.OK;
            // Close raises OnFormClosing, which sees OK and skips the reload, so the in-place
            // edits are kept.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Esc runs this too, since btnCancel is the CancelButton.
            UserManager.LoadUserCustomPlate(UserManager.UserConfigDirectory);
            this.Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any close other than OK, such as the title-bar close button, undoes the edits too.
            if (this.DialogResult != DialogResult.OK)
            {
                UserManager.LoadUserCustomPlate(UserManager.UserConfigDirectory);
            }
            base.OnFormClosing(e);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            // SelectedIndex > 0 rules out both no selection (-1) and the top item, which has
            // nothing above it.
            if (plate != null && this.lstGoods.SelectedIndex > 0)
            {
                // Moves the item above the selection down one place rather than moving the
                // selection itself. Example: selected 3 gives index 2; the item at 2 goes to 3, so
                // the selected item now sits at 2 and stays selected.
                int index = this.lstGoods.SelectedIndex - 1;
                this.lstGoods.DataSource = null;

                Goods goods = plate.GoodsList[index];
                plate.GoodsList.RemoveAt(index);
                plate.GoodsList.Insert(index + 1, goods);

                this.lstGoods.DataSource = plate.GoodsList;
                this.lstGoods.SelectedIndex = index;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            // The two bounds need a selection that isn't the last item. With 4 goods, indexes 0 to
            // 2 pass and 3 does nothing.
            if (plate != null && this.lstGoods.SelectedIndex < plate.GoodsList.Count - 1 && this.lstGoods.SelectedIndex > -1)
            {
                // Mirror of move up. Example: selected 1 gives index 2; the item at 2 goes to 1,
                // so the selected item now sits at 2.
                int index = this.lstGoods.SelectedIndex + 1;
                this.lstGoods.DataSource = null;

                Goods goods = plate.GoodsList[index];
                plate.GoodsList.RemoveAt(index);
                plate.GoodsList.Insert(index - 1, goods);

                this.lstGoods.DataSource = plate.GoodsList;
                this.lstGoods.SelectedIndex = index;
            }
        }

        private void btnPlateMoveUp_Click(object sender, EventArgs e)
        {
            Plate currentPlate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            if (currentPlate != null && !currentPlate.ReadOnly)
            {
                int index = this.viewPlate.FocusedRowHandle;
                // The top row has nothing above it, so handle 0 does nothing.
                if (index > 0)
                {
                    int index2 = index - 1;
                    // This is the neighbour above, not the focused plate. Example: focused 3 gives
                    // index2 2; the plate at 2 is removed and reinserted at 3, so the focused
                    // plate now sits at 2, which gets focus.
                    Plate plate = this.viewPlate.GetRow(index2) as Plate;
                    // A custom plate never moves above a read-only one.
                    if (plate.ReadOnly)
                        return;

                    this.gridPlate.DataSource = null;
                    UserManager.CustomPlate.RemoveAt(index2);
                    UserManager.CustomPlate.Insert(index2 + 1, plate);
                    this.gridPlate.DataSource = UserManager.CustomPlate;

                    this.viewPlate.FocusedRowHandle = index2;
                }
            }
        }

        private void btnPlateMoveDown_Click(object sender, EventArgs e)
        {
            Plate plate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            if (plate != null && !plate.ReadOnly)
            {
                // Example: focused 1 gives index 2; the plate at 2 is removed and reinserted at 1,
                // which pushes the focused plate to 2.
                int index = this.viewPlate.FocusedRowHandle + 1;
                // Past the last row GetRow returns null, so moving down from the bottom does
                // nothing.
                Plate plate2 = this.viewPlate.GetRow(index) as Plate;
                // Stops the swap when the neighbour below is read-only, so custom plates keep
                // their place relative to system ones.
                if (plate2 != null && !plate2.ReadOnly)
                {
                    this.gridPlate.DataSource = null;
                    UserManager.CustomPlate.RemoveAt(index);
                    UserManager.CustomPlate.Insert(index - 1, plate2);
                    this.gridPlate.DataSource = UserManager.CustomPlate;

                    // The swap leaves the moved plate at index, so focus follows it there.
                    this.viewPlate.FocusedRowHandle = index;
                }
            }
        }

        private void CustomPlateForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview sends every key here first; while a grid cell is being edited the keys
            // must reach the editor instead of the goods lookup.
            if (this.viewPlate.IsEditing)
                return;

            // Same filter as txtAdd_KeyPress, so navigation and control keys keep their normal
            // meaning on the form.
            if (!char.IsLetterOrDigit(e.KeyChar))
                return;

            // Focus moves to txtAdd so the lookup is anchored to the goods box and later typing
            // starts there.
            this.txtAdd.Focus();
            // Forwards the same event, so the handled flag set there also stops the key here.
            txtAdd_KeyPress(txtAdd, e);
        }

        private void viewPlate_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // Only the name column is checked; the new value is trimmed and compared with every
            // plate's name.
            if (this.viewPlate.FocusedColumn == columnName)
            {
                foreach (Plate item in UserManager.CustomPlate)
                {
                    // Only the entered value is trimmed before the exact comparison with each
                    // stored name.
                    if (item.Name == e.Value.ToString().Trim())
                    {
                        e.ErrorText = "已经存在一个名称为[" + item.Name + "]的板块.";
                        // With Valid false the grid rejects the value and shows ErrorText; break
                        // stops at the first match.
                        e.Valid = false;
                        break;
                    }
                }
            }
        }

        private void viewPlate_MasterRowExpanding(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventArgs e)
        {
            // Plates are shown as flat rows and never expand into detail views.
            e.Allow = false;
        }

        private void ModifyPlateName()
        {
            // Read-only plates are ignored here, so the button can't open a rename for them even
            // when it is enabled.
            Plate currentPlate = this.viewPlate.GetRow(this.viewPlate.FocusedRowHandle) as Plate;
            if (currentPlate != null && !currentPlate.ReadOnly)
            {
                // The view has to hold focus before ShowEditor can open the cell editor.
                if (!this.viewPlate.IsFocusedView)
                {
                    this.viewPlate.Focus();
                }

                // The name column is focused before editing is turned on, because the column
                // change runs FocusedColumnChanged, which sets Editable from the focused column.
                this.viewPlate.FocusedColumn = columnName;
                // Editing must be on before ShowEditor, because focus changes turn it off.
                this.viewPlate.OptionsBehavior.Editable = true;
                this.viewPlate.ShowEditor();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ModifyPlateName();
        }

        protected override void Dispose(bool disposing)
        {
            // components is null unless a designer-made container is assigned, so usually only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls. The view has no headers and can't sort, group, filter or move
        /// columns, and its handlers are attached here. The form sets KeyPreview, makes btnOk the
        /// AcceptButton and btnCancel the CancelButton, and opens as a fixed dialog centred on its
        /// parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridPlate = new DevExpress.XtraGrid.GridControl();
            this.viewPlate = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.btnPlateAdd = new System.Windows.Forms.Button();
            this.btnPlateDelete = new System.Windows.Forms.Button();
            this.txtAdd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelPlateName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.btnPlateMoveDown = new System.Windows.Forms.Button();
            this.btnPlateMoveUp = new System.Windows.Forms.Button();
            this.lstGoods = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPlate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridPlate
            // 
            this.gridPlate.EmbeddedNavigator.Name = "";
            this.gridPlate.Location = new System.Drawing.Point(6, 20);
            this.gridPlate.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.gridPlate.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridPlate.LookAndFeel.UseWindowsXPTheme = true;
            this.gridPlate.MainView = this.viewPlate;
            this.gridPlate.Name = "gridPlate";
            this.gridPlate.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1});
            this.gridPlate.Size = new System.Drawing.Size(166, 233);
            this.gridPlate.TabIndex = 0;
            this.gridPlate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewPlate});
            // 
            // viewPlate
            // 
            this.viewPlate.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnName,
            this.columnColor});
            this.viewPlate.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.viewPlate.GridControl = this.gridPlate;
            this.viewPlate.Name = "viewPlate";
            this.viewPlate.OptionsBehavior.AutoPopulateColumns = false;
            this.viewPlate.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValesMode.CacheAndSetOnlyChangedValues;
            this.viewPlate.OptionsCustomization.AllowColumnMoving = false;
            this.viewPlate.OptionsCustomization.AllowColumnResizing = false;
            this.viewPlate.OptionsCustomization.AllowFilter = false;
            this.viewPlate.OptionsCustomization.AllowGroup = false;
            this.viewPlate.OptionsCustomization.AllowSort = false;
            this.viewPlate.OptionsFilter.AllowFilterEditor = false;
            this.viewPlate.OptionsHint.ShowColumnHeaderHints = false;
            this.viewPlate.OptionsMenu.EnableColumnMenu = false;
            this.viewPlate.OptionsMenu.EnableFooterMenu = false;
            this.viewPlate.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewPlate.OptionsNavigation.UseTabKey = false;
            this.viewPlate.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.viewPlate.OptionsSelection.EnableAppearanceHideSelection = false;
            this.viewPlate.OptionsView.ShowColumnHeaders = false;
            this.viewPlate.OptionsView.ShowDetailButtons = false;
            this.viewPlate.OptionsView.ShowGroupPanel = false;
            this.viewPlate.OptionsView.ShowHorzLines = false;
            this.viewPlate.OptionsView.ShowPreviewLines = false;
            this.viewPlate.OptionsView.ShowVertLines = false;
            this.viewPlate.PaintStyleName = "WindowsXP";
            this.viewPlate.MasterRowExpanding += new DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventHandler(this.viewPlate_MasterRowExpanding);
            this.viewPlate.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.viewPlate_FocusedRowChanged);
            this.viewPlate.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.viewPlate_ValidatingEditor);
            this.viewPlate.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.viewPlate_FocusedColumnChanged);
            // 
            // columnName
            // 
            this.columnName.Caption = "Name";
            this.columnName.FieldName = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Visible = true;
            this.columnName.VisibleIndex = 0;
            // 
            // columnColor
            // 
            this.columnColor.Caption = "Color";
            this.columnColor.ColumnEdit = this.repositoryItemColorEdit1;
            this.columnColor.FieldName = "Color";
            this.columnColor.Name = "columnColor";
            this.columnColor.Visible = true;
            this.columnColor.VisibleIndex = 1;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // btnPlateAdd
            // 
            this.btnPlateAdd.Location = new System.Drawing.Point(6, 290);
            this.btnPlateAdd.Name = "btnPlateAdd";
            this.btnPlateAdd.Size = new System.Drawing.Size(91, 23);
            this.btnPlateAdd.TabIndex = 1;
            this.btnPlateAdd.Text = "新建板块";
            this.btnPlateAdd.UseVisualStyleBackColor = true;
            this.btnPlateAdd.Click += new System.EventHandler(this.btnPlateAdd_Click);
            // 
            // btnPlateDelete
            // 
            this.btnPlateDelete.Location = new System.Drawing.Point(103, 290);
            this.btnPlateDelete.Name = "btnPlateDelete";
            this.btnPlateDelete.Size = new System.Drawing.Size(69, 23);
            this.btnPlateDelete.TabIndex = 2;
            this.btnPlateDelete.Text = "删除板块";
            this.btnPlateDelete.UseVisualStyleBackColor = true;
            this.btnPlateDelete.Click += new System.EventHandler(this.btnPlateDelete_Click);
            // 
            // txtAdd
            // 
            this.txtAdd.BackColor = System.Drawing.SystemColors.Window;
            this.txtAdd.Location = new System.Drawing.Point(220, 292);
            this.txtAdd.Name = "txtAdd";
            this.txtAdd.ReadOnly = true;
            this.txtAdd.Size = new System.Drawing.Size(100, 21);
            this.txtAdd.TabIndex = 3;
            this.txtAdd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAdd_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(181, 295);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "添加";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.labelPlateName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnMoveUp);
            this.groupBox1.Controls.Add(this.btnMoveDown);
            this.groupBox1.Controls.Add(this.btnPlateMoveDown);
            this.groupBox1.Controls.Add(this.btnPlateMoveUp);
            this.groupBox1.Controls.Add(this.lstGoods);
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.btnDelete);
            this.groupBox1.Controls.Add(this.gridPlate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnPlateAdd);
            this.groupBox1.Controls.Add(this.txtAdd);
            this.groupBox1.Controls.Add(this.btnPlateDelete);
            this.groupBox1.Location = new System.Drawing.Point(11, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(522, 325);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // labelPlateName
            // 
            this.labelPlateName.AutoSize = true;
            this.labelPlateName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPlateName.Location = new System.Drawing.Point(243, 25);
            this.labelPlateName.Name = "labelPlateName";
            this.labelPlateName.Size = new System.Drawing.Size(31, 12);
            this.labelPlateName.TabIndex = 16;
            this.labelPlateName.Text = "板块";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(178, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "板块名称:";
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Location = new System.Drawing.Point(418, 20);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(46, 23);
            this.btnMoveUp.TabIndex = 14;
            this.btnMoveUp.Text = "上移";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Location = new System.Drawing.Point(470, 20);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(46, 23);
            this.btnMoveDown.TabIndex = 13;
            this.btnMoveDown.Text = "下移";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnPlateMoveDown
            // 
            this.btnPlateMoveDown.Location = new System.Drawing.Point(54, 259);
            this.btnPlateMoveDown.Name = "btnPlateMoveDown";
            this.btnPlateMoveDown.Size = new System.Drawing.Size(43, 23);
            this.btnPlateMoveDown.TabIndex = 12;
            this.btnPlateMoveDown.Text = "下移";
            this.btnPlateMoveDown.UseVisualStyleBackColor = true;
            this.btnPlateMoveDown.Click += new System.EventHandler(this.btnPlateMoveDown_Click);
            // 
            // btnPlateMoveUp
            // 
            this.btnPlateMoveUp.Location = new System.Drawing.Point(6, 259);
            this.btnPlateMoveUp.Name = "btnPlateMoveUp";
            this.btnPlateMoveUp.Size = new System.Drawing.Size(43, 23);
            this.btnPlateMoveUp.TabIndex = 11;
            this.btnPlateMoveUp.Text = "上移";
            this.btnPlateMoveUp.UseVisualStyleBackColor = true;
            this.btnPlateMoveUp.Click += new System.EventHandler(this.btnPlateMoveUp_Click);
            // 
            // lstGoods
            // 
            this.lstGoods.ColumnWidth = 130;
            this.lstGoods.DisplayMember = "Name";
            this.lstGoods.Font = new System.Drawing.Font("宋体", 10.125F, System.Drawing.FontStyle.Regular);
            this.lstGoods.HorizontalScrollbar = true;
            this.lstGoods.ItemHeight = 14;
            this.lstGoods.Location = new System.Drawing.Point(180, 49);
            this.lstGoods.MultiColumn = true;
            this.lstGoods.Name = "lstGoods";
            this.lstGoods.ScrollAlwaysVisible = true;
            this.lstGoods.Size = new System.Drawing.Size(336, 228);
            this.lstGoods.TabIndex = 10;
            this.lstGoods.ValueMember = "Id";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(470, 290);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(46, 23);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(418, 290);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(46, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(376, 347);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(457, 347);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(103, 259);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 23);
            this.button1.TabIndex = 17;
            this.button1.Text = "编辑名称";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CustomPlateForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(544, 382);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPlateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户板块设置";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CustomPlateForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.gridPlate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewPlate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
