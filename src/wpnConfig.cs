/// <summary>The wpnConfig config table.</summary>
public class wpnConfig : CsvTable<wpnConfig>
{
}
