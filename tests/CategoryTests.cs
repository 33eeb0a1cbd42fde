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
        Assert.Equal("new.png", StatusImage.GetImageUrl(4));
    }

    [Fact]
    public void CategoryReadsWhatItWrites()
    {
        int moduleID = new Random().Next(1000, int.MaxValue);
        int id = Category.Insert(moduleID, "Questions about bills", null);
        Category category = Category.Load(id);
        Assert.Equal(new[] { "", "Questions about bills", "" }, new[] { category.Title, category.Description, category.Roles });
        Assert.Equal(1, Category.Update(id, moduleID, "Billing", "Bills", "Staff"));

        Assert.Equal("Billing", Category.SelectAll(moduleID).Tables[0].Rows[0]["Title"]);
        Assert.Equal("Staff", Category.SelectDynamic("ModuleID = " + moduleID, "ID").Tables[0].Rows[0]["Roles"]);
        using (IDataReader reader = Category.SelectReaderAll(moduleID))
            Assert.True(reader.Read() && (int)reader["ID"] == id && !reader.Read());
        using (IDataReader reader = Category.SelectReaderDynamic("ModuleID = " + moduleID, "ID"))
            Assert.True(reader.Read() && (string)reader["Description"] == "Bills");

        Assert.Equal(1, Category.Delete(id));
        Assert.Null(Category.Load(id));
        Assert.Equal(0, Category.Delete(id));
        Assert.Throws<SqlException>(() => Category.SelectDynamic("NoSuchColumn = 1", "ID"));
    }

    [Fact]
    public void CategoryWritesInARolledBackTransactionLeaveNothing()
    {
        int id = Category.Insert(1, "kept", "");
        using (var connection = new SqlConnection(ConfigurationManager.ConnectionStrings["SUPPORT"].ConnectionString))
        {
            connection.Open();
            SqlTransaction transaction = connection.BeginTransaction();
            var added = new Category { ModuleID = 1 };
            added.Insert(transaction);
            var changed = new Category { ID = id, ModuleID = 1, Title = "changed" };
            Assert.Equal(1, changed.Update(transaction));
            Assert.Equal(1, changed.Delete(transaction));
            transaction.Rollback();
            Assert.Null(Category.Load(added.ID));
        }
        Assert.Equal("kept", Category.Load(id).Description);
    }

    [Fact]
    public void TopicInsertThenLoad()
    {
        var topic = new Topic { CategoryID = 5, Scope = "Private", Title = "Login &amp; password", Status = 2, CreatedBy = "a@b.c", CreatedDate = new DateTime(2026, 1, 2, 3, 4, 5) };
        Topic loaded = Topic.Load(topic.Insert());
        Assert.Equal(new object[] { 5, "Login &amp; password", "a@b.c", new DateTime(2026, 1, 2, 3, 4, 5) },
            new object[] { loaded.CategoryID, loaded.Title, loaded.CreatedBy, loaded.CreatedDate });
        Assert.Null(Topic.Load(-1));
    }
}
