/// <summary>The mode config table.</summary>
public class mode : CsvTable<mode>
{
}
