using UnityEngine;

namespace CommonFramework
{
	/// <summary>
	/// 디버거 클래스(로그 색상 설정 가능)
	/// </summary>
	public static class Debugger
	{
		/// <summary>
		/// Keeps only the latest viewer; every log call after this also feeds it, and calls before
		/// it reach the console only.
		/// </summary>
		public static void Init(VisualDebugger visualDebugger)
		{
			m_visualDebugger = visualDebugger;
		}

		static void DebugLog(Color color, object log)
		{
			// All console output, the viewer feed and Break are skipped while the default logger
			// is disabled.
			if(Debug.logger.logEnabled)
			{
				// The color's hex form goes into a rich-text color tag, so the console shows the
				// message tinted.
				Debug.Log(string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(color), log));

				// Null until a VisualDebugger has run Awake, so logging before that is
				// console-only.
				if(m_visualDebugger != null)
				{
					m_visualDebugger.Log(log);
				}
			}
		}

		static void DebugWarning(Color color, object log)
		{
			if(Debug.logger.logEnabled)
			{
				Debug.LogWarning(string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(color), log));

				if(m_visualDebugger != null)
				{
					m_visualDebugger.Warning(log);
				}
			}
		}

		static void DebugError(Color color, object log)
		{
			if(Debug.logger.logEnabled)
			{
				Debug.LogError(string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(color), log));

				if(m_visualDebugger != null)
				{
					m_visualDebugger.Error(log);
				}
			}
		}

		/// <summary>
		/// 색상과 로그를 설정하여 콘솔에 텍스트 출력
		/// </summary>
		public static void Log(Color color, object log)
		{
			DebugLog(color, log);
		}

		/// <summary>
		/// 색상과 로그를 설정하여 콘솔에 텍스트 출력
		/// </summary>
		public static void Warning(Color color, object log)
		{
			DebugWarning(color, log);
		}

		/// <summary>
		/// 색상과 로그를 설정하여 콘솔에 텍스트 출력
		/// </summary>
		public static void Error(Color color, object log)
		{
			DebugError(color, log);
		}

		/// <summary>
		/// 흰색으로 로그 설정
		/// </summary>
		public static void Log(object log)
		{
			Log(Color.white, log);
		}

		/// <summary>
		/// 흰색으로 로그 형식 설정
		/// </summary>
		public static void Log(string log, params object[] args)
		{
			// Resolves to the Color, string, params overload, not the Color, object one, so args
			// are applied.
			Log(Color.white, log, args);
		}

		/// <summary>
		/// 색상과 로그 형식 설정
		/// </summary>
		public static void Log(Color color, string log, params object[] args)
		{
			string s = log;

			// A null or empty args array leaves the text unformatted, so a plain string with braces
			// is logged as it is.
			if(args != null && args.Length > 0)
			{
				s = string.Format(log, args);
			}

			DebugLog(color, s);
		}

		/// <summary>
		/// 노란색으로 로그 설정
		/// </summary>
		public static void Warning(object log)
		{
			Warning(Color.yellow, log);
		}

		/// <summary>
		/// 노란색으로 로그 형식 설정
		/// </summary>
		public static void Warning(string log, params object[] args)
		{
			Warning(Color.yellow, log, args);
		}

		/// <summary>
		/// 색상과 로그 형식 설정
		/// </summary>
		public static void Warning(Color color, string log, params object[] args)
		{
			string s = log;

			if(args != null && args.Length > 0)
			{
				s = string.Format(log, args);
			}

			DebugWarning(color, s);
		}

		/// <summary>
		/// 빨간색으로 로그 설정
		/// </summary>
		public static void Error(object log)
		{
			Error(Color.red, log);
		}

		/// <summary>
		/// 빨간색으로 로그 형식 설정
		/// </summary>
		public static void Error(string log, params object[] args)
		{
			Error(Color.red, log, args);
		}

		/// <summary>
		/// 색상과 로그 형식 설정
		/// </summary>
		public static void Error(Color color, string log, params object[] args)
		{
			string s = log;

			if(args != null && args.Length > 0)
			{
				s = string.Format(log, args);
			}

			DebugError(color, s);
		}

		/// <summary>
		/// 게임 일시정지
		/// </summary>
		public static void Break()
		{
			// Pausing only takes effect in the editor; it follows the same logging switch as the
			// messages.
			if(Debug.logger.logEnabled)
			{
				Debug.Break();
			}
		}

		static VisualDebugger m_visualDebugger = null;
	}
}
