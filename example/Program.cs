using System.Reflection;

using CommonFramework;
using UnityEngine;

// Plays the engine's part: loads the two components, logs each argument, then runs one frame.
GameObject gameObject = new GameObject();
gameObject.AddComponent<VisualDebugger>();
GizmoDebugger gizmo = gameObject.AddComponent<GizmoDebugger>();
typeof(GizmoDebugger).GetField("m_sphereRadius", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gizmo, 2.0f);

foreach(string arg in args)
{
	if(arg.StartsWith("warning:"))
	{
		// An argument "warning:low" logs "low" as a warning.
		Debugger.Warning((object)arg.Substring("warning:".Length));
	}
	else if(arg.StartsWith("error:"))
	{
		Debugger.Error((object)arg.Substring("error:".Length));
	}
	else
	{
		Debugger.Log((object)arg);
	}
}

// Must precede OnGUI, whose toggle consumes the click.
GUILayout.Click("Visual Debugger");
gameObject.SendMessage("OnGUI");
gameObject.SendMessage("OnDrawGizmos");
Debugger.Break();
