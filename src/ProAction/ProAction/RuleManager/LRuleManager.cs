/*
 * Runs a document's tagged actions. SaveAsImage renders the document to a PNG beside its file.
 * Every other action renders it to a temporary PNG and launches the command configured under the
 * action's name, passing the image and attached files as quoted arguments. Each action is logged
 * as successful in the history, then the document is saved.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using Calbelia.Pen.Document;
using Calbelia.Pen.DocumentRenderer;

namespace Calbelia.Pen.RuleManager
{
	public class LRuleManager
	{
		public static void SaveAsImage(LDocument doc)
		{
			LDocumentRenderer renderer = new LDocumentRenderer();
			renderer.BuildImage(doc);
			renderer.Image.Save(Path.ChangeExtension(doc.FileName, ".png"), ImageFormat.Png);
		}

		public static void ExecuteAction(LDocumentRenderer renderer, RuleConst.ActionEnum action)
		{
			string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
			renderer.Image.Save(image);
			string command = ConfigurationManager.AppSettings[action.ToString()] + " \"" + image + "\"";
			foreach (string file in renderer.Document.AttachedFileList)
			{
				if (file != null)
					command += " \"" + file + "\"";
			}
			// A quoted program path ends after its closing quote, otherwise at the first space.
			int space = command.StartsWith("\"") ? command.IndexOf('"', 1) + 1 : command.IndexOf(' ');
			Process.Start(command.Substring(0, space).Trim('"'), command.Substring(space + 1));
		}

		public void ApplyRule(LDocument doc)
		{
			foreach (RuleConst.ActionEnum action in doc.EditableEmbeddedTags.Actions)
			{
				if (action == RuleConst.ActionEnum.SaveAsImage)
					SaveAsImage(doc);
				else
				{
					LDocumentRenderer renderer = new LDocumentRenderer();
					renderer.BuildImage(doc);
					ExecuteAction(renderer, action);
				}
				doc.History.Actions.Add(DateTime.Now, action, RuleConst.ActionStatusEnum.Success, true);
			}
			doc.Save();
		}
	}
}
