/// <summary>The level config table.</summary>
public class level : CsvTable<level>
{
}
