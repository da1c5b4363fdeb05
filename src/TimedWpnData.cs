using System;

/// <summary>A timed weapon: whether the player holds it and when it expires.</summary>
public class TimedWpnData
{
	public bool m_owned;
	public DateTime m_expireTime;
}
