/*
 * Builds and runs the SQL for every DAL table through System.Data.SqlClient. DbHelperSQL holds the
 * static connection string, which must be set before any use, and four runners that each open
 * their own connection. DbHelperSQL<T> turns a model type T and a bracketed table name into
 * insert, update, delete, paged select and count statements, and maps result columns onto T's
 * properties by name through reflection. Values travel as @ parameters, while column names, where
 * clauses, sort columns and ID lists go into the SQL as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Obsalia.DAL
{
    /// <summary>
    /// 数据库连接与执行。The calling program sets connectionString once at start; every call opens
    /// its own connection with it. Parameters are given as name, value pairs.
    /// </summary>
    public class DbHelperSQL
    {
        public static string connectionString = "";

        #region
        /// <summary>
        /// Names are cast to string, and a null value is sent as DBNull.Value so the column gets
        /// SQL NULL; AddWithValue takes the SQL type from the value's CLR type.
        /// </summary>
        private static SqlCommand Command(SqlConnection conn, string sql, object[] parms)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i < parms.Length; i += 2)
                cmd.Parameters.AddWithValue((string)parms[i], parms[i + 1] ?? DBNull.Value);
            return cmd;
        }

        public static int ExecuteSql(string sql, params object[] parms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Command(conn, sql, parms).ExecuteNonQuery();
            }
        }

        public static object GetSingle(string sql, params object[] parms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return Command(conn, sql, parms).ExecuteScalar();
            }
        }

        /// <summary>
        /// The reader closes its connection when it is closed.
        /// </summary>
        public static SqlDataReader ExecuteReader(string sql, params object[] parms)
        {
            // There is no using block here because the connection must outlive this method while
            // the caller reads; if opening or executing throws, the catch closes the connection
            // and rethrows.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                return Command(conn, sql, parms).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static DataTable Query(string sql, params object[] parms)
        {
            // The connection is not opened here because SqlDataAdapter.Fill opens a closed
            // connection itself and closes it again when done.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                DataTable dt = new DataTable();
                new SqlDataAdapter(Command(conn, sql, parms)).Fill(dt);
                return dt;
            }
        }
        #endregion
    }

    /// <summary>
    /// The SQL that every table shares. T is the table's model: one property per column, same name.
    /// </summary>
    public abstract class DbHelperSQL<T> : DbHelperSQL where T : class, new()
    {
        protected readonly string table;

        protected DbHelperSQL(string name)
        {
            // The brackets let a reserved word such as User serve as the table name.
            table = "[" + name + "]";
        }

        private static string Where(string where)
        {
            return string.IsNullOrEmpty(where) ? "" : " WHERE " + where;
        }

        private static string And(string where)
        {
            // The parentheses keep an OR from the caller inside its own group: "A=1 OR B=2"
            // becomes " AND (A=1 OR B=2)", so it can't widen the condition before it.
            return string.IsNullOrEmpty(where) ? "" : " AND (" + where + ")";
        }

        #region 添加 修改 删除
        /// <summary>
        /// b true adds a row with ID max + 1, b false updates every column of row model's ID.
        /// </summary>
        protected int AddOrUp(T model, bool b)
        {
            // Every public property of T except ID is taken as a column, so T needs an ID property
            // and a column for each of the others.
            PropertyInfo[] props = typeof(T).GetProperties().Where(p => p.Name != "ID").ToArray();
            List<object> parms = new List<object> { "@ID", typeof(T).GetProperty("ID").GetValue(model) };
            foreach (PropertyInfo p in props)
                parms.AddRange(new[] { "@" + p.Name, p.GetValue(model) });
            // The insert is INSERT ... SELECT over an aggregate with no GROUP BY, which yields one
            // row even on an empty table. Existing IDs 3 and 7 give the new row ID 8, an empty
            // table gives 1, and model.ID is ignored. The update writes every property, so one
            // left at its default overwrites its column with that default.
            string sql = b
                ? "INSERT INTO " + table + " (ID," + string.Join(",", props.Select(p => p.Name)) + ") SELECT COALESCE(MAX(ID),0)+1,"
                    + string.Join(",", props.Select(p => "@" + p.Name)) + " FROM " + table
                : "UPDATE " + table + " SET " + string.Join(",", props.Select(p => p.Name + "=@" + p.Name)) + " WHERE ID=@ID";
            return ExecuteSql(sql, parms.ToArray());
        }

        /// <summary>
        /// b false deletes the rows; b true sets IsDel to 1 (isdel true) or 2.
        /// </summary>
        protected int Del(string ids, bool b, bool isdel)
        {
            // ids is a comma-separated list put into IN (...) as text, such as "3,5,9", so it must
            // not be empty.
            if (!b) return ExecuteSql("DELETE FROM " + table + " WHERE ID IN (" + ids + ")");
            return ExecuteSql("UPDATE " + table + " SET IsDel=@IsDel WHERE ID IN (" + ids + ")", "@IsDel", isdel ? 1 : 2);
        }

        protected int Del(string where, bool b)
        {
            // An empty where reaches every row of the table.
            return ExecuteSql((b ? "UPDATE " + table + " SET IsDel=2" : "DELETE FROM " + table) + Where(where));
        }

        protected int UpDate(List<string> StrValue, int ID)
        {
            // Each StrValue entry is a finished SQL assignment: {"OrderID=3", "IsDel=0"} gives SET
            // OrderID=3,IsDel=0. Only the ID is a parameter, and an empty list leaves SET with
            // nothing, which the server rejects.
            return ExecuteSql("UPDATE " + table + " SET " + string.Join(",", StrValue) + " WHERE ID=@ID", "@ID", ID);
        }

        protected int UpDate(List<string> StrValue, string IDs)
        {
            return ExecuteSql("UPDATE " + table + " SET " + string.Join(",", StrValue) + " WHERE ID IN (" + IDs + ")");
        }

        protected int UpDate(string strvalue, string ziduan, object id)
        {
            // ziduan is put in as the column name; the value always goes as a string parameter,
            // which the server converts to the column's type.
            return ExecuteSql("UPDATE " + table + " SET " + ziduan + "=@Value WHERE ID=@ID", "@Value", strvalue, "@ID", id);
        }

        /// <summary>
        /// StrValue[0] holds the column names, StrValue[1] their values.
        /// </summary>
        protected int UpDate(List<string>[] StrValue, int ID)
        {
            // Names and values pair by index into @p0, @p1 and so on: {"AdName","AdCode"} with
            // {"a","b"} gives SET AdName=@p0,AdCode=@p1. StrValue[1] needs at least as many
            // entries as StrValue[0].
            List<object> parms = new List<object> { "@ID", ID };
            for (int i = 0; i < StrValue[0].Count; i++)
                parms.AddRange(new object[] { "@p" + i, StrValue[1][i] });
            string set = string.Join(",", StrValue[0].Select((c, i) => c + "=@p" + i));
            return ExecuteSql("UPDATE " + table + " SET " + set + " WHERE ID=@ID", parms.ToArray());
        }
        #endregion

        #region 查询
        public T GetModel(int id)
        {
            using (SqlDataReader dr = ExecuteReader("SELECT * FROM " + table + " WHERE ID=@ID", "@ID", id))
                return dr.Read() ? ToModel(dr) : null;
        }

        public T SetModel(SqlDataReader dr)
        {
            // Maps the reader's current row, so the caller must already have called Read and got
            // true.
            return ToModel(dr);
        }

        public T SetModel(DataRow dr)
        {
            return ToModel(dr.Table.Columns.Cast<DataColumn>().Select(c => (c.ColumnName, dr[c])));
        }

        protected static T ToModel(IDataRecord dr)
        {
            return ToModel(Enumerable.Range(0, dr.FieldCount).Select(i => (dr.GetName(i), dr.GetValue(i))));
        }

        private static T ToModel(IEnumerable<(string, object)> fields)
        {
            T model = new T();
            foreach ((string name, object value) in fields)
            {
                // GetProperty matches case-sensitively, so a column must spell its property's name
                // exactly; a column without a property, such as the paging query's RowNum, is
                // skipped.
                PropertyInfo p = typeof(T).GetProperty(name);
                // A NULL column leaves the property at its default; ChangeType converts, for
                // example, a long to an int property, and throws when it can't.
                if (p != null && value != DBNull.Value) p.SetValue(model, Convert.ChangeType(value, p.PropertyType));
            }
            return model;
        }

        /// <summary>
        /// Page curpage of pagesize rows. IsDel -1 all rows, 1 or 2 those rows, else IsDel 0;
        /// DescOrAsc 1 ascending, else descending.
        /// </summary>
        private TResult Page<TResult>(Func<string, object[], TResult> run, int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc)
        {
            // IsDel -1 drops the filter, and the @IsDel sent below then goes unused.
            string cond = (IsDel == -1 ? "1=1" : "IsDel=@IsDel") + And(where);
            string order = (string.IsNullOrEmpty(orderid) ? "ID" : orderid) + (DescOrAsc == 1 ? " ASC" : " DESC");
            // Rows are numbered from 1 in the chosen order, and the page runs from @Start to @End:
            // page 3 of 10 gives rows 21 to 30, and page 0 or less gives none. IsDel values other
            // than 1 or 2 are sent as 0.
            return run("SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY " + order + ") AS RowNum, * FROM " + table + " WHERE " + cond
                + ") AS p WHERE RowNum BETWEEN @Start AND @End ORDER BY RowNum",
                new object[] { "@IsDel", IsDel == 1 || IsDel == 2 ? IsDel : 0, "@Start", (curpage - 1) * pagesize + 1, "@End", curpage * pagesize });
        }

        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            // Passes -1 as DescOrAsc, so this overload always sorts descending.
            return Page(ExecuteReader, curpage, pagesize, where, orderid, IsDel, -1);
        }

        public SqlDataReader GetList(int curpage, int pagesize, string where, string orderid, int IsDel, int DescOrAsc)
        {
            return Page(ExecuteReader, curpage, pagesize, where, orderid, IsDel, DescOrAsc);
        }

        public DataTable GetDataTable(int curpage, int pagesize, string where, string orderid, int IsDel)
        {
            return Page(Query, curpage, pagesize, where, orderid, IsDel, -1);
        }

        public int GetCount(string where)
        {
            // No IsDel filter is added, so soft-deleted rows count too.
            return Convert.ToInt32(GetSingle("SELECT COUNT(*) FROM " + table + Where(where)));
        }

        /// <summary>
        /// Rows other than ID that match where.
        /// </summary>
        public int GetCount(int ID, string where)
        {
            return Convert.ToInt32(GetSingle("SELECT COUNT(*) FROM " + table + " WHERE ID<>@ID" + And(where), "@ID", ID));
        }

        public int GetMaxID()
        {
            // An empty table gives 0, so the result plus 1 is the ID that an AddOrUp insert would
            // assign next.
            return Convert.ToInt32(GetSingle("SELECT COALESCE(MAX(ID),0) FROM " + table));
        }

        public object GetValue(string name, int id)
        {
            return GetSingle("SELECT " + name + " FROM " + table + " WHERE ID=@ID", "@ID", id);
        }

        public object GetValue(string name, string where)
        {
            return GetSingle("SELECT " + name + " FROM " + table + Where(where));
        }
        #endregion
    }
}
