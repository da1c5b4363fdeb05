/// <summary>The daily counters, numbered from 1; failed is the last.</summary>
public enum DailyDataType
{
	failed = 1,
}
