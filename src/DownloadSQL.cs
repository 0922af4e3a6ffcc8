/*
 * Looks up the word and grouping strings for level CurrentLevel + 1 through SqliteManager and
 * stores them upper-cased in shared static fields.
 */
using UnityEngine;

public class DownloadSQL {

	public static string WordOfGame = string.Empty, GroupingOfGame = string.Empty, aldelin = string.Empty;
	private SqliteManager sqlManager = new SqliteManager ();
	public void DownloadFromSQL()
	{
        WordOfGame = sqlManager.GetWordString(StringValues.CurrentLevel + 1).ToUpper();
        GroupingOfGame = sqlManager.GetGroupingString(StringValues.CurrentLevel + 1).ToUpper();
	}

}
