/// <summary>The golden_mode config table.</summary>
public class golden_mode : CsvTable<golden_mode>
{
}
