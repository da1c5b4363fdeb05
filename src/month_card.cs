/// <summary>The month_card config table.</summary>
public class month_card : CsvTable<month_card>
{
}
