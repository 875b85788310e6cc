/*
 * Provides a small dialog with OK and Cancel buttons for changing factor parameters. OK only
 * raises BtnOKClicked for subscribers to handle, while Cancel closes the form and sets
 * DialogResult to Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Zalrilia.Apis.CommonControl;
using Zalrilia.Apis.Data;


namespace Zalrilia.Apis.QuoteDataOperate
{
    public class MofiFactorParameFrom : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The buttons are internal, so other classes in this assembly can reach them directly.
        /// </summary>
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;

        public MofiFactorParameFrom()
        {
            InitializeComponent();
        
        }
        public MofiFactorParameFrom(string strFactorID)
        {

            InitializeComponent();
         
        }
        [Description("当点击OK按钮式发生")]
        [Category("Event")]
        public event EventHandler BtnOKClicked;
        /// <summary>
        /// Passes null rather than EventArgs.Empty, so handlers must not use e. The form stays open
        /// and its DialogResult is untouched unless a handler changes it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (BtnOKClicked != null)
            {
                BtnOKClicked(this, null);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        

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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(56, 346);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(182, 346);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MofiFactorParameFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 381);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MofiFactorParameFrom";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改指标参数";
            this.ResumeLayout(false);
        }
    }
}
