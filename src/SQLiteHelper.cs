/*
 * Opens one SQLite connection from a connection string and reads a table's rows by a where clause.
 */
using Mono.Data.Sqlite;

/// <summary>
/// Holds one open connection, with at most one reader at a time.
/// </summary>
public class SQLiteHelper
{
    private SqliteConnection m_connection;
    private SqliteCommand m_command;
    private SqliteDataReader m_reader;

    public SQLiteHelper(string connectionString)
    {
        m_connection = new SqliteConnection(connectionString);
        m_connection.Open();
    }

    /// <summary>
    /// The previous reader is closed first, so a reader returned earlier stops working here.
    /// `whereStr` is appended as given, so it must include its own WHERE. For example, ("t", "WHERE
    /// id = 3") runs "SELECT * FROM t WHERE id = 3".
    /// </summary>
    public SqliteDataReader ReadDataByWhere(string tableName, string whereStr)
    {
        if (m_reader != null)
        {
            m_reader.Close();
        }
        m_command = m_connection.CreateCommand();
        m_command.CommandText = "SELECT * FROM " + tableName + " " + whereStr;
        m_reader = m_command.ExecuteReader();
        return m_reader;
    }

    /// <summary>
    /// The reader is closed before the connection.
    /// </summary>
    public void CloseConnection()
    {
        if (m_reader != null)
        {
            m_reader.Close();
        }
        m_connection.Close();
    }
}
