/*
 * While enabled, appends every Unity log message to one string, and shows that string in a
 * scrollable on-screen label when Log is set.
 */
using UnityEngine;

public class ErrorDisplay : MonoBehaviour
{
	internal void OnEnable()
	{
		Application.RegisterLogCallback(new Application.LogCallback(this.HandleLog));
	}

	internal void OnDisable()
	{
		// Passing null removes the handler, so messages logged while disabled are not captured.
		Application.RegisterLogCallback(null);
	}

	private void HandleLog(string logString, string stackTrace, LogType type)
	{
		this.m_logs = this.m_logs + logString + "\n";
	}

	internal void OnGUI()
	{
		if (this.Log)
		{
			this.m_scroll = GUILayout.BeginScrollView(this.m_scroll, new GUILayoutOption[0]);
			GUILayout.Label(this.m_logs, new GUILayoutOption[0]);
			GUILayout.EndScrollView();
		}
	}

	private string m_logs;

	public bool Log;

	private Vector2 m_scroll;
}
