// Stand-in for Stan's Android Native / Ultimate Mobile plugin: SA_Singleton, local notifications (recorded, never shown)
// and the native Android dialog. Test hooks: UM_NotificationController.Instance `scheduled` (what is pending);
// AndroidDialog.opened (every dialog created, in order), AndroidDialog.current (the open one),
// AndroidDialog.AnswerForTest(AndroidDialogResult) (the player taps: ActionComplete arrives at the start of the next frame).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if ((MonoBehaviour)_instance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	public class LocalNotification
	{
		public int id;
		public string title;
		public int seconds;
	}

	public List<LocalNotification> scheduled = new List<LocalNotification>();
	int lastID;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		LocalNotification n = new LocalNotification { id = ++lastID, title = title, seconds = seconds };
		scheduled.Add(n);
		return n.id;
	}

	public void CancelAllLocalNotifications() { scheduled.Clear(); }
}

public enum AndroidDialogResult { YES, NO }

public class AndroidDialog
{
	public static List<AndroidDialog> opened = new List<AndroidDialog>();
	public static AndroidDialog current;

	public event Action<AndroidDialogResult> ActionComplete;
	public string message;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		AndroidDialog d = new AndroidDialog { message = message };
		opened.Add(d);
		current = d;
		return d;
	}

	public static void AnswerForTest(AndroidDialogResult result)
	{
		AndroidDialog d = current;
		if (d == null) return;
		current = null;
		Player.Later(() => d.ActionComplete?.Invoke(result));
	}

	internal static void Reset() { opened.Clear(); current = null; }
}
