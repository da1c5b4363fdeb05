/// <summary>The endless_level_reward config table.</summary>
public class endless_level_reward : CsvTable<endless_level_reward>
{
}
