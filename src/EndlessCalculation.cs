using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>The endless battle's score: the total of the kills' scores so far.</summary>
public class EndlessCalculation
{
	private static readonly EndlessCalculation m_instance = new EndlessCalculation();

	public static EndlessCalculation Instance
	{
		get { return m_instance; }
	}

	public ObscuredInt TotalScore = 0;
}
