using System;
using System.Data;

namespace RALMEVELRequestUtility
{
    public static class Extensions
    {
        /// <summary>
        /// null 和 DBNull 为空串
        /// </summary>
        public static string ObjectToString(this object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// 写入一列的值；该列不是文本列时换成同名的文本列
        /// </summary>
        public static void AddReplenish(this DataRow row, string column, string value)
        {
            DataTable table = row.Table;
            if (!table.Columns.Contains(column))
            {
                table.Columns.Add(column, typeof(string));
            }
            else if (table.Columns[column].DataType != typeof(string))
            {
                // The ordinal is read before the swap so the text column can go back to the old
                // column's position.
                int ordinal = table.Columns[column].Ordinal;
                DataColumn text = table.Columns.Add(column + "_text", typeof(string));
                foreach (DataRow r in table.Rows)
                {
                    // Every row's existing value is copied as text before the typed column is
                    // dropped.
                    r[text] = Convert.ToString(r[column]);
                }
                table.Columns.Remove(column);
                // The name is free only after Remove.
                text.ColumnName = column;
                text.SetOrdinal(ordinal);
            }
            row[column] = value;
        }
    }
}
