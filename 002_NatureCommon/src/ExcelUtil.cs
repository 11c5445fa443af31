/*
 * Loads each worksheet of a spreadsheet into one DataSet through Aspose.Cells, with one DataTable
 * per non-empty sheet, named after that sheet. Row 0 of a sheet gives the column names. Each later
 * row, up to the last used row, becomes a DataRow of trimmed cell strings, so every column holds
 * text.
 */
using System;
using System.Data;

using Aspose.Cells;


namespace Nature.Common
{
    public class ExcelUtil
    {
        /// <summary>
        /// (已测试)
        /// 读入Excel文件，Excel文件中工作簿的名称就是返回的DataTable的名称，文件中工作簿的列名就是DataTable的列名
        /// </summary>
        public static  System.Data.DataSet ReadExcel(String filename)
        {
           
      
                Workbook wb = new Workbook(filename);

                System.Data.DataSet ds = new System.Data.DataSet();
                foreach (Worksheet ws in wb.Worksheets)
                {
                    //如果不是常规列表，会报错：新表与约束"约束 2"冲突。 ，数据的时间与数据库的字段类型不符合
                    DataTable dt = new DataTable();
                    Aspose.Cells.Cells cells = ws.Cells;
                    // MaxDataColumn is negative when a sheet holds no data, so that sheet adds no
                    // table.
                    if (cells.MaxDataColumn < 0)
                        continue;
                    for (int i = 0; i < (cells.MaxDataColumn + 1); i++)
                    {
                        string name = cells[0, i].StringValue.Trim();
                        // A repeated header is added with a null name, which DataTable replaces
                        // with a generated name such as "Column3", so both columns are kept.
                        dt.Columns.Add(dt.Columns.Contains(name) ? null : name);
                    }
                    // Starts at 1 because row 0 is the header, and the bound includes MaxDataRow.
                    for (int j = 1; j < (cells.MaxDataRow + 1); j++)
                    {
                        DataRow dr = dt.NewRow();
                        for (int i = 0; i < (cells.MaxDataColumn + 1 ); i++)
                        {
                            try
                            {
                                string values = cells[j, i].StringValue.Trim();
                                dr[i] = values;
                            }
                            catch (Exception)
                            {
                                // If reading a cell throws, the rest of that row stays empty and
                                // the row is still added.
                                break;
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                    dt.TableName = ws.Name;
                    ds.Tables.Add(dt);

                }
                return ds;
            
        }

     

    }
}
