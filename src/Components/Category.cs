/*
 * Maps one category row to and from a SQL Server database through Enterprise Library, calling a
 * stored procedure for each operation. The instance methods Insert, Update and Delete send the
 * object's own fields as parameters, and each static overload builds a throwaway instance and
 * forwards to them. Insert, Update and Delete each take an optional SqlTransaction so several
 * calls can share one unit of work. Load returns a populated object, while the Select methods
 * return either a DataSet or an open reader.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace MILAVIA.Portal.Modules.SUPPORT.Components
{
	public class Category
	{
		#region Variables
		/// <summary>
		/// Integer fields start at 0 until set, loaded or assigned by Insert.
		/// </summary>
		protected int _ID;
		protected int _ModuleID;
		/// <summary>
		/// String fields default to empty rather than null, so a NULL column in Load leaves an
		/// empty string, not null.
		/// </summary>
		protected string _Title = string.Empty;
		protected string _Description = string.Empty;
		protected string _Roles = string.Empty;
		#endregion Variables

		#region Properties
		public int ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		public int ModuleID
		{
			get
			{
				return _ModuleID;
			}
			set
			{
				_ModuleID = value;
			}
		}

		public string Title
		{
			get
			{
				return _Title;
			}
			set
			{
				_Title = value;
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		public string Roles
		{
			get
			{
				return _Roles;
			}
			set
			{
				_Roles = value;
			}
		}
		#endregion Properties

		#region Methods - Load
		/// <summary>
		///  This method loads a Category
		/// </summary>
		public static Category Load(int iD)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_Load]");

			database.AddInParameter(dbCommand, "@ID", SqlDbType.Int, iD);

			// Stays null when the procedure returns no row, so callers must check for null before
			// use.
			Category result = null;
			IDataReader reader = database.ExecuteReader(dbCommand);

			// Only the first row is read; any further rows the procedure returns are ignored.
			if (reader.Read())
			{
				result = new Category();

				// Each column is checked for DBNull before reading, so a NULL value keeps the
				// field's default instead of throwing on GetInt32 or GetString.
				if (!reader.IsDBNull(reader.GetOrdinal("ID")))
					result.ID = reader.GetInt32(reader.GetOrdinal("ID"));
				if (!reader.IsDBNull(reader.GetOrdinal("ModuleID")))
					result.ModuleID = reader.GetInt32(reader.GetOrdinal("ModuleID"));
				if (!reader.IsDBNull(reader.GetOrdinal("Title")))
					result.Title = reader.GetString(reader.GetOrdinal("Title"));
				if (!reader.IsDBNull(reader.GetOrdinal("Description")))
					result.Description = reader.GetString(reader.GetOrdinal("Description"));
				if (!reader.IsDBNull(reader.GetOrdinal("Roles")))
					result.Roles = reader.GetString(reader.GetOrdinal("Roles"));
			}

			// The reader is closed before its command's connection.
			reader.Close();
			dbCommand.Connection.Close();

			return result;
		}
		#endregion Methods - Load

		#region Methods - SelectAll
		/// <summary>
		///  This method Selects all Categorys
		/// </summary>
		public static DataSet SelectAll(int moduleID)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_SelectAll]");

			database.AddInParameter(dbCommand, "@ModuleID", SqlDbType.Int, moduleID);

			// Returns a disconnected DataSet, so no connection stays open for the caller.
			return database.ExecuteDataSet(dbCommand);
		}

		/// <summary>
		///  This method Selects all Categorys
		/// </summary>
		public static IDataReader SelectReaderAll(int moduleID)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_SelectAll]");

			database.AddInParameter(dbCommand, "@ModuleID", SqlDbType.Int, moduleID);

			// Returns an open reader; the caller owns it and must close it when done.
			return database.ExecuteReader(dbCommand);
		}
		#endregion Methods - SelectAll

		#region Methods - SelectDynamic
		/// <summary>
		/// Both strings are passed through unchanged to the procedure as nvarchar parameters.
		/// </summary>
		public static DataSet SelectDynamic(string whereCondition, string orderByExpression)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_SelectDynamic]");

			database.AddInParameter(dbCommand, "@WhereCondition", SqlDbType.NVarChar, whereCondition);
			database.AddInParameter(dbCommand, "@OrderByExpression", SqlDbType.NVarChar, orderByExpression);

			return database.ExecuteDataSet(dbCommand);
		}

		/// <summary>
		/// Same as SelectDynamic, but the caller receives an open reader and must close it.
		/// </summary>
		public static IDataReader SelectReaderDynamic(string whereCondition, string orderByExpression)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_SelectDynamic]");

			database.AddInParameter(dbCommand, "@WhereCondition", SqlDbType.NVarChar, whereCondition);
			database.AddInParameter(dbCommand, "@OrderByExpression", SqlDbType.NVarChar, orderByExpression);

			return database.ExecuteReader(dbCommand);
		}
		#endregion Methods - SelectDynamic

		#region Methods - Insert
		/// <summary>
		///  This method inserts a new Category
		/// </summary>
		public static int Insert(int moduleID, string description, string roles)
		{
			// Title is not set here, so the new row is sent with the empty-string default for
			// Title.
			var item = new Category();

			item.ModuleID = moduleID;
			item.Description = description;
			item.Roles = roles;

			return item.Insert();
		}

		/// <summary>
		///  This method inserts a new Category
		/// </summary>
		public int Insert()
		{
			// Passing null makes the overload below run the command without a transaction.
			return Insert(null);
		}

		/// <summary>
		///  This method inserts a new Category
		/// </summary>
		public int Insert(SqlTransaction transaction)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_Insert]");

			// Declared as an output parameter of size 4, the byte width of an int, so the
			// procedure can return the new row's ID.
			database.AddOutParameter(dbCommand, "@ID", SqlDbType.Int, 4);
			database.AddInParameter(dbCommand, "@ModuleID", SqlDbType.Int, _ModuleID);
			database.AddInParameter(dbCommand, "@Title", SqlDbType.NVarChar, _Title);
			database.AddInParameter(dbCommand, "@Description", SqlDbType.NVarChar, _Description);
			// Roles goes as non-Unicode varchar, while Title and Description go as nvarchar.
			database.AddInParameter(dbCommand, "@Roles", SqlDbType.VarChar, _Roles);

			// With a transaction the command runs on that transaction's connection, so the insert
			// commits or rolls back with the caller's other work.
			if (transaction != null)
			{
				database.ExecuteNonQuery(dbCommand, transaction);
				// The generated ID is stored back into this instance, so a later Update or Delete
				// on the same object targets the new row. If the procedure leaves @ID as DBNull,
				// this unboxing cast throws InvalidCastException.
				_ID = (int)database.GetParameterValue(dbCommand, "@ID");
				return _ID;
			}
			else
			{
				database.ExecuteNonQuery(dbCommand);
				_ID = (int)database.GetParameterValue(dbCommand, "@ID");
				return _ID;
			}
		}
		#endregion Methods - Insert

		#region Methods - Update
		/// <summary>
		///  This method updates a Category
		/// </summary>
		public static int Update(int iD, int moduleID, string title, string description, string roles)
		{
			var item = new Category();

			item.ID = iD;
			item.ModuleID = moduleID;
			item.Title = title;
			item.Description = description;
			item.Roles = roles;

			// Returns whatever the instance Update returns, which is the affected-row count.
			return item.Update();
		}

		/// <summary>
		///  This method updates a Category
		/// </summary>
		public int Update()
		{
			// Null selects the non-transactional branch of the overload below.
			return Update(null);
		}

		/// <summary>
		///  This method updates a Category
		/// </summary>
		public int Update(SqlTransaction transaction)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_Update]");

			// The row to change is chosen by _ID, so an instance whose ID was never set or loaded
			// sends 0.
			database.AddInParameter(dbCommand, "@ID", SqlDbType.Int, _ID);
			database.AddInParameter(dbCommand, "@ModuleID", SqlDbType.Int, _ModuleID);
			database.AddInParameter(dbCommand, "@Title", SqlDbType.NVarChar, _Title);
			database.AddInParameter(dbCommand, "@Description", SqlDbType.NVarChar, _Description);
			database.AddInParameter(dbCommand, "@Roles", SqlDbType.VarChar, _Roles);

			// Returns the affected-row count the server reports; for example 0 can mean no row had
			// this ID.
			if (transaction != null)
				return database.ExecuteNonQuery(dbCommand, transaction);
			else
				return database.ExecuteNonQuery(dbCommand);
		}
		#endregion Methods - Update

		#region Methods - Delete
		/// <summary>
		///  This method deletes a record from the MILAVIA_SUPPORT_Category table
		/// </summary>
		public static int Delete(int iD)
		{
			var item = new Category();

			// Only ID matters for a delete, so the other fields keep their defaults.
			item.ID = iD;

			return item.Delete();
		}

		/// <summary>
		///  This method deletes a record from the MILAVIA_SUPPORT_Category table
		/// </summary>
		public int Delete()
		{
			return Delete(null);
		}

		/// <summary>
		///  This method deletes a record from the MILAVIA_SUPPORT_Category table
		/// </summary>
		public int Delete(SqlTransaction transaction)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Category_Delete]");

			// The record is identified solely by _ID; as with Update, the result is the row count
			// from ExecuteNonQuery.
			database.AddInParameter(dbCommand, "@ID", SqlDbType.Int, _ID);

			if (transaction != null)
				return database.ExecuteNonQuery(dbCommand, transaction);
			else
				return database.ExecuteNonQuery(dbCommand);
		}
		#endregion Methods - Delete
	}
}
