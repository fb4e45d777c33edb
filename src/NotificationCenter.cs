/*
 * Keeps observer components with the names they registered for; posting sends the name as a
 * message to each match, once per registration, so duplicates receive it twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
	public static NotificationCenter DefaultCenter = new NotificationCenter();
	List<(Component observer, string name)> mObservers = [];

	public void AddObserver(Component observer, string name) { mObservers.Add((observer, name)); }

	public void PostNotification(Component sender, string name)
	{
		foreach (var o in mObservers)
			if (o.name == name)
				o.observer.gameObject.SendMessage(name);
	}
}
