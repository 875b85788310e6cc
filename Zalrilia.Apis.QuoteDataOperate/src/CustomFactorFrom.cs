/*
 * Shows the shared ConditionSelecedManage.CustomFactors collection in a read-only grid and lets
 * the user add, edit or delete entries. Add and edit open CustomFactorEditorFrom as a modal dialog
 * and rebind the grid only when it returns OK, while delete removes the matching entry from the
 * shared collection directly and then rebinds. Double-clicking a row does the same as the edit
 * button. The grid is bound to the collection object itself, so anything that changes it is
 * reflected once LoadCustomFactorList runs again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zalrilia.Apis.Data;
using Zalrilia.Apis.QuoteDataOperate;
using Zalrilia.Apis.CommonControl;

namespace Zalrilia.Apis.QuoteDataOperate
{
    public class CustomFactorFrom : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gcFactorName;
        private DevExpress.XtraGrid.Columns.GridColumn gcExplanation;
        private DevExpress.XtraGrid.Columns.GridColumn gcFormula;
        private DevExpress.XtraGrid.Columns.GridColumn gcFormulaDescription;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEditor;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label1;

        public CustomFactorFrom()
        {
            InitializeComponent();
            // The list is bound during construction, so the grid shows the collection as it stands
            // when the form is created.
            LoadCustomFactorList();
        }

        /// <summary>
        /// 载入列表
        /// </summary>
        private void LoadCustomFactorList()
        {
            // Setting the same collection again and calling RefreshData makes the view reread its
            // rows after items were added or removed in place.
            gridControl1.DataSource = ConditionSelecedManage.CustomFactors;
            gridView1.RefreshData();
        }

        /// <summary>
        /// 添加自定义指标
        /// </summary>
        private void AddCustomFactor()
        {
            CustomFactorEditorFrom editor = new CustomFactorEditorFrom();
            if (editor.ShowDialog() == DialogResult.OK)
            {
                LoadCustomFactorList();
            }
        }

        /// <summary>
        /// 修改自定义指标
        /// </summary>
        private void ModificationCustomFactor()
        {
            // An empty list leaves no row to edit, so this check comes before reading the focused
            // row.
            if (gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有选择要修改的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The null check after this covers a focused handle that maps to no data row.
            CustomFactor customFactor = (CustomFactor)gridView1.GetRow(gridView1.FocusedRowHandle);
            if (customFactor == null)
            {
                MessageDialog.Show(this, "你没有选择要修改的数据行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The editor receives the existing object, and the list is rebound only when the
            // dialog returns OK.
            CustomFactorEditorFrom editor = new CustomFactorEditorFrom(customFactor);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                LoadCustomFactorList();
            }
        }

        /// <summary>
        /// 删除自定义指标
        /// </summary>
        private void DeleteCustomFactor()
        {
            if (gridView1.RowCount == 0)
            {
                MessageDialog.Show(this, "没有选择要删除的数据！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CustomFactor customFactor = (CustomFactor)gridView1.GetRow(gridView1.FocusedRowHandle);
            if (customFactor == null)
            {
                MessageDialog.Show(this, "你没有选择要删除的数据行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The match is by FactorName rather than by reference, so only the first entry with
            // that name is considered. The break follows whether the user confirms or cancels, so
            // there is at most one prompt, and enumeration never goes on over a collection that
            // Remove has just changed.
            foreach (CustomFactor info in ConditionSelecedManage.CustomFactors)
            {
                if (info.FactorName == customFactor.FactorName)
                {
                    if (MessageDialog.Show(this, "是否要删除当前指标?", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) ==
                        DialogResult.OK)
                    {
                        ConditionSelecedManage.CustomFactors.Remove(info);
                        LoadCustomFactorList();
                        MessageDialog.Show(this, "删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddCustomFactor();
        }

        private void btnEditor_Click(object sender, EventArgs e)
        {
            ModificationCustomFactor();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteCustomFactor();
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            ModificationCustomFactor();
        }

        private void CustomFactorFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcFactorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcExplanation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFormula = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcFormulaDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEditor = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 28);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(623, 317);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridView2});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcFactorName,
            this.gcExplanation,
            this.gcFormula,
            this.gcFormulaDescription});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridView1.OptionsFilter.AllowFilterEditor = false;
            this.gridView1.OptionsLayout.Columns.AddNewColumns = false;
            this.gridView1.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // gcFactorName
            // 
            this.gcFactorName.Caption = "指标名称";
            this.gcFactorName.FieldName = "FactorName";
            this.gcFactorName.Name = "gcFactorName";
            this.gcFactorName.Visible = true;
            this.gcFactorName.VisibleIndex = 0;
            // 
            // gcExplanation
            // 
            this.gcExplanation.Caption = "指标描述";
            this.gcExplanation.FieldName = "Explanation";
            this.gcExplanation.Name = "gcExplanation";
            this.gcExplanation.Visible = true;
            this.gcExplanation.VisibleIndex = 1;
            // 
            // gcFormula
            // 
            this.gcFormula.Caption = "公式";
            this.gcFormula.FieldName = "Formula";
            this.gcFormula.Name = "gcFormula";
            // 
            // gcFormulaDescription
            // 
            this.gcFormulaDescription.Caption = "公式描述";
            this.gcFormulaDescription.FieldName = "FormulaDescription";
            this.gcFormulaDescription.Name = "gcFormulaDescription";
            this.gcFormulaDescription.Visible = true;
            this.gcFormulaDescription.VisibleIndex = 2;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(0, 350);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "新增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEditor
            // 
            this.btnEditor.Location = new System.Drawing.Point(74, 350);
            this.btnEditor.Name = "btnEditor";
            this.btnEditor.Size = new System.Drawing.Size(75, 23);
            this.btnEditor.TabIndex = 7;
            this.btnEditor.Text = "修改";
            this.btnEditor.UseVisualStyleBackColor = true;
            this.btnEditor.Click += new System.EventHandler(this.btnEditor_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(148, 350);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "自定义指标列表";
            // 
            // CustomFactorFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 387);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEditor);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.gridControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFactorFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义指标";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomFactorFrom_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
