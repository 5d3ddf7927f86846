// Stand-in for the Unity engine's sound and the device's local notifications (UnityEngine). Not
// Unity: a plain replacement written from the calls in src/. Nothing is heard: a source counts as
// playing from Play until its clip's length has passed, always while looping. Notifications are
// only kept in a list.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		private AudioClip playingClip;
		private bool playing;
		private float playStart;

		public bool loop;

		/// <summary>Assigning a clip stops playback.</summary>
		public AudioClip clip
		{
			get { return playingClip; }
			set
			{
				playingClip = value;
				playing = false;
			}
		}

		public bool isPlaying
		{
			get { return playing && playingClip != null && (loop || Time.time - playStart < playingClip.length); }
		}

		public void Play()
		{
			playing = true;
			playStart = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class LocalNotification
	{
		public System.DateTime fireDate;
		public string alertBody;
	}

	public static class NotificationServices
	{
		internal static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

		public static LocalNotification[] scheduledLocalNotifications
		{
			get { return scheduled.ToArray(); }
		}

		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			scheduled.Add(notification);
		}

		public static void CancelAllLocalNotifications()
		{
			scheduled.Clear();
		}
	}
}
