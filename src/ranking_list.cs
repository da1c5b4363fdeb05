/// <summary>The ranking_list config table.</summary>
public class ranking_list : CsvTable<ranking_list>
{
}
