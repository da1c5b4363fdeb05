/// <summary>The items config table.</summary>
public class items : CsvTable<items>
{
}
