/*
 * Keeps recent log messages in memory and lists them on screen through the immediate-mode GUI.
 * Awake registers the component with Debugger, whose calls reach SetLog; OnGUI shows entries
 * newest first behind a toggle, colored by log type.
 */
using System.Collections.Generic;

using UnityEngine;

namespace CommonFramework
{
	/// <summary>
	/// 인게임 상에서 로그 표시 가능(최대 50개)
	/// </summary>
	public class VisualDebugger : MonoBehaviour
	{
		class VisualLog
		{
			public LogType LogType
			{
				get { return m_logType;}
			}

			public string Log
			{
				get { return m_log;}
			}

			LogType m_logType = LogType.Log;
			string m_log = string.Empty;

			public VisualLog(LogType logType, object log)
			{
				m_logType = logType;
				// A null message is stored as the text Null.
				m_log = log != null ? log.ToString() : "Null";
			}
		}

		Queue<VisualLog> m_logQueue = null;
		Dictionary<LogType, Color> m_logColor = null;

		Vector2 m_scrollPosition = Vector2.zero;

		bool m_isOn = false;

		const int MAX_LOG_COUNT = 50;

		public void Log(object log)
		{
			SetLog(LogType.Log, log);
		}

		public void Warning(object log)
		{
			SetLog(LogType.Warning, log);
		}

		public void Error(object log)
		{
			SetLog(LogType.Error, log);
		}

		void Awake()
		{
			Debugger.Init(this);

			m_logQueue = new Queue<VisualLog>();

			m_logColor = new Dictionary<LogType, Color>();
			m_logColor.Add(LogType.Log, Color.cyan);
			m_logColor.Add(LogType.Warning, Color.yellow);
			m_logColor.Add(LogType.Error, Color.red);
		}

		void OnGUI()
		{
			if(Debug.logger.logEnabled)
			{
				m_isOn = GUILayout.Toggle(m_isOn, "Visual Debugger");

				if(m_isOn)
				{
					m_scrollPosition = GUILayout.BeginScrollView(m_scrollPosition, GUILayout.Width(Screen.width));

					// A Queue enumerates oldest first, so the copy is reversed to put the newest
					// entry on top.
					List<VisualLog> visualLogs = new List<VisualLog>(m_logQueue);
					visualLogs.Reverse();

					for(int i = 0; i < visualLogs.Count; ++i)
					{
						// The lookup relies on SetLog only receiving the three types added in
						// Awake.
						GUI.contentColor = m_logColor[visualLogs[i].LogType];
						GUILayout.Label(visualLogs[i].Log);
					}

					GUILayout.EndScrollView();
				}
			}
		}

		void SetLog(LogType logType, object log)
		{
			m_logQueue.Enqueue(new VisualLog(logType, log));

			// At the cap of 50, the 51st entry pushes Count past it and the oldest is dropped.
			if(MAX_LOG_COUNT < m_logQueue.Count)
			{
				m_logQueue.Dequeue();
			}
		}
	}
}
