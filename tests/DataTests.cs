/*
 * Checks the data components directly against the database. StatusImage must map status numbers to
 * icon paths. Category gets a full insert, load, update, select and delete round trip on a random
 * module number, and its writes inside a rolled-back SqlTransaction must leave the database
 * unchanged. The tests write real rows and need the SUPPORT connection string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using MILAVIA.Portal.Modules.SUPPORT.Components;
using Xunit;

public class DataTests
{
	[Fact]
	public void StatusImageNamesTheIconOfEachStatus()
	{
		Assert.Equal("~/Images/Icons/topic_new.png", StatusImage.GetImageUrl(0));
		Assert.Equal("~/Images/Icons/topic_normal.png", StatusImage.GetImageUrl(1));
		Assert.Equal("~/Images/Icons/topic_announce_new.png", StatusImage.GetImageUrl(2));
		Assert.Equal("~/Images/Icons/topic_announce.png", StatusImage.GetImageUrl(3));
		// Status 4 gets a bare file name with no folder, unlike the four topic icons.
		Assert.Equal("new.png", StatusImage.GetImageUrl(4));
	}

	[Fact]
	public void CategoryReadsWhatItWrites()
	{
		// A random module number from 100 up keeps this category apart from rows left by other
		// runs, so the single-row checks below see only it.
		int module = new Random().Next(100, int.MaxValue), id = Category.Insert(module, "Bills", null);
		Category category = Category.Load(id);
		// string.Join treats null as empty, so "|Bills|" means Title and Roles load empty and
		// Description holds "Bills".
		Assert.Equal("|Bills|", string.Join("|", category.Title, category.Description, category.Roles));
		Assert.Equal(1, Category.Update(id, module, "Billing", "Bills", "Staff"));
		Assert.Equal("Billing", Category.SelectAll(module).Tables[0].Rows[0]["Title"]);
		Assert.Equal("Staff", Category.SelectDynamic("ModuleID = " + module, "ID").Tables[0].Rows[0]["Roles"]);
		using (IDataReader reader = Category.SelectReaderAll(module))
			Assert.True(reader.Read() && (int)reader["ID"] == id && !reader.Read());
		using (IDataReader reader = Category.SelectReaderDynamic("ModuleID = " + module, "ID"))
			Assert.True(reader.Read() && (string)reader["Description"] == "Bills");
		Assert.Equal(1, Category.Delete(id));
		Assert.Null(Category.Load(id));
		// The filter is passed as SQL text, so an unknown column makes the server raise an error
		// that surfaces as SqlException.
		Assert.Throws<SqlException>(() => Category.SelectDynamic("NoSuchColumn = 1", "ID"));
	}

	[Fact]
	public void CategoryWritesInARolledBackTransactionLeaveNothing()
	{
		// Inserted outside the transaction, so the rollback must not remove it.
		int id = new Category { ModuleID = 1, Title = "kept" }.Insert();
		using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SUPPORT"].ConnectionString))
		{
			connection.Open();
			SqlTransaction transaction = connection.BeginTransaction();
			var added = new Category();
			added.Insert(transaction);
			var changed = new Category { ID = id, Title = "changed" };
			Assert.Equal(1, changed.Update(transaction));
			Assert.Equal(1, changed.Delete(transaction));
			transaction.Rollback();
			Assert.Null(Category.Load(added.ID));
		}
		// The kept row still has its first title, so neither the update nor the delete survived
		// the rollback.
		Assert.Equal("kept", Category.Load(id).Title);
	}
}
