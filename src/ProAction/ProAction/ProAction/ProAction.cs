/*
 * Command-line entry point that dispatches on a numeric mode given in the first argument. Help
 * mode runs one action on file paths through ActionHelper under a named mutex. Renderer mode
 * executes an action against a renderer reached by .NET Remoting at a URL. Processor mode applies
 * the rules to each listed document. Every error is swallowed, and a forced garbage collection
 * runs on the way out.
 */
using System;
using Calbelia.Pen.Utils;
using Calbelia.Pen.DocumentRenderer;
using Calbelia.Pen.RuleManager;
using System.Runtime.Remoting;
using Calbelia.Pen.Document;
using System.Threading;

namespace Calbelia.Pen.ProAction
{
    public class ProAction
    {
        [MTAThread]
		public static void Main(string[] args)
		{
			// With fewer than two arguments nothing happens; args[0] is the mode, and args[1] is
			// the action in Help and Renderer modes but is skipped in Processor mode.
			if (args.Length >= 2)
			{
                try
                {
                    if (Convert.ToUInt32(args[0], LResManager.InternalFormat).Equals(Convert.ToUInt32(RuleConst.ProcessActionMode.Help)))
                    {
                        Mutex mutex = new Mutex(false, "{C5270804-6CBC-4b1f-86FF-3EB00FD89D4E}");

                        // The named mutex lets only one process run a Help action at a time; if it
                        // is not free within 500 ms, the request is dropped.
                        if (mutex.WaitOne(500, false))
                        {
                            RuleConst.ActionEnum action = (RuleConst.ActionEnum)Convert.ToUInt32(args[1], LResManager.InternalFormat);
                            string[] nFiles = new string[args.Length - 2];
                            Array.Copy(args, 2, nFiles, 0, args.Length - 2);

                            new ActionHelper().DoAction(action, nFiles);

                            mutex.ReleaseMutex();
                        }
                    }
                    else if (Convert.ToUInt32(args[0], LResManager.InternalFormat).Equals(Convert.ToUInt32(RuleConst.ProcessActionMode.Renderer)))
                    {
                        RuleConst.ActionEnum action = (RuleConst.ActionEnum)Convert.ToUInt32(args[1], LResManager.InternalFormat);

                        // args[2] is the remoting URL; if it is missing, the index throws and the
                        // outer catch swallows it.
                        LDocumentRenderer renderer = (LDocumentRenderer)RemotingServices.Connect(typeof(LDocumentRenderer), args[2]);
                        if (renderer != null)
                            LRuleManager.ExecuteAction(renderer, action);

                    }
                    else if (Convert.ToUInt32(args[0], LResManager.InternalFormat).Equals(Convert.ToUInt32(RuleConst.ProcessActionMode.Processor)))
                    {
                        Thread.CurrentThread.Priority = ThreadPriority.Highest;

                        try
                        {

                            string[] nFiles = new string[args.Length - 2];
                            Array.Copy(args, 2, nFiles, 0, args.Length - 2);

                            int nToDo = 0;
                            LRuleManager rm = new LRuleManager();

                            foreach (string nFile in nFiles)
                            {
                                LDocument doc = new
                                    LDocument(nFile);

                                if (doc.EditableEmbeddedTags.Done)
                                    nToDo++;

                                rm.ApplyRule(doc);
                            }
                            // The download witness is removed whether the loop finishes or throws.
                            Download.KillDownloadWitness();
                        }
                        catch
                        {
                            Download.KillDownloadWitness();
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Waiting for finalizers and then collecting lets pending cleanup run before
                    // the process exits.
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
			}
		}
	}
}
