/*
 * Wraps one shared static SQLite connection to the bundled idiom database. openDB picks the
 * simplified or traditional file by language, copies it out of the app package on first use and
 * opens it. Every search method reads through that connection, so openDB must run before any
 * query. Each search returns only the first matching row, or empty values when no row matches.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class DBHandler
{
	static SQLiteHelper m_sql = null;

	public DBHandler ()
	{

	}

	public static void openDB()
	{
		if (Global.g_languageType == TimeForDB.LanguageType.CHN) {
			openDB ("mycy");
		} else {
			openDB ("mycy_tr");
		}
	}
	public static void openDB(string DBName)
	{
		if(m_sql != null)
		{
			closeDB();
		}
		string dbPath = Application.persistentDataPath + "/" + DBName;
		if(!System.IO.File.Exists(dbPath))
		{
			// The packaged file is read through a jar: URL, and the loop spins until the read
			// completes. The bytes are then written out, so later launches open the copy directly.
			WWW db = new WWW("jar:file://" + Application.dataPath + "!/assets/"+ DBName);
			bool bCopy = true;
			while(bCopy)
			{
				if (db.isDone )
				{
					System.IO.File.WriteAllBytes(dbPath,db.bytes);
					bCopy = false;
				}
			}
		}
		m_sql = new SQLiteHelper("URI=file:" + dbPath);
	}

	public static void closeDB()
	{
		// Needs an open connection; m_sql is null after this call.
		m_sql.CloseConnection();
		m_sql = null;
	}
	public static string searchCyForCyxx(int passNum)
	{
		string cyforCyxx = string.Empty;
		string wherestr = "where passNum=" + passNum.ToString();
		SqliteDataReader reader = m_sql.ReadDataByWhere ("cyxx_tb", wherestr);
		while (reader.Read()) {

			cyforCyxx = reader.GetString(reader.GetOrdinal("cy"));
			break;
		}
		reader.Close();
		return cyforCyxx;
	}

	public static string searchCyForCyjl(int passNum)
	{
		string cyforCyjl = string.Empty;
		string wherestr = "where passNum=" + passNum.ToString();
		SqliteDataReader reader = m_sql.ReadDataByWhere ("cyjl_tb", wherestr);
		while (reader.Read()) {
			cyforCyjl = reader.GetString(reader.GetOrdinal("cy"));
			break;
		}
		reader.Close();
		return cyforCyjl;
	}
	public static string searchCyForCygs(int passNum)
	{
		string cyAndStory = string.Empty;
		string wherestr = "where passNum=" + passNum.ToString();
		SqliteDataReader reader = m_sql.ReadDataByWhere ("cygs_tb", wherestr);
		while (reader.Read()) {
			cyAndStory = reader.GetString(reader.GetOrdinal("cy"));
			// The result has the form "cy|story" and is empty when no row matches.
			cyAndStory += "|";
			cyAndStory += reader.GetString(reader.GetOrdinal("story"));
			break;
		}
		reader.Close();
		return cyAndStory;
	}
	public static CiTiao searchCiTiao(string txt)
	{
		CiTiao ct = new CiTiao ();
		// Null input becomes empty, and single quotes are doubled so the text stays inside the
		// quoted literal.
		string wherestr = "where chengyu='" + (txt ?? string.Empty).Replace("'", "''") + "'";
		SqliteDataReader reader = m_sql.ReadDataByWhere ("pre_org_chengyu", wherestr);
		while (reader.Read()) {
			if (!reader.IsDBNull(reader.GetOrdinal("chengyu")))
			{
				ct.chengyu = reader.GetString(reader.GetOrdinal("chengyu"));
			}
			if (!reader.IsDBNull(reader.GetOrdinal("pinyin")))
			{
				ct.pinyin = reader.GetString(reader.GetOrdinal("pinyin"));
			}
			if (!reader.IsDBNull(reader.GetOrdinal("diangu")))
			{
				ct.mean = reader.GetString(reader.GetOrdinal("diangu"));
			}
			if (!reader.IsDBNull(reader.GetOrdinal("chuchu")))
			{
				ct.chuchu = reader.GetString(reader.GetOrdinal("chuchu"));
			} else
			{
				ct.chuchu = string.Empty;
			}
			break;
		}
		reader.Close();
		return ct;
	}
}
