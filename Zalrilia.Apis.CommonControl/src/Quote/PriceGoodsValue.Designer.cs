namespace Zalrilia.Apis.CommonControl.Quote
{
    partial class PriceGoodsValue
    {
        private System.ComponentModel.IContainer components = null;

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
            TextTableViewColumn textTableViewColumn1 = new TextTableViewColumn();
            TextTableViewColumn textTableViewColumn2 = new TextTableViewColumn();
            TextTableViewRow textTableViewRow1 = new TextTableViewRow();
            TextTableViewCell textTableViewCell1 = new TextTableViewCell();
            TextTableViewCell textTableViewCell2 = new TextTableViewCell();
            TextTableViewRow textTableViewRow2 = new TextTableViewRow();
            TextTableViewCell textTableViewCell3 = new TextTableViewCell();
            TextTableViewCell textTableViewCell4 = new TextTableViewCell();
            TextTableViewRow textTableViewRow3 = new TextTableViewRow();
            TextTableViewCell textTableViewCell5 = new TextTableViewCell();
            TextTableViewCell textTableViewCell6 = new TextTableViewCell();
            TextTableViewRow textTableViewRow4 = new TextTableViewRow();
            TextTableViewCell textTableViewCell7 = new TextTableViewCell();
            TextTableViewCell textTableViewCell8 = new TextTableViewCell();
            TextTableViewRow textTableViewRow5 = new TextTableViewRow();
            TextTableViewCell textTableViewCell9 = new TextTableViewCell();
            TextTableViewCell textTableViewCell10 = new TextTableViewCell();
            TextTableViewRow textTableViewRow6 = new TextTableViewRow();
            TextTableViewCell textTableViewCell11 = new TextTableViewCell();
            TextTableViewCell textTableViewCell12 = new TextTableViewCell();
            TextTableViewRow textTableViewRow7 = new TextTableViewRow();
            TextTableViewCell textTableViewCell13 = new TextTableViewCell();
            TextTableViewCell textTableViewCell14 = new TextTableViewCell();
            TextTableViewRow textTableViewRow8 = new TextTableViewRow();
            TextTableViewCell textTableViewCell15 = new TextTableViewCell();
            TextTableViewCell textTableViewCell16 = new TextTableViewCell();
            TextTableViewRow textTableViewRow9 = new TextTableViewRow();
            TextTableViewCell textTableViewCell17 = new TextTableViewCell();
            TextTableViewCell textTableViewCell18 = new TextTableViewCell();
            TextTableViewRow textTableViewRow10 = new TextTableViewRow();
            TextTableViewCell textTableViewCell19 = new TextTableViewCell();
            TextTableViewCell textTableViewCell20 = new TextTableViewCell();
            TextTableViewRow textTableViewRow11 = new TextTableViewRow();
            TextTableViewCell textTableViewCell21 = new TextTableViewCell();
            TextTableViewCell textTableViewCell22 = new TextTableViewCell();
            TextTableViewRow textTableViewRow12 = new TextTableViewRow();
            TextTableViewCell textTableViewCell23 = new TextTableViewCell();
            TextTableViewCell textTableViewCell24 = new TextTableViewCell();
            TextTableViewRow textTableViewRow13 = new TextTableViewRow();
            TextTableViewCell textTableViewCell25 = new TextTableViewCell();
            TextTableViewCell textTableViewCell26 = new TextTableViewCell();
            TextTableViewRow textTableViewRow14 = new TextTableViewRow();
            TextTableViewCell textTableViewCell27 = new TextTableViewCell();
            TextTableViewCell textTableViewCell28 = new TextTableViewCell();
            TextTableViewRow textTableViewRow15 = new TextTableViewRow();
            TextTableViewCell textTableViewCell29 = new TextTableViewCell();
            TextTableViewCell textTableViewCell30 = new TextTableViewCell();
            TextTableViewRow textTableViewRow16 = new TextTableViewRow();
            TextTableViewCell textTableViewCell31 = new TextTableViewCell();
            TextTableViewCell textTableViewCell32 = new TextTableViewCell();
            TextTableViewRow textTableViewRow17 = new TextTableViewRow();
            TextTableViewCell textTableViewCell33 = new TextTableViewCell();
            TextTableViewCell textTableViewCell34 = new TextTableViewCell();
            TextTableViewRow textTableViewRow18 = new TextTableViewRow();
            TextTableViewCell textTableViewCell35 = new TextTableViewCell();
            TextTableViewCell textTableViewCell36 = new TextTableViewCell();
            TextTableViewRow textTableViewRow19 = new TextTableViewRow();
            TextTableViewCell textTableViewCell37 = new TextTableViewCell();
            TextTableViewCell textTableViewCell38 = new TextTableViewCell();
            this.textTableView1 = new TextTableView();
            this.SuspendLayout();
            // 
            // textTableView1
            // 
            this.textTableView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textTableView1.Caption.Appearance.HAlignment = System.Drawing.StringAlignment.Center;
            this.textTableView1.Caption.Appearance.VAlignment = System.Drawing.StringAlignment.Center;
            this.textTableView1.Caption.Text = "";
            textTableViewColumn1.Appearance.ForeColor = System.Drawing.Color.WhiteSmoke;
            textTableViewColumn1.Appearance.VAlignment = System.Drawing.StringAlignment.Center;
            textTableViewColumn1.Header.Appearance.HAlignment = System.Drawing.StringAlignment.Center;
            textTableViewColumn1.Header.Appearance.VAlignment = System.Drawing.StringAlignment.Center;
            textTableViewColumn2.Appearance.VAlignment = System.Drawing.StringAlignment.Center;
            textTableViewColumn2.Header.Appearance.HAlignment = System.Drawing.StringAlignment.Center;
            textTableViewColumn2.Header.Appearance.VAlignment = System.Drawing.StringAlignment.Center;
            this.textTableView1.Columns.Add(textTableViewColumn1);
            this.textTableView1.Columns.Add(textTableViewColumn2);
            this.textTableView1.Location = new System.Drawing.Point(0, 0);
            this.textTableView1.Margin = new System.Windows.Forms.Padding(0);
            this.textTableView1.Name = "textTableView1";
            this.textTableView1.RowAutoHeight = false;
            textTableViewCell1.Border.Color = System.Drawing.Color.Red;
            textTableViewCell1.Border.Sides = BorderSides.Top;
            textTableViewCell1.Text = "总市值";
            textTableViewCell2.Border.Color = System.Drawing.Color.Red;
            textTableViewCell2.Border.Sides = BorderSides.Top;
            textTableViewRow1.Cells.Add(textTableViewCell1);
            textTableViewRow1.Cells.Add(textTableViewCell2);
            textTableViewRow1.Height = 20;
            textTableViewCell3.Text = "市值";
            textTableViewRow2.Cells.Add(textTableViewCell3);
            textTableViewRow2.Cells.Add(textTableViewCell4);
            textTableViewRow2.Height = 20;
            textTableViewCell5.Text = "收入";
            textTableViewRow3.Cells.Add(textTableViewCell5);
            textTableViewRow3.Cells.Add(textTableViewCell6);
            textTableViewRow3.Height = 20;
            textTableViewCell7.Text = "净利润";
            textTableViewRow4.Cells.Add(textTableViewCell7);
            textTableViewRow4.Cells.Add(textTableViewCell8);
            textTableViewRow4.Height = 20;
            textTableViewCell9.Text = "净资收益率";
            textTableViewRow5.Cells.Add(textTableViewCell9);
            textTableViewRow5.Cells.Add(textTableViewCell10);
            textTableViewRow5.Height = 20;
            textTableViewCell11.Text = "利润增长率";
            textTableViewRow6.Cells.Add(textTableViewCell11);
            textTableViewRow6.Cells.Add(textTableViewCell12);
            textTableViewRow6.Height = 20;
            textTableViewCell13.Text = "净利率";
            textTableViewRow7.Cells.Add(textTableViewCell13);
            textTableViewRow7.Cells.Add(textTableViewCell14);
            textTableViewRow7.Height = 20;
            textTableViewCell15.Text = "每股净资产";
            textTableViewRow8.Cells.Add(textTableViewCell15);
            textTableViewRow8.Cells.Add(textTableViewCell16);
            textTableViewRow8.Height = 20;
            textTableViewCell17.Text = "每股现金流";
            textTableViewRow9.Cells.Add(textTableViewCell17);
            textTableViewRow9.Cells.Add(textTableViewCell18);
            textTableViewRow9.Height = 20;
            textTableViewCell19.Text = "每股股息";
            textTableViewRow10.Cells.Add(textTableViewCell19);
            textTableViewRow10.Cells.Add(textTableViewCell20);
            textTableViewRow10.Height = 20;
            textTableViewCell21.Text = "每股收益";
            textTableViewRow11.Cells.Add(textTableViewCell21);
            textTableViewRow11.Cells.Add(textTableViewCell22);
            textTableViewRow11.Height = 20;
            textTableViewCell23.Text = "涨停值";
            textTableViewRow12.Cells.Add(textTableViewCell23);
            textTableViewRow12.Cells.Add(textTableViewCell24);
            textTableViewRow12.Height = 20;
            textTableViewCell25.Text = "跌停值";
            textTableViewRow13.Cells.Add(textTableViewCell25);
            textTableViewRow13.Cells.Add(textTableViewCell26);
            textTableViewRow13.Height = 20;
            textTableViewCell27.Text = "派息比率";
            textTableViewRow14.Cells.Add(textTableViewCell27);
            textTableViewRow14.Cells.Add(textTableViewCell28);
            textTableViewRow14.Height = 20;
            textTableViewCell29.Text = "周息率";
            textTableViewRow15.Cells.Add(textTableViewCell29);
            textTableViewRow15.Cells.Add(textTableViewCell30);
            textTableViewRow15.Height = 20;
            textTableViewCell31.Text = "年高";
            textTableViewCell32.Text = "";
            textTableViewRow16.Cells.Add(textTableViewCell31);
            textTableViewRow16.Cells.Add(textTableViewCell32);
            textTableViewRow16.Height = 20;
            textTableViewCell33.Text = "年低";
            textTableViewRow17.Cells.Add(textTableViewCell33);
            textTableViewRow17.Cells.Add(textTableViewCell34);
            textTableViewRow17.Height = 20;
            textTableViewCell35.Text = "最小报价";
            textTableViewRow18.Cells.Add(textTableViewCell35);
            textTableViewRow18.Cells.Add(textTableViewCell36);
            textTableViewRow18.Height = 20;
            textTableViewCell37.Text = "财务数据来源";
            textTableViewRow19.Cells.Add(textTableViewCell37);
            textTableViewRow19.Cells.Add(textTableViewCell38);
            textTableViewRow19.Height = 20;
            this.textTableView1.Rows.Add(textTableViewRow1);
            this.textTableView1.Rows.Add(textTableViewRow2);
            this.textTableView1.Rows.Add(textTableViewRow3);
            this.textTableView1.Rows.Add(textTableViewRow4);
            this.textTableView1.Rows.Add(textTableViewRow5);
            this.textTableView1.Rows.Add(textTableViewRow6);
            this.textTableView1.Rows.Add(textTableViewRow7);
            this.textTableView1.Rows.Add(textTableViewRow8);
            this.textTableView1.Rows.Add(textTableViewRow9);
            this.textTableView1.Rows.Add(textTableViewRow10);
            this.textTableView1.Rows.Add(textTableViewRow11);
            this.textTableView1.Rows.Add(textTableViewRow12);
            this.textTableView1.Rows.Add(textTableViewRow13);
            this.textTableView1.Rows.Add(textTableViewRow14);
            this.textTableView1.Rows.Add(textTableViewRow15);
            this.textTableView1.Rows.Add(textTableViewRow16);
            this.textTableView1.Rows.Add(textTableViewRow17);
            this.textTableView1.Rows.Add(textTableViewRow18);
            this.textTableView1.Rows.Add(textTableViewRow19);
            this.textTableView1.ShowCaption = false;
            this.textTableView1.Size = new System.Drawing.Size(236, 380);
            this.textTableView1.TabIndex = 0;
            // 
            // PriceGoodsValue
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.textTableView1);
            this.Name = "PriceGoodsValue";
            this.Size = new System.Drawing.Size(236, 380);
            this.ResumeLayout(false);
        }

        private TextTableView textTableView1;
    }
}
