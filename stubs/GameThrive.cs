// Plain stand-in for the push-notification plug-in (no push service behind it): a notification arrives only when the start program or a test delivers one.
using System.Collections.Generic;

public static class GameThrive {
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	static NotificationReceived handler;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate){
		handler = inNotificationDelegate;
	}

	// hook: a notification arriving while the game is open
	public static void Deliver(string message, Dictionary<string, object> additionalData){
		if(handler != null) handler(message, additionalData, true);
	}
}
