/*
 * Maps one support topic. Load reads a row by ID through a stored procedure into a new Topic, and
 * Insert writes the object's fields as a new row and keeps the returned ID. ID has only a getter,
 * so only these two methods set it, through the field. Scope and Status can be set but not read
 * back. Each call opens its own connection through DatabaseFactory, so calls share no state.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace MILAVIA.Portal.Modules.SUPPORT.Components
{
	/// <summary>
	/// Maps one support topic row.
	/// </summary>
	public class Topic
	{
		#region Variables
		/// <summary>
		/// Zero until Load or Insert sets it.
		/// </summary>
		protected int _ID;
		protected int _CategoryID;
		protected string _Scope = string.Empty;
		protected string _Title = string.Empty;
		protected int _Status;
		protected string _CreatedBy = string.Empty;
		protected DateTime _CreatedDate;
		#endregion Variables

		#region Properties
		public int ID
		{
			get
			{
				return _ID;
			}
		}

		public int CategoryID
		{
			get
			{
				return _CategoryID;
			}
			set
			{
				_CategoryID = value;
			}
		}

		public string Scope
		{
			set
			{
				_Scope = value;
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

		public int Status
		{
			set
			{
				_Status = value;
			}
		}

		public string CreatedBy
		{
			get
			{
				return _CreatedBy;
			}
			set
			{
				_CreatedBy = value;
			}
		}

		public DateTime CreatedDate
		{
			get
			{
				return _CreatedDate;
			}
			set
			{
				_CreatedDate = value;
			}
		}
		#endregion Properties

		#region Methods - Load
		/// <summary>
		///  This method loads a Topic, or returns null when no row matches the ID
		/// </summary>
		public static Topic Load(int iD)
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Topic_Load]");

			database.AddInParameter(dbCommand, "@ID", SqlDbType.Int, iD);

			// Stays null when the procedure returns no row, for example for an ID such as 999999
			// that was never inserted, so callers must check for null.
			Topic result = null;
			IDataReader reader = database.ExecuteReader(dbCommand);

			// Only the first row is read; any further rows are ignored.
			if (reader.Read())
			{
				result = new Topic();

				// A NULL column is skipped, leaving the default.
				if (!reader.IsDBNull(reader.GetOrdinal("ID")))
					result._ID = reader.GetInt32(reader.GetOrdinal("ID"));
				// GetOrdinal looks each column up by name, so the result must contain all seven
				// names; a missing column throws instead of being skipped like a NULL.
				if (!reader.IsDBNull(reader.GetOrdinal("CategoryID")))
					result.CategoryID = reader.GetInt32(reader.GetOrdinal("CategoryID"));
				if (!reader.IsDBNull(reader.GetOrdinal("Scope")))
					result.Scope = reader.GetString(reader.GetOrdinal("Scope"));
				if (!reader.IsDBNull(reader.GetOrdinal("Title")))
					result.Title = reader.GetString(reader.GetOrdinal("Title"));
				if (!reader.IsDBNull(reader.GetOrdinal("Status")))
					result.Status = reader.GetInt32(reader.GetOrdinal("Status"));
				if (!reader.IsDBNull(reader.GetOrdinal("CreatedBy")))
					result.CreatedBy = reader.GetString(reader.GetOrdinal("CreatedBy"));
				if (!reader.IsDBNull(reader.GetOrdinal("CreatedDate")))
					result.CreatedDate = reader.GetDateTime(reader.GetOrdinal("CreatedDate"));
			}

			// The reader is closed before the command's connection; the returned Topic holds plain
			// values and needs neither.
			reader.Close();
			dbCommand.Connection.Close();

			return result;
		}
		#endregion Methods - Load

		#region Methods - Insert
		/// <summary>
		///  This method inserts a new Topic and returns its new ID
		/// </summary>
		public int Insert()
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Topic_Insert]");

			// @ID is output-only; its value is read back into _ID after ExecuteNonQuery.
			database.AddOutParameter(dbCommand, "@ID", SqlDbType.Int, 4);
			database.AddInParameter(dbCommand, "@CategoryID", SqlDbType.Int, _CategoryID);
			database.AddInParameter(dbCommand, "@Scope", SqlDbType.VarChar, _Scope);
			database.AddInParameter(dbCommand, "@Title", SqlDbType.NVarChar, _Title);
			database.AddInParameter(dbCommand, "@Status", SqlDbType.Int, _Status);
			database.AddInParameter(dbCommand, "@CreatedBy", SqlDbType.NVarChar, _CreatedBy);
			database.AddInParameter(dbCommand, "@CreatedDate", SqlDbType.DateTime, _CreatedDate);

			database.ExecuteNonQuery(dbCommand);
			// Keeping the new ID on the object lets callers use topic.ID right after Insert, as
			// the page tests do when they add messages to a topic.
			_ID = (int)database.GetParameterValue(dbCommand, "@ID");
			return _ID;
		}
		#endregion Methods - Insert
	}
}
