/*
 * Writes timestamped lines to one log file per day, in a folder under the machine-wide application
 * data directory. Static calls reach a single lazily created instance that queues each entry with
 * its creation time. A one-shot five-second timer, started by the first entry while it is idle,
 * appends the whole queue in one file open. Process exit flushes what is still queued.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;

namespace com.cydalix.anyconnect.client
{
	public class Logger : IDisposable
	{
		private static Logger instance;
		private static readonly object instanceLock = new object();
		private readonly string location;
		private readonly Timer queueTimer;

		private const string SWIVEL_DIR = @"\Brightpath Systems";

		private const string APPLICATION_DIR = @"\Brightpath AnyConnect Client";

		private const string STORAGE_DIR = SWIVEL_DIR + APPLICATION_DIR;

		public static string ExceptionToString(Exception e)
		{
			return e.Message + "\r\n" + e.StackTrace;
		}

		public static void Log(string message, params object[] args)
		{
			if (string.IsNullOrEmpty(message)) return;
			Instance.LogMessage(message, args);
		}

		/// <summary>
		/// Logs the message and trace of the given exception
		/// </summary>
		/// <param name="e"></param>
		public static void LogException(Exception e)
		{
			if (e == null) return;
			// The message and trace form one entry, and inner exceptions are logged by recursion,
			// one header and entry per level, until one is null.
			Log("\r\nMessage: {0}\r\nStackTrace:\r\n{1}", e.Message, e.StackTrace);
			if (e.InnerException != null)
			{
				Log("Inner Exception:");
				LogException(e.InnerException);
			}
		}

		private static Logger Instance
		{
			get
			{
				// Created lazily on first use, once for all threads; the first log call creates the
				// folder and writes the startup entry.
				lock (instanceLock)
				{
					return instance ?? (instance = new Logger());
				}
			}
		}

		public static string GetLocation()
		{
			return Instance.location;
		}

		/// <summary>
		/// Callers' threads and the timer thread both use this queue, and both enqueueing and
		/// dequeueing hold its lock.
		/// </summary>
		private readonly Queue<LogData> messageQueue = new Queue<LogData>();

		private Logger()
		{
			location = CommonDataPath;
			if (string.IsNullOrEmpty(location)) return;

			// File names are appended directly to this path, so it must end with a separator.
			if (!location.EndsWith("\\")) location += "\\";

			LogNow("Logging initialised");

			// With AutoReset off, entries logged within five seconds of the first are written
			// together, and the next later entry starts the timer again.
			queueTimer = new Timer
							   {
								   Interval = 5 * 1000,
								   Enabled = false,
								   AutoReset = false
							   };
			queueTimer.Elapsed += MessageQueueHandler;
			// What is still queued when the program ends is written then.
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => Dispose();
		}

		private static string CommonDataPath
		{
			get
			{
				try
				{
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
					path += STORAGE_DIR;
					if (!Directory.Exists(path))
						Directory.CreateDirectory(path);
					return path;
				}
				catch (Exception)
				{
					return @"C:\users\public\documents\";
				}
			}
		}

		private void QueueMessage(LogData data)
		{
			lock (messageQueue)
			{
				messageQueue.Enqueue(data);
			}
		}

		private void MessageQueueHandler(object sender, ElapsedEventArgs e)
		{
			WriteMessages();
		}

		#region Implementation of IDisposable

		public void Dispose()
		{
			// Monitor locks are re-entrant, so the nested lock in WriteMessages does not block
			// this thread.
			lock (messageQueue)
			{
				WriteMessages();
			}
		}

		#endregion


		private void WriteMessages()
		{
			if (messageQueue.Count == 0) return;

			lock (messageQueue)
			{
				// The whole batch goes to the file dated by its oldest entry, so entries queued
				// across midnight land in the earlier day's file.
				DateTime w = messageQueue.Peek().When;
				using (var logWriter = new StreamWriter(string.Format(@"{0}{1:0000}-{2:00}-{3:00}.log", location, w.Year, w.Month, w.Day), true))
				{
					while (messageQueue.Count > 0)
					{
						LogData data = messageQueue.Dequeue();
						w = data.When;
						// For example, an entry made at 9:05:03 becomes "09:05:03 - " followed by
						// the formatted message.
						var buffer = string.Format("{0:00}:{1:00}:{2:00} - {3}\r\n", w.Hour, w.Minute, w.Second, string.Format(data.Message, data.Args));
						logWriter.Write(buffer);
					}
				}
			}
		}
		
		private void LogNow(string message, params object[] args)
		{
			LogNow(new LogData { When = DateTime.Now, Message = message, Args = args });
		}

		/// <summary>
		/// Writes straight to the file without the queue, which the constructor needs because its
		/// startup line comes before the timer exists.
		/// </summary>
		private void LogNow(LogData data)
		{
			DateTime w = data.When;

			using (var logWriter = new StreamWriter(string.Format(@"{0}{1:0000}-{2:00}-{3:00}.log", location, w.Year, w.Month, w.Day), true))
			{
				var buffer = string.Format("{0:00}:{1:00}:{2:00} - {3}\r\n", w.Hour, w.Minute, w.Second, string.Format(data.Message, data.Args));
				logWriter.Write(buffer);
			}
		}

		public void LogMessage(string message, params object[] args)
		{
			// An empty location means the constructor returned before creating the timer.
			if (string.IsNullOrEmpty(location)) return;

			QueueMessage(new LogData {When = DateTime.Now, Message = message, Args = args});
			if (!queueTimer.Enabled)
				queueTimer.Start();
		}

		#region Helper

		private struct LogData
		{
			public DateTime When;
			public string Message;
			public object[] Args;
		}

		#endregion
	}
}
