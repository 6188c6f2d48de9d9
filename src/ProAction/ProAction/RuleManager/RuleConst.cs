/*
 * Nested enums whose ActionEnum names are both document tag text and configuration keys.
 */
namespace Calbelia.Pen.RuleManager
{
	public class RuleConst
	{
		public enum ActionEnum { SendMail, ToDo, Word, PostIt, SaveAsImage, Appointment, UploadWeb }
		public enum ActionStatusEnum { Success, Failure }
		public enum ProcessActionMode { Help, Renderer, Processor }
	}
}
