/*
 * A dialog that shows either program information or a regex symbol cheat sheet in one multiline
 * text box, and switches between them. The button's caption holds the state: IniatFormSub reads it
 * to choose the page, then sets caption, text and window title together. The constructor argument
 * picks the first page shown on Load.
 */
namespace CuteRegexTool {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormRegex : Form {
	// Methods
	public FormRegex() {
	    this.InitializeComponent();
	}

	public FormRegex(string arg) {
	    this.InitializeComponent();
	    this.parentWinArg = arg;
	}

	protected override void Dispose(bool disposing) {
	    if (disposing && (this.components != null)) {
		this.components.Dispose();
	    }
	    base.Dispose(disposing);
	}

	private void FrmRegex_Load(object sender, EventArgs e) {
	    this.txtRegexList.Text = this._aboutRegex;
	    this.txtRegexList.Select(0, 0);
	    this.btnAbout.Focus();
	    this.IniatForm();
	}

	private void InitializeComponent() {
	    ComponentResourceManager manager = new ComponentResourceManager(typeof(FormRegex));
	    this.panelBg = new Panel();
	    this.txtRegexList = new TextBox();
	    this.btnAbout = new Button();
	    this.btnClose = new Button();
	    this.groupLine = new GroupBox();
	    this.lkUrl = new LinkLabel();
	    this.panelBg.SuspendLayout();
	    base.SuspendLayout();
	    this.panelBg.Anchor = ((AnchorStyles.Right | AnchorStyles.Left) | AnchorStyles.Top);
	    this.panelBg.Controls.Add(this.txtRegexList);
	    this.panelBg.Location = new Point(0, 1);
	    this.panelBg.Name = "panelBg";
	    this.panelBg.Size = new Size(399, 196);
	    this.panelBg.TabIndex = 0;
	    this.txtRegexList.Anchor = (((AnchorStyles.Bottom | AnchorStyles.Right) | AnchorStyles.Left) | AnchorStyles.Top);
	    this.txtRegexList.Location = new Point(0, 0);
	    this.txtRegexList.Multiline = true;
	    this.txtRegexList.Name = "txtRegexList";
	    this.txtRegexList.ScrollBars = ScrollBars.Vertical;
	    this.txtRegexList.ShortcutsEnabled = false;
	    this.txtRegexList.Size = new Size(399, 196);
	    this.txtRegexList.TabIndex = 0;
	    this.btnAbout.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
	    this.btnAbout.Location = new Point(169, 209);
	    this.btnAbout.Name = "btnAbout";
	    this.btnAbout.Size = new Size(140, 27);
	    this.btnAbout.TabIndex = 1;
	    this.btnAbout.Text = "正则表达式快速查询(&H)";
	    this.btnAbout.UseVisualStyleBackColor = true;
	    this.btnAbout.Click += new EventHandler(this.btnAbout_Click);
	    this.btnClose.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
	    this.btnClose.Location = new Point(315, 209);
	    this.btnClose.Name = "btnClose";
	    this.btnClose.Size = new Size(75, 27);
	    this.btnClose.TabIndex = 2;
	    this.btnClose.Text = "关闭(&X)";
	    this.btnClose.UseVisualStyleBackColor = true;
	    this.btnClose.Click += new EventHandler(this.btnClose_Click);
	    this.groupLine.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right) | AnchorStyles.Left);
	    this.groupLine.Location = new Point(-1, 203);
	    this.groupLine.Name = "groupLine";
	    this.groupLine.Size = new Size(400, 2);
	    this.groupLine.TabIndex = 3;
	    this.groupLine.TabStop = false;
	    this.lkUrl.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
	    this.lkUrl.AutoSize = true;
	    this.lkUrl.Location = new Point(24, 216);
	    this.lkUrl.Name = "lkUrl";
	    this.lkUrl.Size = new Size(125, 12);
	    this.lkUrl.TabIndex = 4;
	    this.lkUrl.TabStop = true;
	    this.lkUrl.Text = "http://www.sample-site.example/";
	    this.lkUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkUrl_LinkClicked);
	    this.AcceptButton = this.btnClose;
	    base.AutoScaleDimensions = new SizeF(6f, 12f);
	    base.AutoScaleMode = AutoScaleMode.Font;
	    this.ClientSize = new Size(399, 241);
	    base.Controls.Add(this.lkUrl);
	    base.Controls.Add(this.groupLine);
	    base.Controls.Add(this.btnClose);
	    base.Controls.Add(this.btnAbout);
	    base.Controls.Add(this.panelBg);
	    base.Icon = (Icon)manager.GetObject("$this.Icon");
	    base.MaximizeBox = false;
	    base.MinimizeBox = false;
	    this.MinimumSize = new Size(407, 268);
	    base.Name = "FormRegex";
	    base.StartPosition = FormStartPosition.CenterScreen;
	    this.Text = "关于本程序";
	    base.Load += new EventHandler(this.FrmRegex_Load);
	    this.panelBg.ResumeLayout(false);
	    this.panelBg.PerformLayout();
	    base.ResumeLayout(false);
	    base.PerformLayout();
	}

	private void IniatForm() {
	    // A matching argument presets the caption to the about label, so the toggle below lands on
	    // the about page. Otherwise the caption keeps its designer value and the toggle lands on
	    // the cheat sheet.
	    if (this.parentWinArg == "关于本程序(&A)") {
		this.btnAbout.Text = this.parentWinArg;
	    }
	    this.IniatFormSub();
	}

	private void IniatFormSub() {
	    // The caption names the page the button leads to, so comparing it tells which page to show
	    // now.
	    bool showAbout = this.btnAbout.Text == "关于本程序(&A)";
	    this.btnAbout.Text = showAbout ? "正则表达式快速查询(&H)" : "关于本程序(&A)";
	    this.txtRegexList.Text = showAbout ? this._aboutApp : this._aboutRegex;
	    // Leave the caret at the start with no selection after replacing the text.
	    this.txtRegexList.Select(0, 0);
	    this.Text = showAbout ? "关于本程序" : "正则表达式快速查询";
	}

	private void lkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
	    Process.Start("http://www.sample-site.example/?source=CuteRegexTool");
	}

	// Properties
	private string _aboutApp {
	    get {
		return "程序名称：CuteRegexTool\r\n\r\n开    发：sample-dev\r\n开发时间：2009-10-1\r\n最后修改：2009-11-11\r\n程序说明：本程序用于验证正则表达式，可即时高亮显示匹配结果；支持多种匹配模式。基于.net framework 2.0，使用前请确认已安装运行环境。本程序开放源码，需要者请与作者联系(dev@example.com|http://www.sample-site.example/)";
	    }
	}

	private string _aboutRegex {
	    get {
		return "--------------常用正则表达式符号---------------\r\n\r\n.  \t匹配除换行符以外的任意字符\r\n\\w \t匹配字母或数字或下划线或汉字\r\n\\s \t匹配任意的空白符\r\n\\d \t匹配数字\r\n\\b \t匹配单词的开始或结束\r\n^ \t匹配字符串的开始\r\n$ \t匹配字符串的结束\r\n\r\n*  \t重复零次或更多次\r\n+ \t重复一次或更多次\r\n? \t重复零次或一次\r\n{n} \t重复n次\r\n{n,} \t重复n次或更多次\r\n{n,m} \t重复n到m次\r\n\r\n\\W  \t匹配任意不是字母，数字，下划线，汉字的字符\r\n\\S \t匹配任意不是空白符的字符\r\n\\D \t匹配任意非数字的字符\r\n\\B \t匹配不是单词开头或结束的位置\r\n[^x] \t匹配除了x以外的任意字符\r\n[^aeiou] \t匹配除了aeiou这几个字母以外的任意字符";
	    }
	}

	// Fields
	private IContainer components;
	private GroupBox groupLine;
	private LinkLabel lkUrl;
	/// <summary>
	/// Empty by default, so the parameterless constructor always starts on the cheat sheet.
	/// </summary>
	private string parentWinArg = "";
	private Button btnAbout;
	private Button btnClose;
	private Panel panelBg;
	private TextBox txtRegexList;

	/// <summary>
	/// Each click flips to the other page.
	/// </summary>
	private void btnAbout_Click(object sender, EventArgs e) {
	    this.IniatFormSub();
	}

	private void btnClose_Click(object sender, EventArgs e) {
	    base.Close();
	}
    }
}
