/*
 * Dialog for browsing the battery test tables, using the owning IT8912Form's OLE DB connection,
 * language list, CSV separator and table helpers. When shown it lists the database's user tables.
 * Picking one fills a read-only grid ordered by SaveTime then ID, Delete drops the chosen table
 * after confirmation, and Export writes the grid to a CSV file. Every caption goes through
 * GetText, which falls back to the designer text when no translation exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IT8912
{
    /// <summary>
    /// 电池测试数据查询: 列出 BatteryDB.mdb 的表, 显示表中数据, 删除表, 导出 CSV。
    /// Same job as the host's data query, on the panel's own connection and language list.
    /// </summary>
    public class frmQueryData : Form
    {
        /// <summary>
        /// The owner supplies the connection, language list, separator and table helpers; it is
        /// dereferenced without a null check.
        /// </summary>
        private IT8912Form FIT8912Form;

        public frmQueryData(IT8912Form frmOwner)
        {
            InitializeComponent();
            FIT8912Form = frmOwner;
            UpdateUILanguage();
        }

        /// <summary>
        /// Returns sDefault when the language list is null or lacks the key.
        /// </summary>
        private string GetText(string sKey, string sDefault)
        {
            string sText;
            if (FIT8912Form.FlanguageList != null && FIT8912Form.FlanguageList.TryGetValue(sKey, out sText))
                return sText;
            return sDefault;
        }

        private void UpdateUILanguage()
        {
            // Each current designer text is passed as the default, so an untranslated key leaves
            // the English caption in place.
            this.Text = GetText("DataQuery", this.Text);
            lblTableName.Text = GetText("TableName", lblTableName.Text);
            lblDataList.Text = GetText("DataList", lblDataList.Text);
            tbnDelete.Text = GetText("Delete", tbnDelete.Text);
            tbnExport.Text = GetText("Export", tbnExport.Text);
            tbnCancel.Text = GetText("Cancel", tbnCancel.Text);
        }

        private void frmQueryData_Shown(object sender, EventArgs e)
        {
            lstTableName.Items.Clear();
            // Opened only if closed, and closed afterwards whenever open, including when it was
            // already open on entry.
            OleDbConnection cn = FIT8912Form.FcnDatabaseLink;
            if (cn == null) return;
            try
            {
                if (cn.State == ConnectionState.Closed)
                    cn.Open();
                // Schema column 3 is TABLE_TYPE and column 2 is TABLE_NAME.
                foreach (DataRow dr in cn.GetSchema("Tables").Rows)
                {
                    // Only rows of type TABLE are listed, which leaves out views and system
                    // tables.
                    if (dr[3].ToString() == "TABLE")
                        lstTableName.Items.Add(dr[2].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                    cn.Close();
            }
        }

        private void lstTableName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstTableName.SelectedIndex < 0) return;
            string strTableName = lstTableName.Items[lstTableName.SelectedIndex].ToString();
            if (!FIT8912Form.isTableExists(strTableName))
            {
                MessageBox.Show(GetText("TableError", "Table Error!"));
                return;
            }
            try
            {
                dataGridView1.DataSource = null;
                DataSet ds = new DataSet();
                // The name is bracketed with ']' doubled, e.g. A]B becomes [A]]B]; a table without
                // SaveTime or ID fails here and shows the error.
                string strSQL = "select * from [" + strTableName.Replace("]", "]]") + "] order by SaveTime,ID";
                // Fill opens and closes the connection itself when it is closed.
                new OleDbDataAdapter(strSQL, FIT8912Form.FcnDatabaseLink).Fill(ds);
                dataGridView1.DataSource = ds.Tables[0].DefaultView;
                foreach (DataGridViewColumn col in dataGridView1.Columns)
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tbnDelete_Click(object sender, EventArgs e)
        {
            if (lstTableName.SelectedIndex < 0) return;
            string strTableName = lstTableName.Items[lstTableName.SelectedIndex].ToString();
            if (!FIT8912Form.isTableExists(strTableName)) return;
            if (MessageBox.Show(GetText("DeleteThisTable", "delete this table?"), GetText("Warn", "warn"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FIT8912Form.DetelteTableName(strTableName);
                lstTableName.Items.RemoveAt(lstTableName.SelectedIndex);
                dataGridView1.DataSource = null;
            }
        }

        private void tbnExport_Click(object sender, EventArgs e)
        {
            // An empty grid, including after a delete, exports nothing.
            if (dataGridView1.Rows.Count == 0) return;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "csv files|*.csv";
            saveFileDialog1.RestoreDirectory = true;
            // Writes only when the chosen name, trimmed, ends in CSV in any letter case.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && saveFileDialog1.FileName.Trim().ToUpper().EndsWith("CSV"))
                ExportCSV(saveFileDialog1.FileName);
        }

        private void ExportCSV(string filename)
        {
            try
            {
                // Overwrites the file, encoded with the system ANSI code page.
                using (StreamWriter writer = new StreamWriter(filename, false, Encoding.Default))
                {
                    string sSeparator = FIT8912Form.FsCSV.ToString();
                    List<string> fields = new List<string>();
                    foreach (DataGridViewColumn col in dataGridView1.Columns)
                        fields.Add(col.HeaderText);
                    writer.WriteLine(string.Join(sSeparator, fields.ToArray()));
                    foreach (DataGridViewRow row in dataGridView1.Rows)
                    {
                        fields.Clear();
                        foreach (DataGridViewCell cell in row.Cells)
                            fields.Add(cell.Value.ToString());
                        writer.WriteLine(string.Join(sSeparator, fields.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // Returning here skips the success message after an error.
                return;
            }
            MessageBox.Show(GetText("ExportFinished", "Export Finished"));
        }

        #region Windows 窗体设计器生成的代码
        private Label lblTableName;
        private ListBox lstTableName;
        private Label lblDataList;
        private DataGridView dataGridView1;
        private Button tbnDelete;
        private Button tbnExport;
        private Button tbnCancel;

        /// <summary>
        /// Cancel has DialogResult.Cancel and is the CancelButton, so it or Esc closes the modal
        /// dialog with no handler; the grid allows no edits, additions or deletions.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTableName = new System.Windows.Forms.Label();
            this.lstTableName = new System.Windows.Forms.ListBox();
            this.lblDataList = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tbnDelete = new System.Windows.Forms.Button();
            this.tbnExport = new System.Windows.Forms.Button();
            this.tbnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTableName
            // 
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new System.Drawing.Point(12, 10);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Text = "Table Name";
            // 
            // lstTableName
            // 
            this.lstTableName.Location = new System.Drawing.Point(12, 28);
            this.lstTableName.Name = "lstTableName";
            this.lstTableName.Size = new System.Drawing.Size(138, 364);
            this.lstTableName.SelectedIndexChanged += new System.EventHandler(this.lstTableName_SelectedIndexChanged);
            // 
            // lblDataList
            // 
            this.lblDataList.AutoSize = true;
            this.lblDataList.Location = new System.Drawing.Point(154, 10);
            this.lblDataList.Name = "lblDataList";
            this.lblDataList.Text = "Data List";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new System.Drawing.Point(156, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(455, 369);
            // 
            // tbnDelete
            // 
            this.tbnDelete.Location = new System.Drawing.Point(615, 302);
            this.tbnDelete.Name = "tbnDelete";
            this.tbnDelete.Size = new System.Drawing.Size(75, 27);
            this.tbnDelete.Text = "Delete";
            this.tbnDelete.Click += new System.EventHandler(this.tbnDelete_Click);
            // 
            // tbnExport
            // 
            this.tbnExport.Location = new System.Drawing.Point(615, 336);
            this.tbnExport.Name = "tbnExport";
            this.tbnExport.Size = new System.Drawing.Size(75, 27);
            this.tbnExport.Text = "Export...";
            this.tbnExport.Click += new System.EventHandler(this.tbnExport_Click);
            // 
            // tbnCancel
            // 
            this.tbnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tbnCancel.Location = new System.Drawing.Point(615, 370);
            this.tbnCancel.Name = "tbnCancel";
            this.tbnCancel.Size = new System.Drawing.Size(75, 27);
            this.tbnCancel.Text = "Cancel";
            // 
            // frmQueryData
            // 
            this.CancelButton = this.tbnCancel;
            this.ClientSize = new System.Drawing.Size(695, 401);
            this.Controls.Add(this.lblTableName);
            this.Controls.Add(this.lstTableName);
            this.Controls.Add(this.lblDataList);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tbnDelete);
            this.Controls.Add(this.tbnExport);
            this.Controls.Add(this.tbnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQueryData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Query Data";
            this.Shown += new System.EventHandler(this.frmQueryData_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
