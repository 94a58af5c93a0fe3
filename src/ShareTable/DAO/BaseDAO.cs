/*
 * Base class for the table DAOs. It wraps one open Npgsql connection and offers reflection-based
 * row mapping plus scalar and non-query helpers. The parameterless constructor opens a connection
 * and owns it. The sharing constructor reuses another DAO's connection without owning it, so
 * several DAOs run on one connection and only the creator closes it in Dispose. The creating DAO
 * must therefore stay undisposed while DAOs built from it are in use.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace ShareTable.DAO
{
    public class BaseDAO : IDisposable
    {
        protected const string KeyWhere = "tsbYear=@tsbYear AND tsbApplyNo=@tsbApplyNo AND tsbApplySeq=@tsbApplySeq AND tsbDecideNo=@tsbDecideNo AND tsbDecideSeq=@tsbDecideSeq";

        private readonly NpgsqlConnection connection;
        private readonly bool ownsConnection;

        public BaseDAO()
        {
            connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["DBModel"].ConnectionString);
            connection.Open();
            ownsConnection = true;
        }

        /// <summary>
        /// ownsConnection stays false, so disposing this DAO leaves the shared connection open.
        /// </summary>
        public BaseDAO(BaseDAO baseDao)
        {
            connection = baseDao.connection;
        }

        public static BaseDAO CreateDao()
        {
            return new BaseDAO();
        }

        protected static NpgsqlParameter[] keyParameters(short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq)
        {
            return new[]
            {
                new NpgsqlParameter("tsbYear", tsbYear),
                new NpgsqlParameter("tsbApplyNo", tsbApplyNo),
                new NpgsqlParameter("tsbApplySeq", tsbApplySeq),
                new NpgsqlParameter("tsbDecideNo", tsbDecideNo),
                new NpgsqlParameter("tsbDecideSeq", tsbDecideSeq)
            };
        }

        private NpgsqlCommand command(string sql, NpgsqlParameter[] parameters)
        {
            var cmd = new NpgsqlCommand(sql, connection);
            foreach (var parameter in parameters)
            {
                // A null value is sent as DBNull.Value, so a null property becomes SQL NULL.
                parameter.Value = parameter.Value ?? DBNull.Value;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }

        protected List<T> query<T>(string sql, params NpgsqlParameter[] parameters) where T : new()
        {
            var list = new List<T>();
            using (var cmd = command(sql, parameters))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Names are matched ignoring case, so PostgreSQL's lower-cased column
                        // names such as tsbyear still fill tsbYear. Columns with no matching
                        // property are skipped.
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (property == null || reader.IsDBNull(i))
                            continue;
                        // Nullable types are unwrapped because Convert.ChangeType cannot target
                        // Nullable. NULL columns were already skipped, so their properties keep
                        // their defaults.
                        Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(item, Convert.ChangeType(reader.GetValue(i), type));
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        protected T getRow<T>(string table, short tsbYear, string tsbApplyNo, short tsbApplySeq, string tsbDecideNo, short tsbDecideSeq) where T : new()
        {
            // The table name is joined into the SQL text, so callers pass a fixed name from code.
            // FirstOrDefault gives null when no row has the key.
            return query<T>("SELECT * FROM " + table + " WHERE " + KeyWhere,
                keyParameters(tsbYear, tsbApplyNo, tsbApplySeq, tsbDecideNo, tsbDecideSeq)).FirstOrDefault();
        }

        /// <summary>
        /// ExecuteScalar gives null when no row is returned and DBNull when the first column is
        /// NULL.
        /// </summary>
        protected object scalar(string sql, params NpgsqlParameter[] parameters)
        {
            using (var cmd = command(sql, parameters))
                return cmd.ExecuteScalar();
        }

        protected int execute(string sql, params NpgsqlParameter[] parameters)
        {
            // Returns the number of affected rows.
            using (var cmd = command(sql, parameters))
                return cmd.ExecuteNonQuery();
        }

        public void Dispose()
        {
            if (ownsConnection)
                connection.Dispose();
        }
    }
}
