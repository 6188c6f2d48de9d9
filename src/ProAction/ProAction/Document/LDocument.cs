/*
 * Loads a text document line by line, turns its "tag" lines into a done flag and a list of
 * requested actions, and writes the lines back on save. Action history entries are appended to
 * that same line list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Calbelia.Pen.RuleManager;

namespace Calbelia.Pen.Document
{
	[Serializable]
	public class LDocument
	{
		public string FileName;
		public List<string> Lines;
		public string[] AttachedFileList = new string[0];
		public LHistory History = new LHistory();
		public LEmbeddedTags EditableEmbeddedTags = new LEmbeddedTags();

		public LDocument(string fileName)
		{
			FileName = fileName;
			Lines = new List<string>(File.ReadAllLines(fileName));
			// Shares the Lines list with the history, so logged actions become document lines that
			// Save writes out.
			History.Actions.m_Lines = Lines;
			foreach (string line in Lines)
			{
				if (line == "tag Done")
					EditableEmbeddedTags.Done = true;
				else if (line.StartsWith("tag "))
					EditableEmbeddedTags.Actions.Add((RuleConst.ActionEnum)Enum.Parse(typeof(RuleConst.ActionEnum), line.Substring(4)));
			}
		}

		public void Save()
		{
			File.WriteAllLines(FileName, Lines);
		}
	}

	[Serializable]
	public class LHistory
	{
		public LActionList Actions = new LActionList();
	}

	[Serializable]
	public class LActionList
	{
		internal List<string> m_Lines;

		public void Add(DateTime date, RuleConst.ActionEnum action, RuleConst.ActionStatusEnum status, bool automatic)
		{
			m_Lines.Add(string.Format("action {0:s} {1} {2} {3}", date, action, status, automatic));
		}
	}

	[Serializable]
	public class LEmbeddedTags
	{
		public bool Done;
		public List<RuleConst.ActionEnum> Actions = new List<RuleConst.ActionEnum>();
	}
}
