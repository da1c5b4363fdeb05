/// <summary>The online_time_reward config table.</summary>
public class online_time_reward : CsvTable<online_time_reward>
{
}
