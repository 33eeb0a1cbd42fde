/*
 * Holds one support-topic message in write-only fields and inserts it as a new row through a
 * stored procedure, returning the ID the procedure assigns. Callers set the four properties before
 * Insert; any left unset go in as their defaults, such as an empty string or zero.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace MILAVIA.Portal.Modules.SUPPORT.Components
{
	/// <summary>
	/// Maps one message row of a support topic.
	/// </summary>
	public class Message
	{
		#region Variables
		protected int _TopicID;
		protected string _Memo = string.Empty;
		protected string _CreatedBy = string.Empty;
		protected DateTime _CreatedDate;
		#endregion Variables

		#region Properties
		public int TopicID
		{
			set
			{
				_TopicID = value;
			}
		}

		public string Memo
		{
			set
			{
				_Memo = value;
			}
		}

		public string CreatedBy
		{
			set
			{
				_CreatedBy = value;
			}
		}

		public DateTime CreatedDate
		{
			set
			{
				_CreatedDate = value;
			}
		}
		#endregion Properties

		#region Methods - Insert
		/// <summary>
		///  This method inserts a new Message and returns its new ID
		/// </summary>
		public int Insert()
		{
			var database = (SqlDatabase)DatabaseFactory.CreateDatabase();
			var dbCommand = database.GetStoredProcCommand("[dbo].[p_SUPPORT_Message_Insert]");

			database.AddOutParameter(dbCommand, "@ID", SqlDbType.Int, 4);
			database.AddInParameter(dbCommand, "@TopicID", SqlDbType.Int, _TopicID);
			database.AddInParameter(dbCommand, "@Memo", SqlDbType.NVarChar, _Memo);
			database.AddInParameter(dbCommand, "@CreatedBy", SqlDbType.NVarChar, _CreatedBy);
			database.AddInParameter(dbCommand, "@CreatedDate", SqlDbType.DateTime, _CreatedDate);

			database.ExecuteNonQuery(dbCommand);
			// The new ID is returned but not kept on the object, so callers must take it from the
			// return value; a DBNull left in @ID would make this cast throw.
			return (int)database.GetParameterValue(dbCommand, "@ID");
		}
		#endregion Methods - Insert
	}
}
