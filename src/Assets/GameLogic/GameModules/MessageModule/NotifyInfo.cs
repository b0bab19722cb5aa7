/*
 * Queue entry: type picks the handler, and notifyString is its text or name.
 */
namespace Assets.GameLogic.GameModules.MessageModule
{
	public class NotifyInfo
	{
		public NotifyType type;
		public string notifyString;
	}
}
