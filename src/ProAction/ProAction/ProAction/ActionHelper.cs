/*
 * Turns rule actions into localized menu labels and runs an action on a list of document paths.
 * For most actions, DoAction treats the first path as the document and the rest as its
 * attachments, then renders the document and passes the renderer to the rule manager. SaveAsImage
 * is instead applied to each path separately and recorded in that document's history.
 */
using System;
using System.Security.Principal;
using Calbelia.Pen.Utils;
using Calbelia.Pen.Document;
using Calbelia.Pen.DocumentRenderer;
using Calbelia.Pen.RuleManager;


namespace Calbelia.Pen.ProAction
{
	public class ActionHelper
	{
		public string SendMail = "MenuSendMail";
		public string ToDo = "MenuTodo";
		public string Word = "MenuWord";
		public string PostIt = "MenuPostIt";
		public string SaveAsImage = "MenuSaveAsImage";
		public string Appointment = "MenuAppointment";
		
		/// <summary>
		/// Each field starts as a resource key and is replaced here by its localized text, so the
		/// labels are only ready after construction.
		/// </summary>
		public ActionHelper()
		{
			Appointment = LResManager.GetString(UIPackage.ProAction, Appointment);
			SendMail = LResManager.GetString(UIPackage.ProAction, SendMail);
			Word = LResManager.GetString(UIPackage.ProAction, Word);
			PostIt = LResManager.GetString(UIPackage.ProAction, PostIt);
			ToDo = LResManager.GetString(UIPackage.ProAction, ToDo);
			SaveAsImage = LResManager.GetString(UIPackage.ProAction, SaveAsImage);
		}
		
		
		public string GetActionText(RuleConst.ActionEnum action)
		{
			switch (action)
			{
				case RuleConst.ActionEnum.SendMail: return SendMail;
				case RuleConst.ActionEnum.ToDo: return ToDo;
				case RuleConst.ActionEnum.Word: return Word;
				case RuleConst.ActionEnum.PostIt: return PostIt;
				case RuleConst.ActionEnum.SaveAsImage: return SaveAsImage;
				case RuleConst.ActionEnum.Appointment: return Appointment;
			}
			// Actions without a menu label give an empty string.
			return "";
		}

		public void DoAction(RuleConst.ActionEnum action, string[] nFiles)
		{
			if (action != RuleConst.ActionEnum.UploadWeb && action != RuleConst.ActionEnum.SaveAsImage)
			{
				if (nFiles != null)
				{
					// Example: paths {doc, a, "", b} give attachments {a, null, b}, because an
					// empty path leaves its slot null instead of shrinking the array.
					string[] nAttachments = new string[nFiles.Length - 1];

					LDocument doc = new LDocument(nFiles[0]);

					for (int i = 1; i < nFiles.Length; i++)
					{
						if (nFiles[i] != "")
						{
							nAttachments[i-1] = nFiles[i];
						}
					}
					doc.AttachedFileList = nAttachments;

					LDocumentRenderer renderer = new LDocumentRenderer();
					renderer.BuildImage(doc);

					LRuleManager.ExecuteAction(renderer, action);
				}
				return;
			}
			// UploadWeb matches neither branch, so it does nothing.
			if (action == RuleConst.ActionEnum.SaveAsImage)
			{
				foreach (String nFile in nFiles)
				{
					if (nFile != "")
					{
						LDocument doc = new LDocument(nFile);
						// The history entry is added before Save so that the saved file includes
						// it.
						doc.History.Actions.Add(DateTime.Now, RuleConst.ActionEnum.SaveAsImage, RuleConst.ActionStatusEnum.Success, false);
						LRuleManager.SaveAsImage(doc);
						doc.Save();
					}
				}
			}
		}
	}
}
