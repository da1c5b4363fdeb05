/// <summary>The goods config table.</summary>
public class goods : CsvTable<goods>
{
}
