/*
 * Reads and writes rows of the 9letter.sqlite file, opening a new SqliteDatabase on each call. The
 * two getters look up a row of WordsTable by rowid and return its answer or arrangement column, or
 * an empty string when no row matches.
 */
using UnityEngine;
using System;
using System.Data;

public class SqliteManager {
	public void SetSqliteString(int id,string s_name,string s_answer)
	{
		SqliteDatabase sqlDB = new SqliteDatabase("9letter.sqlite");
		// EscapeSql doubles single quotes so a quote inside a value does not end the literal
		// early. An insert failure is only logged as a warning and is not rethrown.
		string s_query = "INSERT INTO FourLetters (ID,s_name,s_answer)" +" VALUES ('"+id+"','"+EscapeSql(s_name)+"','"+EscapeSql(s_answer)+"');";
		try {
			
				sqlDB.ExecuteNonQuery(s_query);
				Debug.Log("Row Inseted  " + id);
			
		} catch
		{
			Debug.LogWarning ("DB ERROR  " +id+" Word = " + s_name);
		}

	}
	string EscapeSql(string value)
	{
		return value == null ? string.Empty : value.Replace("'", "''");
	}
	public void changeDatabase ()
	{
		for(int i = 0;i<700;i++)
		{
		}
	}
	public string GetWordString(int ID)
	{
		string s_temp = string.Empty;
		SqliteDatabase sqlDB = new SqliteDatabase("9letter.sqlite");
		string s_query = "SELECT *FROM WordsTable WHERE rowid=" + ID;
		DataTable query = sqlDB.ExecuteQuery (s_query);
		// rowid identifies at most one row, so the loop keeps that row's value.
		foreach(DataRow row in query.Rows) {
			s_temp = row["answer"].ToString();
		}

		return s_temp;
	}
	public string GetGroupingString(int ID)
	{
		string s_temp = string.Empty;
		SqliteDatabase sqlDB = new SqliteDatabase("9letter.sqlite");
		string s_query = "SELECT *FROM WordsTable WHERE rowid=" + ID;
		DataTable query = sqlDB.ExecuteQuery (s_query);
		foreach(DataRow row in query.Rows) {
			s_temp = row["arrangement"].ToString(); 
		}
		return s_temp;
	}
}
