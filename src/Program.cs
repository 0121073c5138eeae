/*
 * Starts the message loop on a regex window, handing it the first command-line argument when one
 * is given.
 */
namespace CuteRegexTool {
    using System;
    using System.Windows.Forms;

    internal static class Program {
	[STAThread]
	internal static void Main(string[] args) {
	    Application.Run((args.Length > 0) ? new FormRegex(args[0]) : new FormRegex());
	}
    }
}
