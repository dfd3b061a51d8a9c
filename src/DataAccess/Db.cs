/*
 * Runs parameterised SQL against PostgreSQL through Npgsql and maps result rows onto objects.
 * Query, QueryFirst, Scalar and Execute all go through Run, which binds the argument object's
 * properties as parameters and either borrows the thread's transaction connection or opens a fresh
 * one for the single call. Transaction keeps its connection in a thread-static field, so Db calls
 * and nested Transaction calls made inside it join the same transaction instead of opening their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Npgsql;
using NpgsqlTypes;

namespace DataAccess
{
    /// <summary>
    /// The one way to the database. Values always travel as parameters: the properties of the
    /// anonymous object passed as args become @name parameters (a null is sent typed by the
    /// property's declared type; DateTime is sent as a date). Result columns are mapped to
    /// properties by name, ignoring case and underscores (site_user_id fills Site_User_Id,
    /// menu_parent_id fills MenuParentId); columns without a property and NULLs are skipped.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// One per thread; set only during an outermost Transaction, and while it is non-null Run
        /// reuses it and does not dispose it.
        /// </summary>
        [ThreadStatic]
        private static NpgsqlConnection current;

        /// <summary>
        /// Types not listed get no explicit NpgsqlDbType and are left for Npgsql to infer; DateTime
        /// maps to Date, so a DateTime of 14:30 on some day is sent as that day only.
        /// </summary>
        private static readonly Dictionary<Type, NpgsqlDbType> Types = new Dictionary<Type, NpgsqlDbType>
        {
            { typeof(int), NpgsqlDbType.Integer },
            { typeof(string), NpgsqlDbType.Text },
            { typeof(bool), NpgsqlDbType.Boolean },
            { typeof(DateTime), NpgsqlDbType.Date },
            { typeof(TimeSpan), NpgsqlDbType.Time },
            { typeof(decimal), NpgsqlDbType.Numeric },
            { typeof(int[]), NpgsqlDbType.Array | NpgsqlDbType.Integer }
        };

        private static string ConnectionString
        {
            // Read on every call from the SalesReporting entry; a missing entry makes this line
            // throw a NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["SalesReporting"].ConnectionString; }
        }

        /// <summary>
        /// Runs the action in one transaction: every Db call made inside it on this thread uses it.
        /// </summary>
        public static void Transaction(Action action)
        {
            // Already inside a transaction on this thread: the action runs inline so only the
            // outer call commits, and an exception here propagates out so the outer transaction is
            // never committed.
            if (current != null)
            {
                action();
                return;
            }
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                using (NpgsqlTransaction tx = con.BeginTransaction())
                {
                    current = con;
                    try
                    {
                        // If the action throws, Commit is skipped and disposing the transaction
                        // rolls it back.
                        action();
                        tx.Commit();
                    }
                    finally
                    {
                        // Cleared even on failure, so the thread's next Db call does not reuse a
                        // disposed connection.
                        current = null;
                    }
                }
            }
        }

        public static List<T> Query<T>(string sql, object args = null) where T : new()
        {
            return Run(sql, args, cmd =>
            {
                List<T> list = new List<T>();
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    // Built once per query from settable properties only; two properties that
                    // reduce to the same key (Site_User_Id and SiteUserId) make ToDictionary
                    // throw.
                    Dictionary<string, PropertyInfo> props = typeof(T).GetProperties()
                        .Where(p => p.CanWrite)
                        .ToDictionary(p => Key(p.Name), p => p);
                    while (reader.Read())
                    {
                        T item = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo prop;
                            // NULL values and unmatched columns are skipped, so the property keeps
                            // whatever the parameterless constructor gave it.
                            if (reader.IsDBNull(i) || !props.TryGetValue(Key(reader.GetName(i)), out prop))
                            {
                                continue;
                            }
                            // Unwraps int? to int; a value already of that type is assigned as is,
                            // others go through Convert.ChangeType (a long 3 becomes int 3, while
                            // a long too large for int throws OverflowException).
                            Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                            object value = reader.GetValue(i);
                            prop.SetValue(item, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
                        }
                        list.Add(item);
                    }
                }
                return list;
            });
        }

        public static T QueryFirst<T>(string sql, object args = null) where T : class, new()
        {
            // Reads all rows and returns the first, or null when there is none.
            return Query<T>(sql, args).FirstOrDefault();
        }

        public static object Scalar(string sql, object args = null)
        {
            return Run(sql, args, cmd =>
            {
                object value = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row comes back, and DBNull is mapped to null
                // too, so the caller sees both cases the same way.
                return value == DBNull.Value ? null : value;
            });
        }

        public static int Execute(string sql, object args = null)
        {
            // Returns the affected row count Npgsql reports.
            return Run(sql, args, cmd => cmd.ExecuteNonQuery());
        }

        private static string Key(string name)
        {
            // Example: Site_User_Id and site_user_id both become siteuserid.
            return name.Replace("_", "").ToLowerInvariant();
        }

        private static TResult Run<TResult>(string sql, object args, Func<NpgsqlCommand, TResult> body)
        {
            // Outside a transaction each call gets its own connection, opened below and disposed
            // in finally.
            NpgsqlConnection con = current ?? new NpgsqlConnection(ConnectionString);
            try
            {
                if (current == null)
                {
                    con.Open();
                }
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con))
                {
                    if (args != null)
                    {
                        foreach (PropertyInfo p in args.GetType().GetProperties())
                        {
                            // Unwrapping lets an int? property still get the Integer type, so a
                            // null value is sent typed.
                            Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                            // The property name becomes the parameter name matching @name in the
                            // SQL; a null value is sent as DBNull.
                            NpgsqlParameter parameter = new NpgsqlParameter(p.Name, p.GetValue(args) ?? DBNull.Value);
                            if (Types.ContainsKey(type))
                            {
                                parameter.NpgsqlDbType = Types[type];
                            }
                            cmd.Parameters.Add(parameter);
                        }
                    }
                    return body(cmd);
                }
            }
            finally
            {
                if (current == null)
                {
                    con.Dispose();
                }
            }
        }
    }
}
