using System.IO;
using UnityEngine;
using Microsoft.Data.Sqlite;

/// <summary>
/// A SQLite database file. It ships read-only under streaming assets and is copied once to the
/// persistent data folder, where it is opened, so that what is written to it stays.
/// </summary>
public class SqliteDatabase
{
    private string connectionString;

    public SqliteDatabase(string dbName)
    {
        string path = Path.Combine(Application.persistentDataPath, dbName);
        if (!File.Exists(path))
        {
            File.Copy(Path.Combine(Application.streamingAssetsPath, dbName), path);
        }
        connectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
    }

    /// <summary>
    /// Runs a query and returns its rows keyed by column name.
    /// </summary>
    public DataTable ExecuteQuery(string query)
    {
        try
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(query, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        table.Columns.Add(reader.GetName(i));
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        table.AddRow(values);
                    }
                    return table;
                }
            }
        }
        catch (Microsoft.Data.Sqlite.SqliteException e)
        {
            throw new SqliteException(e.Message);
        }
    }

    public void ExecuteNonQuery(string query)
    {
        try
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(query, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
        catch (Microsoft.Data.Sqlite.SqliteException e)
        {
            throw new SqliteException(e.Message);
        }
    }
}
