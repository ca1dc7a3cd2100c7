using UnityEngine;
using System.Collections;
using System.Text;
using System;
using System.Data;
using Mono.Data.SqliteClient;


namespace SQLiter
{
    public class SQLiteTT : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; the last SQLiteTT to wake overwrites it.
        /// </summary>
        public static SQLiteTT Instance;
        public bool DebugMode = false;

        private const string SQL_TABLE_NAME = "OPINFO";//你玩的冒险过程里面其他信息比如 剧情对话01HASTIP涂黑
        private const string SQL_TABLE_NAME_INVENTORY = "infos_inventory";//玩过程中获得的道具是哪些
        private const string COL_NAME = "name";
        private const string COL_LEVEL = "level";
        private const string COL_SCENE = "scene";
        private const string COL_VALUE = "value";
        private const string COL_USETIM = "times";

        //如果开发完成，运行的过程修改表，导致SQL升级，里面的数据会当机；
        //需要直接在逻辑调用  DeleteAll 
        private string SQL_DB_NAME = "infoBD"+GameManager.GameID;

        //  connexion variable
        private IDbConnection _connection;
        /// <summary>
        /// Shared by every query. SQLiteInit_Inventory replaces the one made in SQLiteInit, and
        /// each method overwrites its CommandText.
        /// </summary>
        private IDbCommand _command;
        private IDataReader _reader;



        //String that will contain the SQL query
        private string _sqlString;

        /// <summary>
        /// Static, so the path built by the latest Awake is the one all instances see.
        /// </summary>
        private static string _sqlDBLocation = string.Empty;

        //Do we need to create a new Table
        private bool _createNewTavle = false;
        private void Awake()
        {

            if (DebugMode)
            {
                Debug.Log("--- Awake ---");
            }
            // Mono's SQLite client takes a URI=file: string. With a GameID of 3, say, the file is
            // infoBD3.db under persistentDataPath, while DebugMode uses a path relative to the
            // working directory.
            _sqlDBLocation = "URI=file:" + Application.persistentDataPath + @"/" + SQL_DB_NAME + ".db";
            if (DebugMode)
                _sqlDBLocation = "URI=file:" + SQL_DB_NAME + ".db";
            Debug.Log(_sqlDBLocation);
            Instance = this;
            _connection = new SqliteConnection(_sqlDBLocation);

            SQLiteInit();
            SQLiteInit_Inventory();
        }
        private void Start()
        {

            // Keeps this component across scene loads, so the same connection serves every scene.
            DontDestroyOnLoad(gameObject);
        }
 
        //for testing
        private void Test()
        {
            if (DebugMode)
            {
                Debug.Log("--- Test Invoked ---");
            }
          


            // Runs the OPINFO dump through LoomManager's main-thread queue.
            LoomManager.Loom.QueueOnMainThread(() =>
            {
                GetAllPlayers();
            });

        }

        private static string SqlText(string text)
        {
            // Doubles single quotes so the text can sit inside a '...' literal, e.g. it's becomes
            // it''s. Null is returned unchanged and concatenates as empty text.
            return text == null ? text : text.Replace("'", "''");
        }

        public void SetValue(string name,string value)
        {//name COL_VALUE

            print("UPDATE OR REPLACE OPINFO SET value='"+SqlText(value)+"'"+" WHERE name='"+SqlText(name)+"'");
            // UPDATE only changes an existing row with this name. If none exists nothing is
            // written, so the row must first be created with AddData.
            ExecuteNonQuery("UPDATE OR REPLACE OPINFO SET value='" + SqlText(value) + "'" + " WHERE name='" + SqlText(name) + "'");
        }
        public string GetValue(string name)
        {

            // "-1" is what callers get when no row has this name.
            string returnInfo = "-1";

            _connection.Open();

            _command.CommandText = "SELECT value FROM OPINFO WHERE name='" + SqlText(name) + "'";
            _reader = _command.ExecuteReader();

            if (_reader.Read())
            {
                // Column 0 is value, the only column selected.
                returnInfo= _reader.GetString(0);
            }
            else
            {
                if (DebugMode) Debug.Log("QueryInt - nothing to read...");
            }

            // The reader must be closed before the shared command runs again.
            _reader.Close();
            return returnInfo;
        }



        public void AddData(string name,int level,int scene,string value)
        {
            // INSERT OR REPLACE works because name is UNIQUE, so re-adding a name replaces its
            // row.
            _sqlString = "INSERT OR REPLACE INTO "+SQL_TABLE_NAME + " (" + COL_NAME + "," + COL_LEVEL + "," + COL_SCENE + "," + COL_VALUE + ") " + "VALUES ('" + SqlText(name) + "',"+level+","+scene+",'"+SqlText(value)+"');";

            if (DebugMode)
            {
                Debug.Log(_sqlString);
            }
            ExecuteNonQuery(_sqlString);
        }
        public bool UseItem(string nameKey)
        {
            //每使用一次该道具，其useTimes -1 ==0 删除语句
            int usaTimes = 0;
            _connection.Open();

            // Items are matched by name within GameManager.cur_level. The quoted level still
            // matches the INTEGER column because SQLite applies the column's numeric affinity to
            // the literal.
            _command.CommandText = "SELECT * FROM infos_inventory WHERE name='" + SqlText(nameKey) + "'"+ " AND level='"+GameManager.cur_level+"'";
            _reader = _command.ExecuteReader();

            if (_reader.Read())
            {

                // Column 2 is times, after name and level.
                int times = _reader.GetInt32(2);
                // Closed here so the shared command can run the UPDATE or DELETE that follows.
                _reader.Close();

                // With 3 uses left the row is set to 2 and false is returned. With 1 or fewer the
                // row is deleted and usaTimes stays 0.
                if (times > 1)
                {
                    usaTimes = times - 1;
                    ExecuteNonQuery("UPDATE OR REPLACE infos_inventory SET" +" "+COL_USETIM+ "='" +usaTimes+"'" + " WHERE name='" + SqlText(nameKey) + "'"+ " AND level='" + GameManager.cur_level + "'");
                }
                else
                {
                    DeleteInfo(nameKey);
                }
               
            }
            else
            {
                if (DebugMode) Debug.Log("QueryInt - nothing to read...");
            }

            _reader.Close();

            // true therefore means the item is now gone or was never found in this level; false
            // means uses remain.
            if (usaTimes == 0)
            {//出现意外情况
                return true;
            }
            return false;
        }
        public void DeleteInfo(string nameKey)
        {//通过主键
            // Removes the item only in the current level; the same name in other levels is kept.
            ExecuteNonQuery("DELETE FROM infos_inventory WHERE name='" + SqlText(nameKey)+"'"+ " AND level='" + GameManager.cur_level + "'");

        }
        public void Add_inventoryItem(string name, int level,  int times)
        {

            // name and level are UNIQUE together, so re-adding an item in the same level replaces
            // its row.
            _sqlString = "INSERT OR REPLACE INTO " + SQL_TABLE_NAME_INVENTORY + " (" + COL_NAME + "," + COL_LEVEL +"," + COL_USETIM + ") " + "VALUES ('" + SqlText(name) + "'," + level +  "," + times + ");";

            if (DebugMode)
            {
                Debug.Log(_sqlString);
            }
            ExecuteNonQuery(_sqlString);

        }
        public void DeleteInfo(string columnValue,string column)
        {//指定删除方式
            // Only "level" and "scene" act, and only on OPINFO; any other column name does
            // nothing.
            switch (column)
            {

                case COL_LEVEL:
                    ExecuteNonQuery("DELETE FROM "+SQL_TABLE_NAME+ " WHERE level='" + SqlText(columnValue) + "'");
                    break;
                case COL_SCENE:
                    ExecuteNonQuery("DELETE FROM " + SQL_TABLE_NAME + " WHERE scene='" + SqlText(columnValue) + "'");
                    break;
            }



        }
        void OnDestroy()
        {



            SQLiteClose();
        }


        private void SQLiteInit()
        {

            // The command is created before Open and kept for later queries.
            _command = _connection.CreateCommand();
            _connection.Open();

            //WAL 性能提高
            _command.CommandText = "PRAGMA journal_mode = WAL;";
            // WAL mode is recorded in the database file, so once set it persists across opens.
            _command.ExecuteNonQuery();

            _command.CommandText = "PRAGMA journal_mode";
            _reader = _command.ExecuteReader();

            if (DebugMode && _reader.Read())
                Debug.Log("SQLiter - WAL value is: " + _reader.GetString(0));

            _reader.Close();

            _command.CommandText = "PRAGMA synchronous = ON";
            _command.ExecuteNonQuery();

            _command.CommandText = "PRAGMA synchronous";
            _reader = _command.ExecuteReader();

            if (DebugMode && _reader.Read())
                Debug.Log("SQLiter - synchronous value is: " + _reader.GetInt32(0));


            _reader.Close();

            // cheking if our needed table exist
            _command.CommandText = "SELECT name FROM sqlite_master WHERE name='" + SQL_TABLE_NAME + "'";
            _reader = _command.ExecuteReader();

            // No row in sqlite_master means OPINFO does not exist yet.
            if (!_reader.Read())
            {
                Debug.Log("SQLiter - Could not find SQLite table "+SQL_TABLE_NAME);
                _createNewTavle = true;

            }

            _reader.Close();

            if (_createNewTavle)
            {

                Debug.Log("SQLiter - Creating new SQLite table " + SQL_TABLE_NAME);
                // The table is already known to be missing here, so the drop normally does nothing
                // before the create.
                _command.CommandText = "DROP TABLE IF EXISTS "+SQL_TABLE_NAME;
                _command.ExecuteNonQuery();


                // Column order name, level, scene, value is what GetAllPlayers reads by index.
                _sqlString = "CREATE TABLE IF NOT EXISTS "+SQL_TABLE_NAME+" ("+COL_NAME+" TEXT UNIQUE, "+COL_LEVEL+" INTEGER, "+COL_SCENE+" INTEGER, "+COL_VALUE+" TEXT"+")";
    
                        _command.CommandText = _sqlString;
                _command.ExecuteNonQuery();
            }
            else
            {
                if (DebugMode)
                    Debug.Log("SQLiter - SQLite table "+SQL_TABLE_NAME+ " was found");
            }
        }
        private void SQLiteInit_Inventory()
        {//物品库存表
            Debug.Log("SQLiter - Opening SQLite Connection");
            // Replaces the command from SQLiteInit with a new one on the same connection.
            _command = _connection.CreateCommand();
            _connection.Open();

            //WAL 性能提高
            _command.CommandText = "PRAGMA journal_mode = WAL;";
            _command.ExecuteNonQuery();

            _command.CommandText = "PRAGMA journal_mode";
            _reader = _command.ExecuteReader();

            if (DebugMode && _reader.Read()) Debug.Log("SQLiter - WAL value is: " + _reader.GetString(0));

            _reader.Close();

            // Overrides, for this connection, the synchronous = ON that SQLiteInit set.
            _command.CommandText = "PRAGMA synchronous = OFF";
            _command.ExecuteNonQuery();

            _command.CommandText = "PRAGMA synchronous";
            _reader = _command.ExecuteReader();

            if (DebugMode && _reader.Read())
                Debug.Log("SQLiter - synchronous value is: " + _reader.GetInt32(0));

        
            _reader.Close();

            // cheking if our needed table exist
            _createNewTavle = false;
            // The flag is cleared just before this because SQLiteInit may have left it true.
            // Without the reset, an existing inventory table would be dropped.
            _command.CommandText = "SELECT name FROM sqlite_master WHERE name='" + SQL_TABLE_NAME_INVENTORY + "'";
            _reader = _command.ExecuteReader();

            if (!_reader.Read())
            {
                Debug.Log("SQLiter - Could not find SQLite table "+ SQL_TABLE_NAME_INVENTORY);
               
                _createNewTavle = true;

            }
            _reader.Close();

            if (_createNewTavle)
            {
                
                Debug.Log("SQLiter - Creating new SQLite table " + SQL_TABLE_NAME_INVENTORY);
                
                _command.CommandText = "DROP TABLE IF EXISTS "+ SQL_TABLE_NAME_INVENTORY;
                _command.ExecuteNonQuery();

                // UNIQUE(name, level) gives one item name a separate row and count in each level.
                // Columns are name, level, times, which UseItem reads by index.
                _sqlString = "CREATE TABLE IF NOT EXISTS "+ SQL_TABLE_NAME_INVENTORY + " ("+COL_NAME+ " TEXT, " + COL_LEVEL+ " INTEGER, " + COL_USETIM + " INTEGER, UNIQUE(" + COL_NAME + "," + COL_LEVEL + ")" + ")";
                _command.CommandText = _sqlString;
                _command.ExecuteNonQuery();
            }
            else
            {
                if (DebugMode)
                    Debug.Log("SQLiter - SQLite table "+SQL_TABLE_NAME_INVENTORY+" was found");
            }
        }

        //通过level查找，加载每个页面需要收集的信息
        public  System.Collections.ArrayList GetAllInventory()
        {

            ArrayList arrInformation = new ArrayList();
            //full fill this table with information 

            _connection.Open();
            // Collects only the names (column 0) of items in the current level; the list is empty
            // when there are none.
            _command.CommandText = "SELECT * FROM infos_inventory WHERE level='"+GameManager.cur_level+"'";
            _reader = _command.ExecuteReader();

            while (_reader.Read())
            {

                arrInformation.Add(

                    _reader.GetString(0)
                );

            }
            _reader.Close();

            return arrInformation;
        }

        //清楚该关卡的数据
        public void DeleteAllTableInfo(int level)
        {
            // Clears one level from both tables, leaving other levels and the schema in place.
            ExecuteNonQuery("DELETE FROM OPINFO WHERE level='" +level+ "'");
            ExecuteNonQuery("DELETE FROM infos_inventory WHERE level='" + level + "'");
        }
        //清楚所有的数据
        public void DeleteAll()
        {
            // Empties both tables but keeps them, so nothing needs re-creating.
            ExecuteNonQuery("DELETE FROM infos_inventory");
            ExecuteNonQuery("DELETE FROM OPINFO");
        }

        public void GetAllPlayers()
        {
            StringBuilder sb = new StringBuilder();
    
            _connection.Open();
            _command.CommandText = "SELECT * FROM OPINFO";
            _reader = _command.ExecuteReader();

            while (_reader.Read())
            {
                // The builder is reset per row, so each log line holds one OPINFO row. Nothing is
                // returned, and nothing is logged outside DebugMode.
                sb.Length = 0;

                sb.Append(_reader.GetString(0)).Append(" ");
                sb.Append(_reader.GetInt32(1)).Append(" ");
                sb.Append(_reader.GetInt32(2)).Append(" ");
                sb.Append(_reader.GetString(3)).Append(" ");
                sb.AppendLine();
                if (DebugMode)
                    Debug.Log(sb.ToString());
            }
            _reader.Close();
        }
        public void ExecuteNonQuery(string commandText)
        {
            // Reuses the shared command, so this also overwrites whatever CommandText was set
            // before.
            _connection.Open();
            _command.CommandText = commandText;
            _command.ExecuteNonQuery();
        }
        private void SQLiteClose()
        {
            // Each object is null-checked, so this also copes with an Awake that stopped partway.
            if (_reader != null && !_reader.IsClosed)
                _reader.Close();
            _reader = null;

            if (_command != null)
                _command.Dispose();
            _command = null;

            if (_connection != null && _connection.State != ConnectionState.Closed)
                _connection.Close();
            _connection = null;

        }
    }
}
