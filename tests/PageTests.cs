/*
 * Drives the module's pages over HTTP and checks the returned HTML. Request sends a GET, or a form
 * POST when fields are given, with the PortalUser cookie set to the user's e-mail. PostBack first
 * fetches the page to copy its hidden fields, then posts them back with the control that raised
 * the event. AddTopic seeds rows directly through Topic and Message, so each test creates its own
 * data before reading pages.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MILAVIA.Portal.Modules.SUPPORT.Components;
using Xunit;

// The module's pages on the started host, as a browser gets and posts them; user is the PortalUser cookie.
public class PageTests
{
	static string Request(string query, string user, NameValueCollection form = null)
	{
		var client = new WebClient();
		client.Headers.Add("Cookie", "PortalUser=" + user);
		// A host must already be serving the portal on port 8080 of the local machine; the query
		// alone picks the module page.
		string url = "http://127.0.0.1:8080/Default.aspx?" + query;
		return form == null ? client.DownloadString(url) : Encoding.UTF8.GetString(client.UploadValues(url, form));
	}

	// __doPostBack of a control of the module's page, with the page's hidden fields and the given ones
	static string PostBack(string query, string user, string target, string argument, params string[] fields)
	{
		// Control names are passed without the main$ctl00$ prefix, which is added here to the
		// event target and to each field.
		var form = new NameValueCollection { { "__EVENTTARGET", "main$ctl00$" + target }, { "__EVENTARGUMENT", argument } };
		foreach (Match field in Regex.Matches(Request(query, user), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
			form[field.Groups[1].Value] = form[field.Groups[1].Value] ?? field.Groups[2].Value;
		// The fields alternate name and value; for example "txtTitle", "Sent & question" sets
		// main$ctl00$txtTitle.
		for (int i = 0; i < fields.Length; i += 2)
			form["main$ctl00$" + fields[i]] = fields[i + 1];
		return Request(query, user, form);
	}

	static int AddTopic(string scope, string title, string user)
	{
		// The message page test expects category 1 to display as Accounts.
		var topic = new Topic { CategoryID = 1, Scope = scope, Title = title, Status = 1, CreatedBy = user, CreatedDate = DateTime.Now };
		// topic.Insert() runs inside the initializer and stores the ID, so the second message can
		// read it from topic.ID.
		new Message { TopicID = topic.Insert(), Memo = "first of " + title, CreatedDate = DateTime.Now }.Insert();
		new Message { TopicID = topic.ID, Memo = "second of " + title, CreatedDate = DateTime.Now }.Insert();
		return topic.ID;
	}

	[Fact]
	public void TopicListShowsPublicTopicsAndTheUsersOwnAndOpensTheSelected()
	{
		AddTopic("Public", "Bob's question", "bob@x");
		AddTopic("Private", "Ann's question", "ann@x");
		// An empty cookie value is an anonymous visitor, who sees the public topic but not Ann's
		// private one.
		string list = Request("", "");
		Assert.Contains("Bob's question", list);
		Assert.DoesNotContain("Ann's question", list);
		// Searching after gvTopic limits the check to the topic grid, where status 1 shows the
		// topic_normal icon.
		Assert.Contains("src=\"Images/Icons/topic_normal.png\"", list.Substring(list.IndexOf("gvTopic")));
		// Select$0 picks the first grid row, which must be Ann's topic, and the response shows its
		// first message.
		Assert.Contains("first of Ann's question", PostBack("page=Topic", "ann@x", "gvTopic", "Select$0"));
	}

	[Fact]
	public void MessagePageShowsTheTopicAndItsMessagesOldestFirst()
	{
		// The title is stored already encoded, so finding it unchanged in the page shows it is not
		// encoded a second time.
		string page = Request("page=Message&ItemID=" + AddTopic("Public", "Fax &amp; printer", "bob@x"), "");
		Assert.Contains("value=\"Accounts\"", page);
		Assert.Contains("value=\"Fax &amp; printer\"", page);
		// Messages must appear in insertion order.
		Assert.True(page.IndexOf("first of Fax") < page.IndexOf("second of Fax"));
		// For an ID with no topic, nothing after txtCategory carries a value, so the fields stay
		// empty.
		Assert.DoesNotContain("value=", Request("page=Message&ItemID=999999", "").Split(new[] { "txtCategory" }, 0)[1]);
	}

	[Fact]
	public void SendQuestionSavesTheEncodedTopicAndMessageAndCancelSavesNothing()
	{
		// The posted & must come back as &amp; in the page.
		Assert.Contains("Sent &amp; question", PostBack("page=AddEditTopic", "cy@x", "btnUpdate", "",
			"ddlCategory", "2", "Scope", "rbPrivateScope", "txtTitle", "Sent & question", "txtContent", "Sent & content"));
		// rbPrivateScope made the topic private, so the anonymous list lacks it.
		Assert.DoesNotContain("Sent &amp; question", Request("", ""));
		// Cy's own list shows the topic as row 0 and opens its content.
		Assert.Contains("Sent &amp; content", PostBack("page=Topic", "cy@x", "gvTopic", "Select$0"));
		// Cancel posts a public question, which then must not appear on the Monitor page.
		PostBack("page=AddEditTopic", "cy@x", "btnCancel", "", "Scope", "rbPublicScope", "txtTitle", "Cancelled question");
		Assert.DoesNotContain("Cancelled question", Request("page=Monitor", ""));
	}

	[Fact]
	public void MonitorListsPrivateTopicsAndMainMatchesThePageWhateverItsCase()
	{
		AddTopic("Private", "Dan's question", "dan@x");
		// The mixed-case page name must still load the Monitor control.
		string page = Request("page=mONITOR", "");
		Assert.Contains("Dan's question", page);
		// The page carries links to Send question and Monitor built from page= queries.
		Assert.Contains("page=AddEditTopic\">Send question</a>", page);
		Assert.Contains("page=Monitor\">Monitor</a>", page);
	}
}
