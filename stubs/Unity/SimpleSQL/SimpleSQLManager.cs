// Replacement for the SimpleSQL plug-in: a MonoBehaviour over sqlite-net-pcl's SQLiteConnection.
// The database file lives in Application.persistentDataPath; when it is first made, the schema
// shipped in Assets/Database/schema.sql is run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace SimpleSQL
{
    [AttributeUsage(AttributeTargets.Property)] public class PrimaryKeyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Property)]
    public class MaxLengthAttribute : Attribute
    {
        public int Value;
        public MaxLengthAttribute(int length) { Value = length; }
    }

    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner) { }
    }

    public class SimpleSQLManager : MonoBehaviour
    {
        public string databaseFile = "game.db";
        SQLite.SQLiteConnection connection;

        SQLite.SQLiteConnection Connection
        {
            get
            {
                if (connection != null) return connection;
                string path = Path.Combine(Application.persistentDataPath, databaseFile);
                bool created = !File.Exists(path);
                connection = new SQLite.SQLiteConnection(path);
                string schema = Path.Combine(Assets.Root, "Database", "schema.sql");
                if (created && File.Exists(schema))
                    foreach (string statement in File.ReadAllText(schema).Split(';').Where(s => s.Trim().Length > 0))
                        connection.Execute(statement);
                return connection;
            }
        }

        void OnDestroy() { if (connection != null) connection.Close(); connection = null; }

        static T Wrap<T>(Func<T> action)
        {
            try { return action(); }
            catch (SQLite.SQLiteException e) { throw new SQLiteException(e.Message, e); }
        }

        public int Execute(string sql, params object[] args) { return Wrap(() => Connection.Execute(sql, args)); }
        public List<T> Query<T>(string sql, params object[] args) where T : new() { return Wrap(() => Connection.Query<T>(sql, args)); }
        public void BeginTransaction() { Connection.BeginTransaction(); }
        public void Commit() { Connection.Commit(); }

        /// <summary>Creates the table of T's properties (SimpleSQL's attributes), adding missing columns.</summary>
        public int CreateTable<T>()
        {
            string table = typeof(T).Name;
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
            List<string> existing = Query<ColumnInfo>("pragma table_info(\"" + table + "\")").Select(c => c.name).ToList();
            if (existing.Count == 0)
                return Execute("create table \"" + table + "\" (" + string.Join(", ", props.Select(Column)) + ")");
            foreach (PropertyInfo p in props.Where(p => !existing.Contains(p.Name, StringComparer.OrdinalIgnoreCase)))
                Execute("alter table \"" + table + "\" add column " + Column(p).Replace(" primary key", ""));
            return 0;
        }

        class ColumnInfo { public string name { get; set; } }

        static string Column(PropertyInfo p)
        {
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            MaxLengthAttribute max = p.GetCustomAttribute<MaxLengthAttribute>();
            string type = t == typeof(int) || t == typeof(long) || t == typeof(bool) || t.IsEnum ? "integer"
                : t == typeof(float) || t == typeof(double) ? "float"
                : t == typeof(byte[]) ? "blob"
                : "varchar(" + (max != null ? max.Value : 140) + ")";
            return "\"" + p.Name + "\" " + type + (p.IsDefined(typeof(PrimaryKeyAttribute)) ? " primary key" : "");
        }
    }
}
