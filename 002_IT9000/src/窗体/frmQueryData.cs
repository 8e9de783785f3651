/*
 * Lists the user tables reachable through the shared OLE DB connection, shows the chosen table's
 * rows in a read-only grid, and lets the user delete that table or export the grid to a CSV file.
 * When the form is shown, table names are read from the connection schema into the list box.
 * Selecting a name queries that table and binds the result to the grid, which the delete and
 * export buttons then act on. Captions and messages come from the main form's language table when
 * it is loaded, otherwise from fixed English text. The CSV separator is read from the system
 * locale when the form is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevComponents.DotNetBar;

namespace IT9000.窗体
{
    /// <summary>
    /// Dialog form whose state is the main-form reference, the separator character and the designer
    /// controls; no data is cached apart from what the grid is bound to.
    /// </summary>
    public class frmQueryData : Office2007Form
    {
        /// <summary>
        /// Main form passed to the constructor; only its FlanguageList is used here, for captions
        /// and messages.
        /// </summary>
        private IT9000 FIT9000;
        /// <summary>
        /// Separator written between CSV fields; the constructor replaces this comma with the first
        /// character of the locale string.
        /// </summary>
        private char FsCSV = ',';

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern int GetLocaleInfo(int d, int s, System.Text.StringBuilder k, int dd);

        /// <summary>
        /// Replaces the designer captions with localized text. It returns early when the main form
        /// or its language table is null.
        /// </summary>
        private void UpdateUILanguage()
        {
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;
                // An exception from any lookup is swallowed and stops the remaining assignments,
                // so later controls keep their designer text.
                try
                {
                    this.Text = FIT9000.FlanguageList["DataQuery"];
                    lblTableName.Text = FIT9000.FlanguageList["TableName"];
                    lblDataList.Text = FIT9000.FlanguageList["DataList"];
                    tbnDelete.Text = FIT9000.FlanguageList["Delete"];
                    tbnExport.Text = FIT9000.FlanguageList["Export"];
                    tbnCancel.Text = FIT9000.FlanguageList["Cancel"];

                }
                catch
                {
                }
        }
        
		/// <summary>
		/// Returns the names of base tables on the shared connection, or null if anything throws.
		/// The connection is opened if closed and is always closed afterwards in finally.
		/// </summary>
		private List<string> GetTableNameList()
		{
            List<string> tableNameList = new List<string>(); 
			try
			{
				if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Closed)
					GlobalVariable.g_cnDatabaseLink.Open();

				DataTable dataTable = GlobalVariable.g_cnDatabaseLink.GetSchema("Tables");
				foreach (DataRow dr in dataTable.Rows)
				{
					// In the OLE DB "Tables" schema, column 3 is TABLE_TYPE and column 2 is
					// TABLE_NAME; only rows typed "TABLE" are kept, so views and system tables are
					// skipped.
					if (dr[3].ToString() == "TABLE")
                        tableNameList.Add(dr[2].ToString());
				}
				return tableNameList;
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				if (GlobalVariable.g_cnDatabaseLink.State == ConnectionState.Open)
					GlobalVariable.g_cnDatabaseLink.Close();
			}

		}
		
		/// <summary>
		/// UpdateUILanguage needs FIT9000, so the field is assigned before that call.
		/// </summary>
		public frmQueryData(IT9000 frmMain)
		{
			InitializeComponent();			
            FIT9000 = frmMain;
            UpdateUILanguage();

            StringBuilder builder = new StringBuilder(255);
            // The locale string goes into a 255-character buffer, and only its first character
            // becomes FsCSV.
            GetLocaleInfo(0x0800, 0x000C, builder, 255);
            string s = builder.ToString();
            FsCSV = s[0];
        }
		
		/// <summary>
		/// Loads the selected table into the grid. A missing connection or an empty selection does
		/// nothing, and a table that no longer exists gets an error message instead.
		/// </summary>
		private void lstTableName_SelectedIndexChanged(object sender, EventArgs e)
		{
            try
            {
                if (GlobalVariable.g_cnDatabaseLink == null) return;
                if (lstTableName.SelectedIndex < 0) return;
                string strTableName = lstTableName.Items[lstTableName.SelectedIndex].ToString();
                if (!GlobalVariable.isTableExists(GlobalVariable.g_cnDatabaseLink, strTableName))
                {
                    if (FIT9000.FlanguageList != null)
                        MessageBox.Show(FIT9000.FlanguageList["TableError"]);
                    else
                        MessageBox.Show("Table Error!");
                    return;
                }

                // The DataSource is cleared first because DataGridView refuses Rows.Clear while it
                // is data-bound.
                dataGridView1.DataSource = null;
                dataGridView1.Rows.Clear();

                DataSet ds = new DataSet();
                // Every "]" in the name is doubled so the name stays inside the bracket quoting,
                // for example "a]b" becomes "[a]]b]". Rows are ordered by SaveTime, then ID.
                string strSQL = "select * from [" + strTableName.Replace("]", "]]") + "] order by SaveTime,ID";
                OleDbDataAdapter da = new OleDbDataAdapter(strSQL, GlobalVariable.g_cnDatabaseLink);
                da.Fill(ds);
                dataGridView1.DataSource = ds.Tables[0].DefaultView;
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    // Column sorting is switched off, so the grid always shows the query order.
                    dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    // The SaveTime column is matched by its header text and shown with seconds
                    // precision in a wider column.
                    if (dataGridView1.Columns[i].HeaderText == "SaveTime")
                    {
                        dataGridView1.Columns[i].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
                        dataGridView1.Columns[i].Width = 200;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
		}
		
		/// <summary>
		/// Refills the list on every show. A null list means reading the schema failed, and the
		/// list is left empty.
		/// </summary>
		private void frmQueryData_Shown(object sender, EventArgs e)
		{
            lstTableName.Items.Clear();
            List<string> listTableName = GetTableNameList();
            if (listTableName == null) return;
            foreach(string strTableName in listTableName)
            {
                lstTableName.Items.Add(strTableName);
            }
		}
		
		/// <summary>
		/// Drops the selected table after a Yes confirmation. The language table and fallback
		/// branches differ only in prompt text.
		/// </summary>
		private void tbnDelete_Click(object sender, EventArgs e)
		{
            try
            {
                if (GlobalVariable.g_cnDatabaseLink == null) return;
                if (lstTableName.SelectedIndex < 0) return;
                string strTableName = lstTableName.Items[lstTableName.SelectedIndex].ToString();
                if (GlobalVariable.isTableExists(GlobalVariable.g_cnDatabaseLink, strTableName))
                {
                    if (FIT9000.FlanguageList != null)
                    {
                        if( MessageBox.Show(FIT9000.FlanguageList["DeleteThisTable"], FIT9000.FlanguageList["Warn"], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, strTableName);
                            // The list item and the grid binding are removed only after
                            // DetelteTableName returns; an exception skips both and is shown by
                            // the catch.
                            lstTableName.Items.RemoveAt(lstTableName.SelectedIndex);
                            dataGridView1.DataSource = null;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("delete this table?", "warn", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            GlobalVariable.DetelteTableName(GlobalVariable.g_cnDatabaseLink, strTableName);
                            lstTableName.Items.RemoveAt(lstTableName.SelectedIndex);
                            dataGridView1.DataSource = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Export does nothing for an empty grid. The chosen path must end in "CSV", compared
        /// case-insensitively after trimming, or nothing is written.
        /// </summary>
        private void tbnExport_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count == 0) return;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "csv files|*.csv";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export CSV File";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string dir = saveFileDialog1.FileName;
                if (dir.Trim().ToUpper().EndsWith("CSV"))
                    ExportCSV(dataGridView1, dir);
            }
        }

        /// <summary>
        /// Writes the visible grid columns as lines joined by FsCSV, header first, in the system
        /// default ANSI encoding. Field values are not quoted or escaped.
        /// </summary>
        private void ExportCSV(DataGridView dv, string filename)
        {
            try 
            { 
                // The false argument overwrites an existing file instead of appending.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filename, false, Encoding.Default))
                {
                    StringBuilder somecode = new StringBuilder();

                    // j is the first column index exported; at 0, all columns are considered.
                    int j = 0;

                    //save header
                    for (int i = j; i < dv.ColumnCount; i++)
                    {
                        if (dv.Columns[i].Visible)
                        {
                            // The header omits the separator only after the last column index, so
                            // "ID", "Value", "SaveTime" gives "ID,Value,SaveTime" with a comma
                            // separator.
                            if (i == dv.ColumnCount - 1)
                                somecode.Append(dv.Columns[i].HeaderText);
                            else
                                somecode.Append(dv.Columns[i].HeaderText + FsCSV.ToString());
                        }
                    }
                    writer.WriteLine(somecode.ToString());

                    //save data
                    for (int k = 0; k < dv.Rows.Count; k++)
                    {
                        somecode.Clear();
                        for (int i = j; i < dv.ColumnCount; i++)
                        {
                            if (dv.Columns[i].Visible)
                            {
                                // In data rows the separator is placed before each field once the
                                // line has content, so the first visible field opens the line.
                                if (somecode.Length == 0)
                                    somecode.Append(dv.Rows[k].Cells[i].Value.ToString());
                                else
                                    somecode.Append(FsCSV.ToString() +  dv.Rows[k].Cells[i].Value.ToString());
                            }
                        }
                        writer.WriteLine(somecode.ToString());
                    }
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // This point is reached only when writing succeeded, because the catch returns after
            // showing the error.
            if (FIT9000.FlanguageList != null)
                MessageBox.Show(FIT9000.FlanguageList["ExportFinished"]);
            else
                MessageBox.Show("Export Finished!");
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.lblTableName.Size = new System.Drawing.Size(74, 15);
            this.lblTableName.TabIndex = 0;
            this.lblTableName.Text = "Table Name";
            // 
            // lstTableName
            // 
            this.lstTableName.FormattingEnabled = true;
            this.lstTableName.HorizontalScrollbar = true;
            this.lstTableName.ItemHeight = 15;
            this.lstTableName.Location = new System.Drawing.Point(12, 28);
            this.lstTableName.Name = "lstTableName";
            this.lstTableName.Size = new System.Drawing.Size(138, 364);
            this.lstTableName.TabIndex = 1;
            this.lstTableName.SelectedIndexChanged += new System.EventHandler(this.lstTableName_SelectedIndexChanged);
            // 
            // lblDataList
            // 
            this.lblDataList.AutoSize = true;
            this.lblDataList.Location = new System.Drawing.Point(154, 10);
            this.lblDataList.Name = "lblDataList";
            this.lblDataList.Size = new System.Drawing.Size(56, 15);
            this.lblDataList.TabIndex = 2;
            this.lblDataList.Text = "Data List";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(156, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(455, 369);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // tbnDelete
            // 
            this.tbnDelete.Location = new System.Drawing.Point(615, 302);
            this.tbnDelete.Name = "tbnDelete";
            this.tbnDelete.Size = new System.Drawing.Size(75, 27);
            this.tbnDelete.TabIndex = 4;
            this.tbnDelete.Text = "Delete";
            this.tbnDelete.UseVisualStyleBackColor = true;
            this.tbnDelete.Click += new System.EventHandler(this.tbnDelete_Click);
            // 
            // tbnExport
            // 
            this.tbnExport.Location = new System.Drawing.Point(615, 336);
            this.tbnExport.Name = "tbnExport";
            this.tbnExport.Size = new System.Drawing.Size(75, 27);
            this.tbnExport.TabIndex = 5;
            this.tbnExport.Text = "Export...";
            this.tbnExport.UseVisualStyleBackColor = true;
            this.tbnExport.Click += new System.EventHandler(this.tbnExport_Click);
            // 
            // tbnCancel
            // 
            this.tbnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tbnCancel.Location = new System.Drawing.Point(615, 370);
            this.tbnCancel.Name = "tbnCancel";
            this.tbnCancel.Size = new System.Drawing.Size(75, 27);
            this.tbnCancel.TabIndex = 7;
            this.tbnCancel.Text = "Cancel";
            this.tbnCancel.UseVisualStyleBackColor = true;
            // 
            // frmQueryData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(695, 401);
            this.Controls.Add(this.tbnCancel);
            this.Controls.Add(this.tbnExport);
            this.Controls.Add(this.tbnDelete);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblDataList);
            this.Controls.Add(this.lstTableName);
            this.Controls.Add(this.lblTableName);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQueryData";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Query Data";
            this.Shown += new System.EventHandler(this.frmQueryData_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.ListBox lstTableName;
        private System.Windows.Forms.Label lblDataList;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button tbnDelete;
        private System.Windows.Forms.Button tbnExport;
        private System.Windows.Forms.Button tbnCancel;
        /// <summary>
        /// Container for designer components, disposed in Dispose when non-null.
        /// </summary>
        private IContainer components = null;

        #endregion
    }
}
