// Stand-in for Enterprise Library Data: stored-procedure calls through System.Data.SqlClient on the connection
// string that the dataConfiguration section names as its defaultDatabase.
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
	public static class DatabaseFactory
	{
		public static SqlDatabase CreateDatabase() => new SqlDatabase(ConfigurationManager.ConnectionStrings[
			(string)((IDictionary)ConfigurationManager.GetSection("dataConfiguration"))["defaultDatabase"]].ConnectionString);
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
	public class SqlDatabase
	{
		private readonly string connectionString;

		public SqlDatabase(string connectionString) => this.connectionString = connectionString;

		public DbCommand GetStoredProcCommand(string name) => new SqlCommand(name) { CommandType = CommandType.StoredProcedure };

		public void AddInParameter(DbCommand command, string name, SqlDbType type, object value) =>
			((SqlCommand)command).Parameters.Add(name, type).Value = value ?? DBNull.Value;

		public void AddOutParameter(DbCommand command, string name, SqlDbType type, int size) =>
			((SqlCommand)command).Parameters.Add(name, type, size).Direction = ParameterDirection.Output;

		public object GetParameterValue(DbCommand command, string name) => command.Parameters[name].Value;

		// Closing the reader, or the command's connection, releases the connection.
		public IDataReader ExecuteReader(DbCommand command) => Open(command).ExecuteReader(CommandBehavior.CloseConnection);

		public DataSet ExecuteDataSet(DbCommand command)
		{
			var dataSet = new DataSet();
			using (Open(command).Connection)
				new SqlDataAdapter((SqlCommand)command).Fill(dataSet);
			return dataSet;
		}

		public int ExecuteNonQuery(DbCommand command)
		{
			using (Open(command).Connection)
				return command.ExecuteNonQuery();
		}

		public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
		{
			command.Connection = transaction.Connection;
			command.Transaction = transaction;
			return command.ExecuteNonQuery();
		}

		private DbCommand Open(DbCommand command)
		{
			command.Connection = new SqlConnection(connectionString);
			command.Connection.Open();
			return command;
		}
	}
}
