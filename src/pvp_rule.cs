/// <summary>The pvp_rule config table.</summary>
public class pvp_rule : CsvTable<pvp_rule>
{
}
