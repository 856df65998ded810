/*
 * Shows a DataTable read-only in a details list, with one list column per table column and one
 * item per table row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ETSnitch
{
    public class Report : Form
    {
        private DataTable _oTable;
        private IContainer components;
        private ListView _oList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Report));
            this._oList = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // _oList
            // 
            this._oList.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oList.FullRowSelect = true;
            this._oList.Location = new System.Drawing.Point(0, 0);
            this._oList.Name = "_oList";
            this._oList.Size = new System.Drawing.Size(720, 613);
            this._oList.TabIndex = 0;
            this._oList.UseCompatibleStateImageBehavior = false;
            this._oList.View = System.Windows.Forms.View.Details;
            // 
            // Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 613);
            this.Controls.Add(this._oList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Report";
            this.Text = "Report";
            this.Load += new System.EventHandler(this.Report_Load);
            this.ResumeLayout(false);

        }

        public Report(DataTable oTable)
        {
            // The table is only read when the form loads, so rows added before it is shown still
            // appear.
            _oTable = oTable;
            InitializeComponent();
        }

        private void Report_Load(object sender, EventArgs e)
        {
            foreach (DataColumn oColumn in _oTable.Columns)
                _oList.Columns.Add(oColumn.ColumnName);

            foreach (DataRow oRow in _oTable.Rows)
            {
                // The first value becomes the item text and the rest its subitems; concatenating
                // with an empty string turns null into an empty cell.
                ListViewItem oItem = new ListViewItem(oRow.ItemArray[0]+"");
                for (int i = 1; i < oRow.ItemArray.Length; i++)
                    oItem.SubItems.Add(oRow.ItemArray[i]+"");
                _oList.Items.Add(oItem);
            }
        }
    }
}
