using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A small in-memory table in which each row is a dictionary keyed by column name.
/// </summary>
public class DataTable
{
    public DataTable()
    {
        this.Columns = new List<string>();
        this.Rows = new List<DataRow>();
    }

    public List<string> Columns { get; set; }
    public List<DataRow> Rows { get; set; }

    public DataRow this[int row]
    {
        get { return this.Rows[row]; }
    }

    /// <summary>
    /// Add a row by passing in the values of each field
    /// </summary>
    public void AddRow(params object[] values)
    {
        // add our row
        if (values.Length != this.Columns.Count)
            throw new System.IndexOutOfRangeException("The number of values in the row must match the number of column");

        DataRow row = new DataRow();
        for (int i = 0; i < values.Length; i++)
            row[this.Columns[i]] = values[i];

        // add to list
        this.Rows.Add(row);
    }
}

/// <summary>
/// A row containing the different fields
/// </summary>
public class DataRow : System.Collections.Generic.Dictionary<string, object>
{
    public DataRow() : base() { }

    /// <summary>
    /// A column that is not present reads as null instead of throwing, and setting a value adds or
    /// overwrites it.
    /// </summary>
    public new object this[string column]
    {
        get
        {
            if (this.ContainsKey(column))
                return base[column];

            return null;
        }
        set
        {
            if (this.ContainsKey(column))
                base[column] = value;
            else
                this.Add(column, value);
        }
    }
}
