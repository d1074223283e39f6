// Stand-in for NativeShare (the phone's share sheet): Share prints what it was given.
using System;

public class NativeShare
{
	string file, subject, text;

	public NativeShare AddFile(string path) { file = path; return this; }
	public NativeShare SetSubject(string subject) { this.subject = subject; return this; }
	public NativeShare SetText(string text) { this.text = text; return this; }
	public void Share() { Console.WriteLine("[share] subject: " + subject + " | text: " + text + " | file: " + file); }
}
