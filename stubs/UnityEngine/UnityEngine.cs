// A plain stand-in for the Unity engine, which hosts the scripts in src/ and can't be had here.
// It holds only the members that src/, the example and the tests call, and prints to standard output,
// one line each, what the engine would show.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Color
	{
		public static Color white { get { return new Color("white", 1.0f, 1.0f, 1.0f); } }
		public static Color yellow { get { return new Color("yellow", 1.0f, 1.0f, 0.0f); } }
		public static Color red { get { return new Color("red", 1.0f, 0.0f, 0.0f); } }
		public static Color cyan { get { return new Color("cyan", 0.0f, 1.0f, 1.0f); } }

		readonly string m_name;
		internal readonly float r, g, b;

		Color(string name, float r, float g, float b)
		{
			m_name = name;
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	public static class ColorUtility
	{
		/// <summary>
		/// The colour as eight hex digits, red, green, blue and alpha, as a rich-text tag takes it; the
		/// stand-in's colours are all opaque.
		/// </summary>
		public static string ToHtmlStringRGBA(Color color)
		{
			return $"{Byte(color.r):X2}{Byte(color.g):X2}{Byte(color.b):X2}FF";
		}

		static int Byte(float channel)
		{
			return (int)Math.Round(channel * 255.0f);
		}
	}

	public struct Vector2
	{
		public static Vector2 zero { get { return new Vector2(); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized
		{
			get
			{
				float length = (float)Math.Sqrt(x * x + y * y + z * z);
				return length > 0.0f ? this * (1.0f / length) : new Vector3();
			}
		}

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}

		public override string ToString()
		{
			return FormattableString.Invariant($"({x}, {y}, {z})");
		}
	}

	public enum LogType
	{
		Log,
		Warning,
		Error
	}

	public class Logger
	{
		public bool logEnabled { get; set; } = true;
	}

	public static class Debug
	{
		public static Logger logger { get; } = new Logger();

		public static void Log(object message)
		{
			Console.WriteLine("Log: " + message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void Break()
		{
			Console.WriteLine("Paused");
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Transform
	{
		public Vector3 position { get; set; }
		public Vector3 forward { get; set; } = new Vector3(0.0f, 0.0f, 1.0f);
	}

	public class MonoBehaviour
	{
		public Transform transform { get; internal set; }
	}

	/// <summary>
	/// The engine's own part: holds components that share one transform and calls their messages.
	/// </summary>
	public class GameObject
	{
		readonly Transform m_transform = new Transform();
		readonly List<MonoBehaviour> m_components = new List<MonoBehaviour>();

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.transform = m_transform;
			m_components.Add(component);
			Call(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach(MonoBehaviour component in m_components)
			{
				Call(component, methodName);
			}
		}

		static void Call(MonoBehaviour component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, null);
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
			Console.WriteLine($"DrawRay {color} from {from} along {direction}");
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Console.WriteLine(FormattableString.Invariant($"DrawWireSphere {color} at {center} radius {radius}"));
		}
	}

	public static class GUI
	{
		public static Color contentColor { get; set; } = Color.white;
	}

	public class GUILayoutOption
	{
		internal float m_width;
	}

	public static class GUILayout
	{
		static readonly HashSet<string> m_clicks = new HashSet<string>();

		/// <summary>
		/// Plays a user's click on the toggle with this text; it takes effect in the next OnGUI.
		/// </summary>
		public static void Click(string text)
		{
			m_clicks.Add(text);
		}

		public static bool Toggle(bool value, string text)
		{
			if(m_clicks.Remove(text))
			{
				value = !value;
			}

			Console.WriteLine($"Toggle {(value ? "on" : "off")}: {text}");
			return value;
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			Console.WriteLine(FormattableString.Invariant($"BeginScrollView width {options[0].m_width}"));
			return scrollPosition;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption { m_width = width };
		}

		public static void Label(string text)
		{
			Console.WriteLine($"Label {GUI.contentColor}: {text}");
		}

		public static void EndScrollView()
		{
			Console.WriteLine("EndScrollView");
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
	}
}
