using System;
using System.IO;
using System.Reflection;

using CommonFramework;
using UnityEngine;
using Xunit;

// Debugger, the console and the stand-in's GUI are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonFramework.Tests
{
	public class DebuggerTests
	{
		/// <summary>
		/// Runs the action and returns the lines that the stand-in printed.
		/// </summary>
		static string[] Printed(Action action)
		{
			// Console.Out is swapped for a buffer and put back in the finally block, so a failing
			// assertion inside the action cannot leave later tests writing into a dead buffer.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
				// Re-enabled here because a test that switches logging off would otherwise silence
				// every test after it.
				Debug.logger.logEnabled = true;
			}
			// Empty entries are dropped so the trailing newline does not add a blank last element.
			return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		}

		static void SetField(object component, string name, object value)
		{
			// Reaches the private serialized fields that the engine would fill from the inspector.
			component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
		}

		[Fact]
		public void LogsReachTheConsoleInColourTagsAtTheirLevels()
		{
			string[] lines = Printed(() =>
			{
				Debugger.Log("hello");
				Debugger.Warning("fuel {0}%", 5);
				Debugger.Error((object)"boom");
				// An explicit colour replaces the level's default: cyan gives 00FFFFFF.
				Debugger.Log(Color.cyan, "id {0}", 7);
				Debugger.Error(Color.yellow, (object)"odd");
				// These have braces but no arguments, and the expected lines show the text passed
				// through unformatted.
				Debugger.Log("{a}");
				Debugger.Warning("{b}");
				Debugger.Error("{c}");
			});

			Assert.Equal(new[]
			{
				"Log: <color=#FFFFFFFF>hello</color>",
				"Warning: <color=#FFFF00FF>fuel 5%</color>",
				"Error: <color=#FF0000FF>boom</color>",
				"Log: <color=#00FFFFFF>id 7</color>",
				"Error: <color=#FFFF00FF>odd</color>",
				"Log: <color=#FFFFFFFF>{a}</color>",
				"Warning: <color=#FFFF00FF>{b}</color>",
				"Error: <color=#FF0000FF>{c}</color>"
			}, lines);
		}

		[Fact]
		public void BreakPauses()
		{
			Assert.Equal(new[] { "Paused" }, Printed(Debugger.Break));
		}

		[Fact]
		public void ViewerListsMessagesNewestFirstTintedByLevel()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<VisualDebugger>();

			string[] lines = Printed(() =>
			{
				Debugger.Log("one");
				Debugger.Warning("two");
				Debugger.Error("three");
				GUILayout.Click("Visual Debugger");
				gameObject.SendMessage("OnGUI");
			});

			// The slice skips the three console lines written by the log calls before OnGUI ran.
			Assert.Equal(new[]
			{
				"Toggle on: Visual Debugger",
				"BeginScrollView width 800",
				"Label red: three",
				"Label yellow: two",
				"Label cyan: one",
				"EndScrollView"
			}, lines[3..]);
		}

		[Fact]
		public void ViewerKeepsTheLastFiftyMessages()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<VisualDebugger>();

			string[] lines = Printed(() =>
			{
				for(int i = 1; i <= 51; ++i)
				{
					Debugger.Log(i);
				}
				GUILayout.Click("Visual Debugger");
				gameObject.SendMessage("OnGUI");
			});

			string[] labels = Array.FindAll(lines, line => line.StartsWith("Label"));
			Assert.Equal(50, labels.Length);
			// After 51 messages, the newest (51) comes first and the oldest kept is 2, so message
			// 1 was dropped.
			Assert.Equal("Label cyan: 51", labels[0]);
			Assert.Equal("Label cyan: 2", labels[49]);
		}

		[Fact]
		public void ViewerWithTheToggleOffDrawsOnlyTheToggle()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<VisualDebugger>();
			// Logged outside Printed, so its console line is not captured; with no click the
			// toggle stays off and nothing else is drawn.
			Debugger.Log("hidden");

			Assert.Equal(new[] { "Toggle off: Visual Debugger" }, Printed(() => gameObject.SendMessage("OnGUI")));
		}

		[Fact]
		public void GizmoDrawsTheFacingRayAndTheSphere()
		{
			GameObject gameObject = new GameObject();
			GizmoDebugger gizmo = gameObject.AddComponent<GizmoDebugger>();
			SetField(gizmo, "m_sphereRadius", 2.0f);
			SetField(gizmo, "m_lookAtColor", Color.red);
			SetField(gizmo, "m_sphereColor", Color.yellow);
			gizmo.transform.position = new Vector3(1.0f, 2.0f, 3.0f);
			gizmo.transform.forward = new Vector3(0.0f, 3.0f, 4.0f);

			// The forward (0, 3, 4) has length 5 and normalizes to (0, 0.6, 0.8); the expected
			// direction is twice that.
			Assert.Equal(new[]
			{
				"DrawRay red from (1, 2, 3) along (0, 1.2, 1.6)",
				"DrawWireSphere yellow at (1, 2, 3) radius 2"
			}, Printed(() => gameObject.SendMessage("OnDrawGizmos")));
		}

		[Fact]
		public void DisabledLoggerSilencesConsoleViewerPauseAndDrawing()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<VisualDebugger>();
			gameObject.AddComponent<GizmoDebugger>();

			Assert.Empty(Printed(() =>
			{
				Debug.logger.logEnabled = false;
				Debugger.Log("a");
				Debugger.Warning("b");
				Debugger.Error("c");
				Debugger.Break();
				GUILayout.Click("Visual Debugger");
				gameObject.SendMessage("OnGUI");
				gameObject.SendMessage("OnDrawGizmos");
			}));

			// Printed has turned logging back on, and the empty scroll view shows that messages
			// logged while it was off were not kept.
			Assert.Equal(new[]
			{
				"Toggle on: Visual Debugger",
				"BeginScrollView width 800",
				"EndScrollView"
			}, Printed(() => gameObject.SendMessage("OnGUI")));
		}

		[Fact]
		public void NullArgumentsLeaveTextUnformattedAndNullMessageShowsAsNull()
		{
			GameObject gameObject = new GameObject();
			gameObject.AddComponent<VisualDebugger>();

			string[] lines = Printed(() =>
			{
				Debugger.Warning("{0}", null);
				Debugger.Log((object)null);
				GUILayout.Click("Visual Debugger");
				gameObject.SendMessage("OnGUI");
			});

			Assert.Equal("Warning: <color=#FFFF00FF>{0}</color>", lines[0]);
			Assert.Equal("Label cyan: Null", lines[4]);
		}
	}
}
