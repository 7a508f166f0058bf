using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DBUtility
{
    public class DispatchBillPubClass
    {
        /// <summary>
        /// Static, so it is shared by all instances and threads for the life of the process.
        /// Entries are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> Values = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// 网页端安装包的版本信息（站点库的过程 DispatchBillPubClass_GetWebVersion）
        /// </summary>
        public DataTable GetWebVersion(string UserID)
        {
            return PhoneInterface.PhoneProcedure.Table(PhoneInterface.PhoneProcedure.Run(null, "DispatchBillPubClass_GetWebVersion", "UserID", UserID));
        }

        /// <summary>
        /// 记下某门店（键）最近一次的请求；值有变化时返回 true
        /// </summary>
        public bool SetValue(string key, string value)
        {
            string old = null;
            // ConcurrentDictionary rejects null keys, so null is stored as "". The update delegate
            // runs only when the key already exists, so on the first call old stays null.
            Values.AddOrUpdate(key ?? "", value, (k, current) => { old = current; return value; });
            // The first call for a key returns true unless value is null. Repeating the same value
            // returns false.
            return old != value;
        }

        /// <summary>
        /// 把实体列表转成表：每个公共属性一列，每个实体一行；空值写 DBNull。
        /// </summary>
        public DataTable ListToDataTable<T>(List<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                // DataTable columns cannot be Nullable<T>, so int? becomes an int column and nulls
                // are stored as DBNull.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                dt.Columns.Add(property.Name, type);
            }
            foreach (T item in list)
            {
                DataRow row = dt.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
