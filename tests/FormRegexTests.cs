// WinForms under Mono crashes when two tests build forms at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CuteRegexTool.Tests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    public class FormRegexTests {
	private const string Reference = "--------------常用正则表达式符号";
	private const string About = "程序名称：CuteRegexTool";

	/// <summary>
	/// Starts the program as Main does, runs check on the shown dialog, then presses 关闭(&X)
	/// and returns whether that ended the program.
	/// </summary>
	private static bool Run(string[] args, Action<Form> check) {
	    // The check runs inside the message loop, so its exception is kept here and rethrown only
	    // after Main returns.
	    bool closed = false;
	    Exception failure = null;
	    EventHandler idle = null;
	    // The handler removes itself first, so it runs once, on the first idle, when the form Main
	    // created is open.
	    idle = delegate {
		Application.Idle -= idle;
		Form form = Application.OpenForms[0];
		try {
		    check(form);
		} catch (Exception e) {
		    failure = e;
		}
		// Close is pressed even when the check failed, so Main still returns.
		Find<Button>(form, "btnClose").PerformClick();
		closed = form.IsDisposed;
		// If the click left the form alive, the loop is ended directly so the test cannot hang,
		// and Run returns false.
		if (!closed) {
		    Application.ExitThread();
		}
	    };
	    Application.Idle += idle;
	    Program.Main(args);
	    if (failure != null) {
		// Wrapping keeps the original stack trace as the inner exception.
		throw new Exception(failure.Message, failure);
	    }
	    return closed;
	}

	private static T Find<T>(Form form, string name) where T : Control {
	    // Searches nested controls too; a missing name or a different control type throws.
	    return (T)form.Controls.Find(name, true)[0];
	}

	private static void AssertView(Form form, string title, string text, string caption) {
	    Assert.Equal(title, form.Text);
	    // Only the start of each page's text is compared.
	    Assert.StartsWith(text, Find<TextBox>(form, "txtRegexList").Text);
	    Assert.Equal(caption, Find<Button>(form, "btnAbout").Text);
	}

	[Fact]
	public void StartsOnQuickReference() {
	    Run(new string[0], delegate(Form form) {
		AssertView(form, "正则表达式快速查询", Reference, "关于本程序(&A)");
		Assert.NotNull(form.Icon);
	    });
	}

	[Fact]
	public void AboutCaptionArgumentOpensAboutPageAndOtherArgumentsDoNot() {
	    Run(new[] { "关于本程序(&A)" }, delegate(Form form) {
		AssertView(form, "关于本程序", About, "正则表达式快速查询(&H)");
	    });
	    // An empty argument is not the About caption, so the reference page shows.
	    Run(new[] { "" }, delegate(Form form) {
		AssertView(form, "正则表达式快速查询", Reference, "关于本程序(&A)");
	    });
	}

	[Fact]
	public void ButtonSwitchesViewsBackAndForth() {
	    Run(new string[0], delegate(Form form) {
		Button button = Find<Button>(form, "btnAbout");
		button.PerformClick();
		AssertView(form, "关于本程序", About, "正则表达式快速查询(&H)");
		button.PerformClick();
		AssertView(form, "正则表达式快速查询", Reference, "关于本程序(&A)");
	    });
	}

	[Fact]
	public void CloseButtonOrEnterEndsTheProgram() {
	    // The return value is true only when pressing close disposed the form.
	    Assert.True(Run(new string[0], delegate(Form form) {
		Assert.Same(Find<Button>(form, "btnClose"), form.AcceptButton);
	    }));
	}

	[Fact]
	public void LinkOpensWebsiteInBrowser() {
	    // Mono opens a URL by running the file that the URL names on PATH: a double there records
	    // the path it was run by.
	    string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	    string record = Path.Combine(dir, "opened");
	    string site = Path.Combine(dir, "http:", "www.sample-site.example");
	    Directory.CreateDirectory(site);
	    // The script sits at the URL's parts joined under dir.
	    string browser = Path.Combine(site, "?source=CuteRegexTool");
	    // Moved into place whole, so the test never reads a half-written record.
	    File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" > '" + record + ".part' && mv '" + record + ".part' '" + record + "'\n");
	    // The script must be executable to be run.
	    Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
	    string path = Environment.GetEnvironmentVariable("PATH");
	    // Prepended so dir is searched before any other PATH entry.
	    Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
	    try {
		Run(new string[0], delegate(Form form) {
		    LinkLabel link = Find<LinkLabel>(form, "lkUrl");
		    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
			.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		});
		// The browser runs as a separate process, so the record is polled up to 100 times, 100 ms
		// apart, about ten seconds.
		for (int i = 0; i < 100 && !File.Exists(record); i++) {
		    Thread.Sleep(100);
		}
		// $0 is the path the script was run by; Trim drops echo's trailing newline.
		Assert.Equal(dir + "/http://www.sample-site.example/?source=CuteRegexTool", File.ReadAllText(record).Trim());
	    } finally {
		// PATH is restored and the folder removed even when the test fails.
		Environment.SetEnvironmentVariable("PATH", path);
		Directory.Delete(dir, true);
	    }
	}
    }
}
