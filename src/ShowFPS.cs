/*
 * Measures frame rate in Update over windows of real time and shows it through a scheduled
 * callback, both only while the debug switch is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour
{
	public float f_UpdateInterval = 0.5f;

	private float f_LastInterval;

	private int i_Frames;

	private float f_Fps;

	private Text text;

	private void Start()
	{
		f_LastInterval = Time.realtimeSinceStartup;
		i_Frames = 0;
		text = GetComponent<Text>();
		TimerUtil.InSchedule(0.1f, ShowFps, 1f);
	}

	private void ShowFps()
	{
		if (FunctionSwitch.m_isDebug)
		{
			text.text = f_Fps.ToString();
		}
	}

	private void Update()
	{
		if (FunctionSwitch.m_isDebug)
		{
			i_Frames++;
			if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
			{
				// Frames divided by real seconds elapsed, so 30 frames over 0.5 s gives 60. Time
				// scale does not affect it.
				f_Fps = (float)i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
				i_Frames = 0;
				f_LastInterval = Time.realtimeSinceStartup;
			}
		}
	}
}
