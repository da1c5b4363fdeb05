/// <summary>The SkillConfig config table.</summary>
public class SkillConfig : CsvTable<SkillConfig>
{
}
