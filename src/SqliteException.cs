using System;

/// <summary>
/// This exception is called for any sqlite issues
/// </summary>
public class SqliteException : Exception 
{
    public SqliteException(string message) : base(message) { }
}
